using System;
using System.Runtime.Serialization;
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
    [OptionalField]
    public string token;
    public bool effectVHS;

    /// <summary>
    /// Copies the five option fields from the given manager, the login's token and not its password
    /// (left empty, read only from older files); a null argument throws.
    /// </summary>
    public PlayerOptionsData(OptionManager options)
    {
        lang = options.lang;
        controller = options.controller;
        effectVHS = options.effectVHS;
        pseudo = options.pseudo;
        token = options.token;
    }
}
