/*
 * Serializable score submission in which, unlike Score, the user is a single string.
 */
using System;
using UnityEngine;

[Serializable]
public class ScorePost
{
    public int score;
    public string user;
    public string levelName;
    public string gameVersion; 
}
