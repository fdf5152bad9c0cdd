using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's options (on __App): language, controller, VHS filter and remember-me with the
/// saved login. Loaded when it wakes; the options panel's controls call the handlers below.
/// </summary>
public class OptionManager : MonoBehaviour
{
    public static OptionManager instance;

    public Lang lang = Lang.En;
    public ControllerChoice controller = ControllerChoice.Gamepad;
    public bool effectVHS;
    public bool rememberMe;
    public string pseudo;
    public string password;
    public string token;

    private Translation translation;

    /// <summary>
    /// The names of the actions in the current language.
    /// </summary>
    public Dictionary<ActionsEnum, string> actionsText
    {
        get
        {
            Translation t = GetTranslation();
            if (t == null)
                return new Dictionary<ActionsEnum, string>();
            return lang == Lang.Fr ? t.ActionsFr : t.ActionsEn;
        }
    }

    void Awake()
    {
        instance = this;
        translation = GetComponent<Translation>();

        // Options sauvegardées : "se souvenir de moi" vaut vrai si un identifiant a été sauvegardé
        PlayerOptionsData data = SavingSystem.LoadOptions();
        if (data != null)
        {
            lang = data.lang;
            controller = data.controller;
            effectVHS = data.effectVHS;
            pseudo = data.pseudo;
            password = data.password;
            token = data.token;
            rememberMe = !string.IsNullOrEmpty(data.pseudo);
        }
    }

    /// <summary>
    /// The text of a key in the current language; an unknown key comes back as the key itself.
    /// </summary>
    public string Translation(string key)
    {
        Translation t = GetTranslation();
        if (t == null || key == null)
            return key;
        string text;
        return (lang == Lang.Fr ? t.fr : t.en).TryGetValue(key, out text) ? text : key;
    }

    private Translation GetTranslation()
    {
        if (translation == null)
            translation = GetComponent<Translation>();
        return translation;
    }

    #region Panneau des options

    public void ChangeLang(int index)
    {
        lang = (Lang)Mathf.Clamp(index, 0, 1);
    }

    public void ChangeController(int index)
    {
        controller = (ControllerChoice)Mathf.Clamp(index, 0, 1);
    }

    public void ChangeEffectVHS(bool on)
    {
        effectVHS = on;
    }

    // Décocher oublie aussi l'identifiant, le mot de passe et le jeton
    public void ChangeRememberMe(bool on)
    {
        rememberMe = on;
        if (!on)
        {
            pseudo = null;
            password = null;
            token = null;
        }
    }

    // Sauvegarde puis redémarre le jeu (voir SavingSystem)
    public void SaveOptions()
    {
        SavingSystem.SaveOptions(this);
    }

    #endregion
}
