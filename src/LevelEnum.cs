/*
* Les niveaux du jeu (voir SceneNameToEnum pour les noms de scène)
*/
public enum LevelEnum
{
    Alpha_Level,
    Beta_Level,
    Infinite_Level,
    Level_1,
    Level_2,
}
