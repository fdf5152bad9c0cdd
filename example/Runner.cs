/*
 * Drives the game from a text script. Boot resets the engine and input hosts, seeds Random,
 * registers the three scenes and starts one, and Play then feeds the script line by line. Step
 * turns one line into one frame: it collects held controls, stick values and the mouse position,
 * pushes them to InputHost, runs EngineHost.Frame, and only afterwards performs queued clicks and
 * typing on widgets found by name. Show prints a snapshot of every active object found by the
 * depth-first walk.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The player's side of the host: registers the scenes, turns each input line into one frame of held
/// keys, pad controls, mouse moves, clicks and typing, and prints what the screen shows.
/// </summary>
public class Runner
{
    private readonly TextWriter output;
    /// <summary>
    /// Kept across frames: a line without a mouse token leaves the cursor where the last one put
    /// it, starting at (960, 540).
    /// </summary>
    private Vector2 mouse = new Vector2(960, 540);

    public Runner(TextWriter output)
    {
        this.output = output;
    }

    public void Boot(string apiUrl, int seed, string scene)
    {
        // Both hosts are reset and the seed is applied before any scene is registered, so the same
        // script and seed give the same Random draws. ApiUrl is set before Preload.Build can read
        // it.
        EngineHost.Reset();
        InputHost.Reset();
        UnityEngine.Random.InitState(seed);
        Preload.ApiUrl = apiUrl;
        EngineHost.RegisterScene(Preload.Name, Preload.Build);
        EngineHost.RegisterScene(MainMenu.Name, MainMenu.Build);
        Level.RegisterPrefabs();
        EngineHost.RegisterScene(Level.Name, Level.Build);
        EngineHost.Start(scene);
    }

    /// <summary>Runs every line of the script (`N*line` repeats it N frames), then shows the screen.</summary>
    public void Play(TextReader script)
    {
        string line;
        while ((line = script.ReadLine()) != null && !EngineHost.QuitRequested)
        {
            // For example, "3*pad:leftStick=1,0" gives count 3 and body "pad:leftStick=1,0". "0*x"
            // runs no frame, and a count beyond int range makes int.Parse throw.
            Match repeat = Regex.Match(line.Trim(), @"^(\d+)\*\s*(.*)$");
            int count = repeat.Success ? int.Parse(repeat.Groups[1].Value) : 1;
            // QuitRequested is checked before each repeat, so a quit stops the remaining repeats
            // as well as the rest of the script.
            for (int i = 0; i < count && !EngineHost.QuitRequested; i++)
                Step(repeat.Success ? repeat.Groups[2].Value : line);
        }
        Show();
    }

    public void Step(string line)
    {
        // A fresh set is made each frame, so a key counts as held only on frames whose line names
        // it; an empty line still runs one frame with nothing held.
        HashSet<string> held = new HashSet<string>();
        List<Action> ui = new List<Action>();
        Vector2 leftStick = Vector2.zero, rightStick = Vector2.zero;
        bool show = false;
        string[] tokens = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < tokens.Length; i++)
        {
            string token = tokens[i];
            if (token.StartsWith("#")) break;
            else if (token == "show") show = true;
            else if (token == "mouse") mouse = new Vector2(Number(tokens[++i]), Number(tokens[++i]));
            else if (token == "click") { string name = tokens[++i]; ui.Add(() => Click(name)); }
            else if (token == "type") { string name = tokens[++i], text = tokens[++i]; ui.Add(() => Type(name, text)); }
            else if (token.StartsWith("pad:leftStick=")) leftStick = Stick(token);
            else if (token.StartsWith("pad:rightStick=")) rightStick = Stick(token);
            else held.Add(token);
        }
        InputHost.NextFrame(held, mouse, leftStick, rightStick);
        EngineHost.Frame();
        // Clicks and typing reach the widgets once the frame's scripts have started, as the event system's do.
        foreach (Action action in ui) action();
        if (show) Show();
    }

    private static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    private static Vector2 Stick(string token)
    {
        string[] xy = token.Substring(token.IndexOf('=') + 1).Split(',');
        return new Vector2(Number(xy[0]), Number(xy[1]));
    }

    /// <summary>A mouse click: selects the widget, then presses a button or flips a toggle.</summary>
    private void Click(string name)
    {
        Selectable widget = Find<Selectable>(name);
        // A missing, inactive or non-interactable widget only prints a message; nothing is
        // selected or pressed.
        if (widget == null || !widget.interactable) { output.WriteLine("click: no " + name); return; }
        if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(widget.gameObject);
        if (widget is Button button) button.onClick.Invoke();
        // Setting isOn fires the toggle's onValueChanged, so clicking VHSToggle reaches
        // OptionManager.ChangeEffectVHS.
        if (widget is Toggle toggle) toggle.isOn = !toggle.isOn;
    }

    /// <summary>Typing into an input field, or picking the option of that text in a dropdown.</summary>
    private void Type(string name, string text)
    {
        // Tokens are split on spaces, so a space inside the text is written as an underscore:
        // "type X a_b" enters "a b".
        text = text.Replace('_', ' ');
        Selectable widget = Find<Selectable>(name);
        if (widget is TMP_InputField field) field.text = text;
        else if (widget is TMP_Dropdown tmpDropdown) tmpDropdown.value = tmpDropdown.options.FindIndex(o => o.text == text);
        else if (widget is Dropdown dropdown) dropdown.value = dropdown.options.FindIndex(o => o.text == text);
        else output.WriteLine("type: no " + name);
    }

    private static T Find<T>(string name) where T : Component
    {
        // With duplicate names, the first active match in Objects order whose object has a T wins.
        return Objects().Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    /// <summary>Every live object, roots first then their children, in creation order.</summary>
    public static IEnumerable<GameObject> Objects()
    {
        // The root list is copied before iterating, so roots added or removed during the
        // enumeration do not disturb it.
        foreach (GameObject root in EngineHost.LiveRootObjects().ToList())
            foreach (GameObject go in Tree(root)) yield return go;
    }

    /// <summary>
    /// Walks pre-order and depth first: the object itself, then each child's whole subtree in
    /// transform order.
    /// </summary>
    private static IEnumerable<GameObject> Tree(GameObject go)
    {
        yield return go;
        foreach (Transform child in go.transform)
            foreach (GameObject inner in Tree(child.gameObject)) yield return inner;
    }

    private static IEnumerable<string> TrueBools(Animator animator) =>
        animator.parameterValues.Where(p => p.Value is bool b && b).Select(p => p.Key);

    /// <summary>Prints the scene, the selection, the visible texts, widgets, animator bools and sprites.</summary>
    public void Show()
    {
        GameObject selected = EventSystem.current != null ? EventSystem.current.currentSelectedGameObject : null;
        output.WriteLine("== frame " + Time.frameCount + " scene " + SceneManager.GetActiveScene().name + ", selected " + (selected != null ? selected.name : "none"));
        foreach (GameObject go in Objects().Where(o => o.activeInHierarchy))
        {
            foreach (Component c in go.GetComponents<Component>())
            {
                switch (c)
                {
                    case TMP_Text text when text.enabled && !string.IsNullOrEmpty(text.text):
                        output.WriteLine("text " + go.name + ": " + text.text.Replace("\n", " / "));
                        break;
                    case TMP_InputField field when !string.IsNullOrEmpty(field.text):
                        output.WriteLine("input " + go.name + ": " + field.text);
                        break;
                    case Slider slider:
                        output.WriteLine("slider " + go.name + ": " + slider.value.ToString(CultureInfo.InvariantCulture));
                        break;
                    case Toggle toggle:
                        output.WriteLine("toggle " + go.name + ": " + (toggle.isOn ? "on" : "off"));
                        break;
                    case Image image when image.sprite != null && image.enabled:
                        output.WriteLine("image " + go.name + ": " + image.sprite.name);
                        break;
                    case Animator animator when TrueBools(animator).Any():
                        output.WriteLine("animator " + go.name + ": " + string.Join(" ", TrueBools(animator)));
                        break;
                    case SpriteRenderer sprite when sprite.enabled:
                        Vector3 p = go.transform.position;
                        // The 0.# format keeps at most one decimal, so 3 prints as 3 and 1.24 as
                        // 1.2.
                        output.WriteLine(FormattableString.Invariant($"sprite {go.name} at ({p.x:0.#}, {p.y:0.#})"));
                        break;
                }
            }
        }
    }
}
