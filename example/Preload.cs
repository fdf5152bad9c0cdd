/*
 * Builds the preload scene. One __App object gathers the managers, the input sprite tables, the
 * online manager with the API address, four audio sources and the UI event system. A separate
 * LoadMainScene object is then told to load the main menu by its scene name. ApiUrl must be
 * assigned before Build runs, because it is copied into OnlineManager here.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem.UI;

/// <summary>
/// Scene 0, "_preloadscene": the kept __App object with the managers, then LoadMainScene.
/// </summary>
public static class Preload
{
    public const string Name = "_preloadscene";
    public static string ApiUrl;

    // Sprite names of each action's button, in ActionsEnum order, for the keyboard and the gamepad.
    private static readonly string[] keys = { "wasd", "mouse", "space", "q", "e", "mouse_left", "mouse_right", "escape", "backspace", "escape", "w", "s", "a", "d" };
    /// <summary>
    /// Both tables have 14 entries, one per ActionsEnum member, so index i belongs to action i.
    /// Open_Menu (7) maps to escape and start, and Other_Action (9) maps to escape and buttonEast.
    /// </summary>
    private static readonly string[] pad = { "leftStick", "rightStick", "buttonWest", "leftShoulder", "rightShoulder", "leftTrigger", "rightTrigger", "start", "select", "buttonEast", "dpad_up", "dpad_down", "dpad_left", "dpad_right" };

    public static void Build()
    {
        GameObject app = new GameObject("__App");
        app.AddComponent<DDOL>();
        app.AddComponent<Translation>();
        app.AddComponent<OptionManager>();
        InputManager input = app.AddComponent<InputManager>();
        input.keyboardButtons = System.Array.ConvertAll(keys, k => Kit.Sprite("key_" + k));
        input.gamepadButtons = System.Array.ConvertAll(pad, k => Kit.Sprite("pad_" + k));
        app.AddComponent<OnlineManager>().apiUrl = ApiUrl;
        Effectmanager effects = app.AddComponent<Effectmanager>();
        effects.efxSource = app.AddComponent<AudioSource>();
        effects.weaponSource1 = app.AddComponent<AudioSource>();
        effects.weaponSource2 = app.AddComponent<AudioSource>();
        effects.musicSource = app.AddComponent<AudioSource>();
        effects.musicSource.loop = true;
        app.AddComponent<EventSystem>();
        app.AddComponent<InputSystemUIInputModule>();

        new GameObject("LoadMainScene").AddComponent<LoadMainScene>().sceneName = MainMenu.Name;
    }
}
