/*
* Langues du jeu (ordre du menu déroulant des options)
*/
public enum Lang
{
    Fr,
    En,
}
