using UnityEngine;

//Cette classe permet de définir les entitées d'un dialogue
[System.Serializable]
public class Dialogue
{


	//Nom du personnage qui parle
	public string name;

	//Les phrases a écrire dans la boite dialogue
	public string[] sentencesDictionnaryKey;
}
