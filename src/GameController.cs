/*
 * Runs a level's scoring, combo display and game-over flow. Start picks random music, binds the
 * tagged score, combo and retry GUI, and spawns the player. AddScore fills a hidden-difficulty
 * meter that raises MeteorManager difficulty each time it is full. AddCombo and ComboTimer, driven
 * from Update while a combo is active, step the combo animator through its states. GameOver shows
 * the defeat UI, posts the score online when a token exists, and wires up the retry button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using TMPro;

public class GameController : AbstractOnlineMonobehaviour
{
    [Header("Score Info")]
    public AudioClip[] musics;
    public int score = 0;
    /// <summary>
    /// Points gathered toward the next difficulty step; this is also the slider value.
    /// </summary>
    private int t_hiddenD = 0;
    /// <summary>
    /// Threshold for a difficulty step, and the score slider's maximum set in Start.
    /// </summary>
    public int hiddenDifficulty = 2000;
    public GameObject scoreGUI;
    public Slider scoreSlider;
    public Gradient scoreGradient;
    public Image scoreFilling;
    public TMP_Text scoreText;


    [Header("Combo Info")]
    public int combo = 0;
    public float comboStartToEnd = 5;
    public float comboEnding = 10;
    public bool isInCombo = false;
    public GameObject comboGUI;
    public TMP_Text comboText;
    public Animator comboAnimator;

    [Header("Gestion du GameOver")]
    public TMP_Text gameOverText;
    public GameObject retryButton;
    public string[] gameOverTextes;
    public TMP_Text deathByText;
    public TMP_Text responseText;
    public string deathBy;

    public LevelEnum level;

    public GameObject player;
    public GameObject playerInstance;
    public Vector3 startPosition = new Vector3(0, 0, 100);

    public int lvl;
    public bool victory;
    public bool gameOver;

    public float myTime;
    private string t_Tag;


    // Start is called before the first frame update
    public override void Start()
    {
        // Random.Range with ints excludes the maximum, so the index stays within musics.
        base.Start();

        int randomMusics = Random.Range(0, musics.Length);
        Effectmanager.instance.ChangeMusic(musics[randomMusics]);
        victory = false;
        gameOver = false;
        scoreGUI = GameObject.FindGameObjectWithTag("GUI - Score");
        scoreSlider = scoreGUI.GetComponentInChildren<Slider>();
        scoreSlider.minValue = 0;
        scoreSlider.maxValue = hiddenDifficulty;
        scoreText = scoreGUI.GetComponentInChildren<TMP_Text>();
        scoreText.text = "0 pts";
        scoreFilling = scoreSlider.GetComponentInChildren<SliderFillSelector>().GetComponent<Image>();

        comboGUI = GameObject.FindGameObjectWithTag("GUI - Combo");
        comboAnimator = comboGUI.GetComponent<Animator>();

        gameOverText.text = "";
        deathByText.text = "";

        retryButton = GameObject.FindGameObjectWithTag("GUI - Retry");
        retryButton.SetActive(false);

        FloatingTextController.Initialize();

        playerInstance = Instantiate(player, startPosition, transform.rotation);
    }

    /// <summary>
    /// Example with hiddenDifficulty 2000, t_hiddenD 1900 and 300 points: the total of 2200 reaches
    /// the threshold, so the meter resets to 0 (the extra 200 is dropped) and difficulty rises. Any
    /// gain of 250 or more also plays the AddScore trigger.
    /// </summary>
    public void AddScore(int points)
    {
        score += points;

        t_hiddenD += points;

        if (t_hiddenD >= hiddenDifficulty)
        {
            scoreGUI.GetComponent<Animator>().SetTrigger("AddBigScore");
            t_hiddenD = 0;
            GetComponent<MeteorManager>().IncreaseDifficulty();
        }

        scoreText.text = score + " pts";
        scoreSlider.value = t_hiddenD;
        // The gradient colour follows the meter's 0–1 fill ratio.
        scoreFilling.color = scoreGradient.Evaluate(scoreSlider.normalizedValue);

        if (points >= 250)
        {
            scoreGUI.GetComponent<Animator>().SetTrigger("AddScore");
        }
    }

    /// <summary>
    /// A combo counts consecutive hits on the same tag. For tags A, A, B the count goes 1, 2, then
    /// resets and becomes 1. Each hit restarts the timer at 0.1 s, and ComboEntry fires only when
    /// the count is exactly 5.
    /// </summary>
    public void AddCombo(string tag)
    {
        if (t_Tag != tag)
        {
            t_Tag = tag;
            if (combo > 0)
            {
                comboAnimator.SetTrigger("ComboEnd");
                isInCombo = false;
                combo = 0;
            }
        }
        combo += 1;
        myTime = 0.1f;
        comboText.text = combo.ToString();
        comboAnimator.SetTrigger("ComboAdd");
        isInCombo = true;

        if (combo == 5)
        {
            comboAnimator.SetTrigger("ComboEntry");
        }
    }

    /// <summary>
    /// With the defaults 5 and 10: from 0 to 5 s the combo stays shown, from 5 to 9 s it waits,
    /// after 9 s ComboEnd fires every frame, and after 10 s everything resets. Clearing t_Tag then
    /// makes the next hit start a fresh combo.
    /// </summary>
    public void ComboTimer()
    {
        myTime += Time.deltaTime;
        if (myTime > 0 && myTime < comboStartToEnd)
        {
            comboAnimator.SetBool("ComboStay", true);
        }
        if (myTime > comboStartToEnd && myTime < comboEnding - 1)
        {
            comboAnimator.SetBool("ComboStay", false);
            comboAnimator.SetTrigger("IsWaiting");
        }
        if (myTime > comboEnding - 1)
        {
            comboAnimator.SetTrigger("ComboEnd");
        }
        if (myTime > comboEnding)
        {
            comboAnimator.SetTrigger("ComboNone");
            isInCombo = false;
            combo = 0;
            myTime = 0;
            t_Tag = null;
        }
    }

    public void GameOver()
    {
        gameOver = true;
        gameOverText.text = gameOverTextes[Random.Range(0, gameOverTextes.Length)];
        scoreGUI.GetComponent<Animator>().SetTrigger("Defeat");
        // This stops only coroutines started on the MeteorManager component.
        GetComponent<MeteorManager>().StopAllCoroutines();

        if (GetOnlineManager())
        {
            // Without a token, no score is posted and the response label is cleared instead.
            if (onlineManager.user.token != null)
            {
                onlineManager.PostScore(this, score, SceneManager.GetActiveScene().name);
            }
            else
            {
                UpdateOnlineResponseText("", Color.white);
            }
        }

        GetComponent<MenuGamepadNavigation>().menuIsOpen = true;

        retryButton.SetActive(true);
        retryButton.GetComponent<Button>().onClick.AddListener(RetryScene);
        // Selecting the retry button gives gamepad navigation a target.
        EventSystem.current.SetSelectedGameObject(retryButton);

        deathByText.text = "Tué par : " + deathBy;

    }

    public void Victory()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (isInCombo)
        {
            ComboTimer();
        }
    }

    /// <summary>
    /// Prefers LevelManager's loading path with the current build index, and falls back to
    /// reloading the scene by name.
    /// </summary>
    public void RetryScene()
    {
        LevelManager lvlManager = FindObjectOfType<LevelManager>();

        if (lvlManager != null)
        {
            lvlManager.sceneIndex = SceneManager.GetActiveScene().buildIndex;
            lvlManager.LoadLevel();
        }
        else
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

    /// <summary>
    /// Sets the online response label; GameOver calls this with empty white text when no token is
    /// present.
    /// </summary>
    public override void UpdateOnlineResponseText(string text, Color color)
    {
        responseText.text = text;
        responseText.color = color;
    }
}
