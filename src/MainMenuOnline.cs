/*
 * Runs the online part of the main menu, which covers login, registration and the leaderboard,
 * through the onlineManager from AbstractOnlineMonobehaviour. Start plays the menu music and wires
 * the buttons and the level dropdown. When OptionManager has remember-me on with a stored pseudo
 * and token, Start also logs in with that token. Registration is sent only after the username,
 * email and password checks pass, and each check writes its own message into responseText when it
 * fails.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

using System.Text.RegularExpressions;


public class MainMenuOnline : AbstractOnlineMonobehaviour
{
    [Header("Login Input Fields")]
    public TMP_InputField login;
    public TMP_InputField password;
    public Button logMeInButton;

    [Header("Registeration Input Fields")]
    public TMP_InputField regUsername;
    public TMP_InputField regCtrlUsername;
    public TMP_InputField regEmail;
    public TMP_InputField regCtrlEmail;
    public TMP_InputField regPassword;
    public TMP_InputField regCtrlPassword;
    public Button registerMeInButton;

    [Header("HighScores Input Fields")]
    public Button highscoreButton;
    public GameObject levelSelector;
    public TMP_Text highscoreText;

    [Header("Status Informations")]
    public TMP_Text responseText;

    public AudioClip mainTheme;

    OptionManager options;

    public void Awake() {
        if (GetOnlineManager()) {
            Debug.Log("OnlineManager found !!");
        } else {
            Debug.Log("OnlineManager not found !!");
        }
    }

    public override void Start()
    {
        base.Start();
        // ChangeMusic restarts playback only when the clip differs, so coming back here with the
        // theme already playing does not restart it.
        Effectmanager.instance.ChangeMusic(mainTheme);

        // Login Button
        logMeInButton.onClick.AddListener(OnLogMeInButtonPress);

        // Register Button
        registerMeInButton.onClick.AddListener(OnRegisterMeInButtonPress);

        // DropDown selction
        levelSelector.GetComponentInChildren<TMP_Dropdown>().onValueChanged.AddListener(a=>OnLeaderboardButtonPress());

        highscoreButton.onClick.AddListener(OnLeaderboardButtonPress);

        options = OptionManager.instance;

        // This is the auto-login path: the stored token is sent with a null password, and a null
        // pseudo or token skips it.
        if (options.rememberMe && options.pseudo != null && options.token != null) {
            password.text = options.password;
            login.text = options.pseudo;
            onlineManager.requestToken(this, options.pseudo, null, options.token);
        }

    }   

    public void OnLogMeInButtonPress() {

        onlineManager.requestToken(this, login.text, password.text);
        if (options.rememberMe) {
            // The token comes with a successful login (see OnlineManager)
            options.token = null;
            options.pseudo = login.text;
        }

    }

    public void OnRegisterMeInButtonPress()
    {
        // && stops at the first failing check, so only one message is written, checked in the
        // order username, email, password.
        if (CheckRegUserName(regUsername.text, regCtrlUsername.text) && CheckRegEmail(regEmail.text, regCtrlEmail.text) && CheckIfPasswordIsCorrect(regPassword.text, regCtrlPassword.text)) {
            // Passing the control fields is the same as passing the main ones, since each check
            // above requires the pair to be equal.
            onlineManager.PostRegisterationDatas(this, regUsername.text, regCtrlPassword.text, regCtrlEmail.text);
        }
    }

    public void OnLeaderboardButtonPress() {
        RetrieveHighScores();
    }

    public void RetrieveHighScores() {
        TMP_Dropdown dd = levelSelector.GetComponentInChildren<TMP_Dropdown>();
        // The selected option's label text itself is sent as the level name.
        string lvl = dd.options[dd.value].text;

        onlineManager.HighScoresByLevelName(this, lvl);
        highscoreText.text = "Downloading Leaderboard ...";
        highscoreText.text = "";
        // Each score becomes one line made of the username, the make text, the score, the points
        // text and a newline; with English texts a score of 1200 reads as "<username> make 1200
        // Points".
        foreach (Score found_high_score in onlineManager.highScores) {
            string hp = found_high_score.user.username 
                + " " + OptionManager.instance.Translation("make")
                + " " + found_high_score.score
                + " " + OptionManager.instance.Translation("points")
                +" \n";
            highscoreText.text += hp;
        }
    }

    /// <summary>
    /// Copies the manager's status text and colour onto the label.
    /// </summary>
    void UpdateScreenValues() {
    
        responseText.text = onlineManager.responseText;
        responseText.color = onlineManager.responseColor;

    }

    public bool CheckIfPasswordIsCorrect(string regPassword, string regCtrlPassword)
    {
        // Length is checked before the fields are compared, so a short password reports its length
        // even when the two fields differ.
        if (regPassword.Length < 8)
        {
            responseText.text = "Your Password is too short.\n He must containt at least 6 characters and 2 digits.";
            responseText.color = Color.yellow;
            return false;
        }
        else if(regPassword == regCtrlPassword)
        {
            // Splitting on runs of non-digits leaves the digit runs, and summing their lengths
            // counts the digits: for abc12def3 the parts are an empty string, 12 and 3, which
            // gives 3.
            string[] digitGroups = System.Text.RegularExpressions.Regex.Split(regPassword, @"\D+");
            int nbdigits=0;
            foreach (string value in digitGroups)
            {
                if (!string.IsNullOrEmpty(value))
                {
                    foreach (char i in value)
                    {
                        nbdigits++;
                    }
                }
            }
            if (nbdigits < 2)
            {
                responseText.text = "Your Password must containt at least 6 characters and 2 digits.";
                responseText.color = Color.yellow;
                return false;
            } else
            {
                return true;
            }
        } else
        {
            responseText.text = "Your Password match not with the verification";
            responseText.color = Color.yellow;
            return false;
        }
    }

    /// <summary>
    /// Only a length over 2 and equality with the control field are checked, so a@b passes.
    /// </summary>
    public bool CheckRegEmail(string regEmail, string regCtrlEmail)
    {
        //Email entered is different :  
        if (regEmail.Length > 2)
        {
            if (regEmail != regCtrlEmail)
            {
                responseText.text = "Your email match not with the verification text field";
                responseText.color = Color.yellow;
                return false;
            } else
            {
                return true;
            }
        }
        else
        {
            responseText.text = "Email must be correct";
            responseText.color = Color.yellow;
            return false;
        }
    }

    /// <summary>
    /// Needs at least three characters, so ab is rejected; both failure paths end with the same
    /// text and colour, one through UpdateOnlineResponseText and one by direct assignment.
    /// </summary>
    public bool CheckRegUserName(string regUsername, string regCtrlUsername)
    {
        //UserName entered is different :
        if (regUsername.Length > 2)
        {
            if (regUsername != regCtrlUsername)
            {
                UpdateOnlineResponseText(OptionManager.instance.Translation("userNameMismatch"), Color.yellow);
                return false;
            } else
            {
                return true;
            }
        }
        else
        {
            responseText.text = OptionManager.instance.Translation("userNameTooShort");
            responseText.color = Color.yellow;
            return false;
        }
    }

    /// <summary>
    /// The username check uses this to show its mismatch message.
    /// </summary>
    public override void UpdateOnlineResponseText(string text, Color color)
    {
        this.responseText.text = text;
        this.responseText.color = color;
    }
}
