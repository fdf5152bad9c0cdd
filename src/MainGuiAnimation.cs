/*
 * Switches the main menu's panels through Animator bools. Each button that opens a panel sets that
 * panel's flag and clears isOnMainChoices, and the return handlers clear every panel flag and set
 * isOnMainChoices again. Start wires the buttons after the gamepad-navigation base has started,
 * and Update lets the controller's B button do the same return.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainGuiAnimation : MenuGamepadNavigation {
    public Button loginButton;
    public Button logMeInButton;
    public Button registerButton;
    public Button registerMeInButton;
    public Button leaderBoardButton;
    public Button optionsButton;
    public Button playButton;

    public Animator animator;

    /// <summary>
    /// Created with the component; OpenKeyboard and CloseKeyboard only forward to it and are not
    /// wired in Start.
    /// </summary>
    VirtualKeyboard vk = new VirtualKeyboard();

    public void OpenKeyboard() {
        vk.ShowTouchKeyboard();
    }
    public void CloseKeyboard() {
        vk.HideTouchKeyboard();
    }

    public override void Start()
    {
        base.Start();
        // Login Button
        loginButton.onClick.AddListener(OnLoginButtonPress);
        logMeInButton.onClick.AddListener(OnLogMeInButtonPress);

        // Register Button
        registerButton.onClick.AddListener(OnRegisterButtonPress);
        registerMeInButton.onClick.AddListener(OnRegisterMeInButtonPress);

        // Leaderboard Button
        leaderBoardButton.onClick.AddListener(OnLeaderboardButtonPress);

        // Options Button
        optionsButton.onClick.AddListener(OnOptionsButtonPress);

        // Play Button
        playButton.onClick.AddListener(OnPlayButtonPress);
    }

    public void OnLoginButtonPress() {
        animator.SetBool("isLoginIn", true);
        animator.SetBool("isOnMainChoices", false);
    }

    public void OnLogMeInButtonPress() {
        animator.SetBool("isLoginIn", false);
        animator.SetBool("isOnMainChoices", true);
    }

    public void OnRegisterButtonPress()
    {
        animator.SetBool("isRegisterIn", true);
        animator.SetBool("isOnMainChoices", false);
    }

    public void OnRegisterMeInButtonPress()
    {
        animator.SetBool("isRegisterIn", false);
        animator.SetBool("isOnMainChoices", true);
    }

    /// <summary>
    /// This parameter starts with a capital I, unlike the others; Animator parameter names are
    /// case-sensitive, so it has to match the controller exactly.
    /// </summary>
    public void OnLeaderboardButtonPress() {

        animator.SetBool("IsLeaderboardSeeing", true);
        animator.SetBool("isOnMainChoices", false);
    }

    public void OnOptionsButtonPress() {
        animator.SetBool("isOnOptions", true);
        animator.SetBool("isOnMainChoices", false);
    }


    public void OnMainMenuButtonPress() {
        animator.SetBool("isOnOptions", false);
        animator.SetBool("IsLeaderboardSeeing", false);
        animator.SetBool("isRegisterIn", false);
        animator.SetBool("isLoginIn", false);
        animator.SetBool("isOnMainChoices", true);
    }

    /// <summary>
    /// Sets the same five values as OnMainMenuButtonPress, so either one returns from whichever
    /// panel was open.
    /// </summary>
    public void OnBackToMenuButtonPress() {
        animator.SetBool("isOnOptions", false);
        animator.SetBool("IsLeaderboardSeeing", false);
        animator.SetBool("isRegisterIn", false);
        animator.SetBool("isLoginIn", false);
        animator.SetBool("isOnMainChoices", true);
    }

    /// <summary>
    /// Needs a LevelManager in the scene, because FindObjectOfType returns null otherwise and the
    /// next line throws; sceneIndex is set before LoadLevel is called.
    /// </summary>
    public void OnPlayButtonPress() {
        LevelManager lmanager = FindObjectOfType<LevelManager>();
        lmanager.sceneIndex = 2;
        lmanager.LoadLevel();
    }

    public override void Update()
    {
        base.Update();
        // triggered is true only in the frame the button is pressed, so holding B returns once.
        if (inputs.controls.Xbox.B.triggered) {
            OnBackToMenuButtonPress();
        }
    }
}
