using System;
using UnityEngine;

/// <summary>
/// Snapshot of the player's options, built from an OptionManager.
/// </summary>
[Serializable]
public class PlayerOptionsData
{
    public Lang lang;
    public ControllerChoice controller;
    public string pseudo;
    public string password;
    public bool effectVHS;

    /// <summary>
    /// Copies the five option fields from the given manager; a null argument throws.
    /// </summary>
    public PlayerOptionsData(OptionManager options)
    {
        lang = options.lang;
        controller = options.controller;
        effectVHS = options.effectVHS;
        pseudo = options.pseudo;
        password = options.password;
    }
}
