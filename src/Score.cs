/*
 * Serializable score entry holding the value, the user as a URI and as an object, the level, the
 * version and the creation time.
 */
using System;
using UnityEngine;

[Serializable]
public class Score
{
    public int score;
    public string userUri;
    public User user;
    public string levelName;
    public string gameVersion;
    public string createdAt;
}
