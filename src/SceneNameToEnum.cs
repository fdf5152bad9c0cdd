/*
 * Builds a new dictionary on each call that maps five scene names to their LevelEnum values, so
 * callers can change their copy without affecting later calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneNameToEnum : MonoBehaviour
{
    public static Dictionary<string, LevelEnum> ReturnLevelsNameDictionnary()
    {
        Dictionary<string, LevelEnum> sceneLevelsName = new Dictionary<string, LevelEnum>();

        sceneLevelsName.Add("Niveau Alpha", LevelEnum.Alpha_Level);
        sceneLevelsName.Add("Niveau Beta", LevelEnum.Beta_Level);
        sceneLevelsName.Add("Niveau Infini", LevelEnum.Infinite_Level);
        sceneLevelsName.Add("Niveau 1", LevelEnum.Level_1);
        sceneLevelsName.Add("Niveau 2", LevelEnum.Level_2);

        return sceneLevelsName;
    }
}
