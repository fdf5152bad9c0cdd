/*
 * Builds the main menu scene in code under one canvas: the five main buttons with a shared glow
 * highlight, then four panels of fields and buttons, then a Menu object whose MainGuiAnimation and
 * an Online object whose MainMenuOnline are handed references to those widgets, so the widgets
 * have to exist first. Option widgets are bound to OptionManager.instance as read at the start of
 * Build, so the preload scene's __App has to be set up by then. A level loader and three button
 * hints close the scene.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene 1, the main menu: the five main choices, the login, register, leaderboard and options panels,
/// the loading bar and the button hints, wired as the editor would.
/// </summary>
public static class MainMenu
{
    public const string Name = "Menu Principal";

    public static void Build()
    {
        GameObject canvas = Kit.Obj("Canvas");
        canvas.AddComponent<Canvas>();
        OptionManager options = OptionManager.instance;
        // A single Material object is created here, and the same reference is handed to all five
        // HighlightSelected components below.
        Material glow = new Material(Shader.Find("Shader Graphs/Outline UI"));

        // Main choices, one column with explicit navigation; Play takes the focus.
        Button play = Kit.Button("PlayButton", canvas, 960, 700, "Play");
        Button login = Kit.Button("LoginButton", canvas, 960, 620, "Login");
        Button register = Kit.Button("RegisterButton", canvas, 960, 540, "Register");
        Button leaderboard = Kit.Button("LeaderboardButton", canvas, 960, 460, "Leaderboard");
        Button optionsButton = Kit.Button("OptionsButton", canvas, 960, 380, "Options");
        Kit.Column(play, login, register, leaderboard, optionsButton);
        foreach (Button b in new[] { play, login, register, leaderboard, optionsButton })
        {
            HighlightSelected highlight = b.gameObject.AddComponent<HighlightSelected>();
            highlight.highlightMaterial = glow;
            highlight.glowCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
            // Compares by reference, so exactly one of the five buttons gets autoSelect set to
            // true.
            highlight.autoSelect = b == play;
        }

        // Login panel.
        GameObject loginPanel = Kit.Obj("LoginPanel", canvas, 300, 0);
        TMP_InputField loginField = Kit.Input("LoginField", loginPanel, 0, 700);
        TMP_InputField passwordField = Kit.Input("PasswordField", loginPanel, 0, 620);
        Button logMeIn = Kit.Button("LogMeInButton", loginPanel, 0, 540, "Log me in");

        // Register panel.
        GameObject registerPanel = Kit.Obj("RegisterPanel", canvas, 300, -400);
        string[] regNames = { "RegUsername", "RegCtrlUsername", "RegEmail", "RegCtrlEmail", "RegPassword", "RegCtrlPassword" };
        // Lays the six fields out top to bottom, 60 units apart: index 0 sits at y 1000 and index
        // 5 at 1000 - 60 * 5 = 700. The array keeps the order of regNames, which the reg[0] to
        // reg[5] assignments on MainMenuOnline rely on.
        TMP_InputField[] reg = regNames.Select((n, i) => Kit.Input(n, registerPanel, 0, 1000 - 60 * i)).ToArray();
        Button registerMeIn = Kit.Button("RegisterMeInButton", registerPanel, 0, 600, "Register me");

        // Leaderboard panel: the level names of the game.
        GameObject board = Kit.Obj("LeaderboardPanel", canvas, 1600, 0);
        GameObject levelSelector = Kit.Obj("LevelSelector", board, 0, 700);
        TMP_Dropdown levels = levelSelector.AddComponent<TMP_Dropdown>();
        levels.AddOptions(SceneNameToEnum.ReturnLevelsNameDictionnary().Keys.ToList());
        Button highscore = Kit.Button("HighscoreButton", board, 0, 620, "Highscores");
        TMP_Text highscoreText = Kit.Text("HighscoreText", board, "", 0, 400);

        // Options panel, wired to the kept OptionManager.
        GameObject optionsPanel = Kit.Obj("OptionsPanel", canvas, 1600, -400);
        GameObject language = Kit.Obj("LanguageDropdown", optionsPanel, 0, 1000);
        Dropdown langDropdown = language.AddComponent<Dropdown>();
        langDropdown.AddOptions(new List<string> { Lang.Fr.ToString(), Lang.En.ToString() });
        // Index 1 is the En entry added just above. It is set before the ChangeLang listener is
        // attached, so this starting choice does not reach OptionManager through that listener.
        langDropdown.value = 1;
        language.AddComponent<LocaleDropdown>().dropdown = langDropdown;
        langDropdown.onValueChanged.AddListener(options.ChangeLang);
        Dropdown controller = Kit.Obj("ControllerDropdown", optionsPanel, 0, 940).AddComponent<Dropdown>();
        // The options follow the enum's declaration order, so dropdown index 0 is Gamepad and 1 is
        // MouseKeyboard, the same integers those enum values have.
        controller.AddOptions(System.Enum.GetNames(typeof(ControllerChoice)).ToList());
        controller.onValueChanged.AddListener(options.ChangeController);
        // The toggles' starting states are not read from OptionManager here; only later changes
        // reach it, through these listeners.
        Kit.Toggle("VHSToggle", optionsPanel, 0, 880).onValueChanged.AddListener(options.ChangeEffectVHS);
        Kit.Toggle("RememberMeToggle", optionsPanel, 0, 820).onValueChanged.AddListener(options.ChangeRememberMe);
        Kit.Button("SaveButton", optionsPanel, 0, 760, "Save").onClick.AddListener(options.SaveOptions);

        // The menu itself: panels driven by the animator's bools, back buttons on every panel.
        GameObject menu = Kit.Obj("Menu", canvas);
        Animator animator = menu.AddComponent<Animator>();
        animator.SetBool("isOnMainChoices", true);
        MainGuiAnimation gui = menu.AddComponent<MainGuiAnimation>();
        gui.menuIsOpen = true;
        gui.animator = animator;
        gui.playButton = play;
        gui.loginButton = login;
        gui.registerButton = register;
        gui.leaderBoardButton = leaderboard;
        gui.optionsButton = optionsButton;
        gui.logMeInButton = logMeIn;
        gui.registerMeInButton = registerMeIn;
        gui.navigateSound = Kit.Clip("navigate");
        gui.validateSound = Kit.Clip("validate");
        gui.cancelSound = Kit.Clip("cancel");
        // Back button names come from the panel names, for example LoginPanel gives LoginBack and
        // LeaderboardPanel gives LeaderboardBack. All four sit at y 300 in their panel and call
        // the same OnMainMenuButtonPress.
        foreach (GameObject panel in new[] { loginPanel, registerPanel, board, optionsPanel })
            Kit.Button(panel.name.Replace("Panel", "Back"), panel, 0, 300, "Back").onClick.AddListener(gui.OnMainMenuButtonPress);

        MainMenuOnline online = Kit.Obj("Online", canvas).AddComponent<MainMenuOnline>();
        online.login = loginField;
        online.password = passwordField;
        online.logMeInButton = logMeIn;
        online.regUsername = reg[0];
        online.regCtrlUsername = reg[1];
        online.regEmail = reg[2];
        online.regCtrlEmail = reg[3];
        online.regPassword = reg[4];
        online.regCtrlPassword = reg[5];
        online.registerMeInButton = registerMeIn;
        online.highscoreButton = highscore;
        online.levelSelector = levelSelector;
        online.highscoreText = highscoreText;
        online.responseText = Kit.Text("ResponseText", canvas, "", 960, 100);
        online.mainTheme = Kit.Clip("main_theme");

        // Loading screen used by Play.
        GameObject loader = Kit.Obj("LevelLoader", canvas);
        loader.AddComponent<Animator>();
        loader.AddComponent<LevelManager>();
        Kit.Slider("LoadingBar", loader, 960, 40);

        // Button hints.
        Hint("HintNavigate", canvas, ActionsEnum.Move_Up, "global.navigate", 200);
        Hint("HintBack", canvas, ActionsEnum.Other_Action, "global.return", 500);
        Hint("HintPause", canvas, ActionsEnum.Open_Menu, "", 800);
    }

    /// <summary>
    /// Each hint is an object at (x, 40) carrying ShowSpecificButton with the given action and
    /// override text, plus an image child and a text child named after it; for example, HintBack
    /// gets HintBackButton and HintBackText.
    /// </summary>
    private static void Hint(string name, GameObject canvas, ActionsEnum action, string text, float x)
    {
        GameObject hint = Kit.Obj(name, canvas, x, 40);
        ShowSpecificButton show = hint.AddComponent<ShowSpecificButton>();
        show.action = action;
        show.overridingText = text;
        Kit.Image(name + "Button", hint);
        Kit.Text(name + "Text", hint);
    }
}
