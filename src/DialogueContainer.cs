using UnityEngine;


public class DialogueContainer : MonoBehaviour
{
    public bool autoLaunch = true;
	//Tableau contenant les phrases d'un dialogue
	public Dialogue[] dialogues;


    /// <summary>
    /// When autoLaunch is set, this object's dialogues are sent on the dialogueLaunch event at
    /// Start.
    /// </summary>
    public void Start()
    {
        if(autoLaunch)
            {
                //On récupère le container du dialogue
                DialogueContainer dialogueContainer = GetComponent<DialogueContainer>();

                if(dialogueContainer != null)
                {
                    //On envoit le dialogue
                    SpacePiouPiouEvents.dialogueLaunch.Invoke(new DialogueEventData(dialogueContainer.dialogues));
                }
            }
    }
}
