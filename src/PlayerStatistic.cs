/*
 * Holds the player's numbers and the feedback for being hurt. TakeDamage spends the shield first;
 * outside invulnerability frames it then lowers health with a guard against one-hit kills. Each
 * health hit triggers a popup, slow motion, flashing, camera shake, a hurt sound and a health-bar
 * update. Reaching zero starts the death sequence, which freezes time, zooms on the player, spawns
 * an explosion and reports touchedBy to the GameController. Update rerolls the critical-hit roll
 * and tints the sprites by remaining health every frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PlayerStatistic : AbstractMonobehaviour {
    [Header(
        "Ce script s'occupe de :" +
        "Des stats du joueurs et de leur gestion au cours de la partie" +
        "Et des flashs d'invulnérabilités et l'apparition de l'effet sanguin"
    )]

    [Header("Caractéristiques")]
    public string newName;
    public string newTag;

    [Header("Statistiques")]
    public int lvl;
    public int hp;
    public int currentHp;
    public int shield;
    public int currentShield;
    public int speed;
    public int strenght;
    public int intelligence;
    public int damage;
    public int luck;
    [HideInInspector] public int t_Luck;
    public float chargeSpeed;
    public float equipSpeed = 2f;

    // Le prefab de balle
    public float nextFire;
    public GameObject[] shots;
    /// <summary>
    /// Flashes loops while its counter is at most this value, so 5 gives six flash cycles.
    /// </summary>
    public int numberOfFlashes = 5;
    /// <summary>
    /// Each cycle shows flashColor for this many seconds and baseColor for as long again, in scaled
    /// time.
    /// </summary>
    public float flashDuration = .03f;
    /// <summary>
    /// False from a health hit until Flashes ends. While false, health hits are ignored but shield
    /// hits still land.
    /// </summary>
    public bool canBeHit = true;
    public float stuntTime = 2f;

    [Header("Explosion de mort")]
    public GameObject playerExplosion;

    [Header("Bonus")]
    public int clairvoyanceLvl;

    public Slider healthSlider;
    public Gradient healthGradient;
    public Image fill;

    public Slider shieldSlider; // montre le bouclier restant
    public bool shieldIsActive;

    [Header("Gestion des Hits et des frames d'invulnérabilités")]
    public Color flashColor;
    public Color regularColor;
    public bool isStunt;

    public Shader shaderGUItext;
    public Shader shaderSpritesDefault;
    SpriteRenderer[] sprites; // contient tout les sprites du gameobject
    public GameObject effetSanguin; // Prefab de l'effet de vie basse
    public Color dangerColor = Color.red;

    public string touchedBy; // Un string sur une compo d'un ennemi (à intégrer sur chaque ennemi au besoin)
    [Header("Effet en cas de vie très basse !")]
    public AudioClip lowLifeEffect;

    [Header("CameraShaking")]
    public float magnitude = 2f;
    public float roughness = 5f;
    public float fadeOutTime = 2f;

    public static Transform playerPosition; // position du joueur
    
    /// <summary>
    /// Physics step saved in Awake so the slow-motion and death sequences can restore it.
    /// </summary>
    private float fixedDeltaTime;
    private int t_Speed;
    private PlayerController playerController;
    private Color baseColor;

    private void Awake()
    {
        fixedDeltaTime = Time.fixedDeltaTime;
    }

    // Start is called before the first frame update
    public override void Start()
    {
        base.Start();
        GetSlidersBar();
       
        playerController = GetComponent<PlayerController>();

        sprites = SpriteHelper.GetAllGameobjectSprites(gameObject);
        baseColor = sprites[0].color;
        shaderGUItext = Shader.Find("GUI/Text Shader");
        shaderSpritesDefault = gameObject.GetComponentInChildren<SpriteRenderer>().material.shader;

        // FindGameObjectWithTag only finds active objects, so the overlay must be active in the
        // scene at Start. It is hidden right after and toggled by LifeEffects.
        effetSanguin = GameObject.FindGameObjectWithTag("GUI - LifeManager");
        effetSanguin.SetActive(false);

        t_Speed = speed; // on assigne la vitesse du player

    }

    #region BARS - GESTION DES INFORMATIONS -

    /// <summary>
    /// Binds the bars tagged "GUI - HealthBar" and "GUI - ShieldBar", sets their ranges from hp and
    /// shield, and starts the health fill at the gradient's full-health color. Must run before any
    /// damage, since the damage and health methods use these references.
    /// </summary>
    public void GetSlidersBar()
    {
        healthSlider = GameObject.FindGameObjectWithTag("GUI - HealthBar").GetComponentInChildren<Slider>();
        shieldSlider = GameObject.FindGameObjectWithTag("GUI - ShieldBar").GetComponentInChildren<Slider>();
        healthSlider.minValue = 0;
        healthSlider.maxValue = hp;
        healthSlider.GetComponentInChildren<TMP_Text>().text = currentHp + " / " + healthSlider.maxValue;
        fill = healthSlider.GetComponentInChildren<SliderFillSelector>().GetComponent<Image>();
        fill.color = healthGradient.Evaluate(1f);
        shieldSlider.minValue = 0;
        shieldSlider.maxValue = shield;
        UpdateSliders();
    }

    public void UpdateSliders()
    {
        healthSlider.value = currentHp;
        healthSlider.GetComponentInChildren<TMP_Text>().text = currentHp + " / " + healthSlider.maxValue;
        shieldSlider.value = currentShield;
    }
    #endregion

    #region GESTION DEGATS - FLASHS - VIE - DEGATS SUBIS
    /// <summary>
    /// Any positive shield absorbs the whole hit, even one larger than the shield, and health is
    /// untouched; shield hits skip the canBeHit check. Otherwise the hit lands only while canBeHit
    /// is true.
    /// </summary>
    public void TakeDamage(int enemyDamage, bool hasSlowMo = true)
    {
        if (currentShield > 0)
        {
            TakeShieldDamage(enemyDamage);
            return;
        }

        if (canBeHit)
        {
            StartCoroutine(StuntTime());
            int lifeByQuarter = hp / 4; // quart de vie du joueur
            // A hit that would kill is cut to leave 1 HP while health is above a quarter of max
            // (integer division). With hp 100, a 40 hit at 30 HP leaves 1 HP. At 20 HP (not above
            // 25) the full 40 lands, health reaches -20, and the death branch clamps it to 0.
            if (enemyDamage >= currentHp && currentHp > lifeByQuarter)
            {
                int newDamage = currentHp - 1;
                FloatingTextController.CreateFloatingBubble(Color.yellow, Translation.damages[UnityEngine.Random.Range(0, Translation.damages.Count)], transform);
                healthSlider.GetComponentInParent<Animator>().SetTrigger("Hit");
                currentHp -= newDamage;
            }
            else
            {
                currentHp -= enemyDamage;
                FloatingTextController.CreateFloatingBubble(Color.yellow, "Piou", transform);
                healthSlider.GetComponentInParent<Animator>().SetTrigger("Hit");
            }

            if (hasSlowMo)
            { 
                StartCoroutine("SlowMotion");
            }
               

            // Invulnerability starts here; Flashes clears it when its cycles finish.
            canBeHit = false;
            StartCoroutine("Flashes");
            UpdateHealth();
            LifeEffects();


            EZCameraShake.CameraShaker.Instance.ShakeOnce(magnitude, roughness, 0f, fadeOutTime); // shaking camera effect

            Effectmanager.instance.PlaySingle(playerController.hurtSounds[UnityEngine.Random.Range(0, playerController.hurtSounds.Length)]);
            if (currentHp <= 0)
            {
                currentHp = 0;
                UpdateHealth(); // il faut pas qu'on puisse avoir une vie infinie en negative.
                GameOver();
            }
        }

        
    }

    // Pendant qu'on prend des dégâts, on ralentit le ralenti illustrant le temps
    public IEnumerator SlowMotion()
    {
        // The counter adds the fixed physics step once per frame, unaffected by timeScale. With a
        // 0.02 step, the slow motion lasts about 11 frames whatever their real length.
        float slowMoTime = 0f;

        while (slowMoTime <= .2f)
        {
            // Only a normal-speed game is slowed, so an overlapping call or the death freeze at 0
            // is not overridden.
            if (Time.timeScale == 1.0f)
            {
                Time.timeScale = 0.1f;
            }
            slowMoTime += Time.fixedDeltaTime;
            yield return new WaitForEndOfFrame();
        }
        Time.timeScale = 1f;
        Time.fixedDeltaTime = fixedDeltaTime * Time.timeScale;
    }

    // Booléenn Anti stunt-lock
    public IEnumerator StuntTime()
    {
        // Each hit starts its own timer, so when hits overlap, the first timer to finish clears
        // isStunt.
        isStunt = true;
        yield return new WaitForSeconds(stuntTime);
        isStunt = false;
    }

    // Immobilize le joueur pendant x temps (pour un problème que j'ai observé sur les taxis)
    public IEnumerator ImmobilizeTime(float stay)
    {
        speed = 0;
        yield return new WaitForSeconds(stay);
        speed = t_Speed;
    }

    // Effet de zoom de la camera lors des contacts ennemis
    public IEnumerator ZoomEffect()
    {
        Camera camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        var cameraFov = camera.fieldOfView;
        float zoomTime = 0f;
        float x = 0;
        // x runs from 0 to about 1, and -10x²+10x peaks at 2.5 when x is 0.5. The field of view
        // therefore shrinks by at most 0.025 per frame, then returns to its start value at the
        // end.
        while (zoomTime <= 1f)
        {
            camera.fieldOfView -= ((-10 * x * x + 10 * x) / 100);
            zoomTime += Time.fixedDeltaTime;
            x += Time.fixedDeltaTime;
            yield return new WaitForEndOfFrame();
        }
        camera.fieldOfView = cameraFov;
    }

        /// <summary>
        /// Health may exceed hp here; UpdateHealth clamps it back to the maximum.
        /// </summary>
        public void RegenHp(int life)
    {
        currentHp += life;
        FloatingTextController.CreateFloatingBubble(Color.magenta, "De la vie !",transform);
        UpdateHealth();
    }
    
    /// <summary>
    /// Thresholds use integer division. With hp 100, the overlay appears at 50 HP or less and hides
    /// above 50, resetting sprites to baseColor. At 25 or less it animates twice as fast with the
    /// low-life sound; at 10 or less, three times as fast.
    /// </summary>
    public void LifeEffects()
    {
        if (currentHp <= hp / 2 && !effetSanguin.activeSelf)
        {
            effetSanguin.SetActive(true);
        }
        if (currentHp > hp / 2 && effetSanguin.activeSelf == true)
        {
            effetSanguin.SetActive(false);
            ColorSprites(baseColor);
        }
        if (currentHp <= hp / 4)
        {
            effetSanguin.GetComponent<Animator>().speed = 2f;
            Effectmanager.instance.RandomizeSfx(lowLifeEffect);
        }
        if (currentHp <= hp / 10)
        {
            effetSanguin.GetComponent<Animator>().speed = 3f;

        }
    }

    /// <summary>
    /// Called every frame. The checks run from mildest to most severe, so the last match wins and
    /// the red pulse speeds up as health drops. PingPong lengths of 1, 0.5 and 0.2 give cycles of
    /// 2, 1 and 0.4 seconds, and below 1 the tint never fully returns to baseColor.
    /// </summary>
    public void UpdateLifeEffects()
    {
        if (currentHp <= hp / 2)
        {
            ColorSprites(Color.Lerp(dangerColor, baseColor, Mathf.PingPong(Time.time, 1)));
        }
        if (currentHp <= hp / 4)
        {
            ColorSprites(Color.Lerp(dangerColor, baseColor, Mathf.PingPong(Time.time, 0.5f)));
        }
        if (currentHp <= hp / 10)
        {
            ColorSprites(Color.Lerp(dangerColor, baseColor, Mathf.PingPong(Time.time, 0.2f)));
        }
    }
    
    public void ActivateLifeManager()
    {
        effetSanguin.SetActive(true);
    }

    /// <summary>
    /// The clamp discards overflow: with shield 10 at 5, an 8-point hit leaves 0 shield and health
    /// untouched.
    /// </summary>
    public void TakeShieldDamage(int newShieldDamage)
    {
        FloatingTextController.CreateFloatingText(Color.blue, newShieldDamage.ToString(), transform);
        shieldSlider.GetComponentInParent<Animator>().SetTrigger("Hit");
        currentShield -= newShieldDamage;
        currentShield = Mathf.Clamp(currentShield, 0, shield);
        UpdateShield();
    }

    /// <summary>
    /// Clamps overhealing from RegenHp, then shows the value and colors the fill from the gradient
    /// by fraction of max; 30 of 100 evaluates it at 0.3.
    /// </summary>
    public void UpdateHealth()
    {
        LifeEffects();
        if (currentHp > hp)
        {
            currentHp = hp;
        }

        healthSlider.maxValue = hp;
        healthSlider.value = currentHp;
        healthSlider.GetComponentInChildren<TMP_Text>().text = currentHp + " / " + healthSlider.maxValue;
        fill.color = healthGradient.Evaluate(healthSlider.normalizedValue);

    }

    public void UpdateShield()
    {
        shieldSlider.maxValue = shield;
        shieldSlider.value = currentShield;
        // Keeps the shield at most its max.
        if (currentShield > shield)
        {
            currentShield = shield;
        }

        if (currentShield > 0)
            shieldIsActive = true;
        if (currentShield <= 0)
            shieldIsActive = false;
    }

    #endregion

    #region UPGRADES STATS

    public void Clairvoyance(int lvl)
    {
        clairvoyanceLvl += lvl;
    }

    /// <summary>
    /// Sets the delay between basic shots from lvl; levels outside 1 to 4 leave nextFire unchanged.
    /// </summary>
    public void NormalShoot()
    {
        if (lvl == 1)
        {
            nextFire = .4f;
        }
        if (lvl == 2)
        {
            nextFire = .3f;
        }
        if (lvl == 3)
        {
            nextFire = .2f;
        }
        if (lvl == 4)
        {
            nextFire = .1f;
        }

    }

    /// <summary>
    /// Same mapping for the charge rate over levels 1 to 5, rising half a unit per level.
    /// </summary>
    public void ChargedShoot()
    {
        if (lvl == 1)
        {
            chargeSpeed = 1f;
        }
        if (lvl == 2)
        {
            chargeSpeed = 1.5f;
        }
        if (lvl == 3)
        {
            chargeSpeed = 2f;
        }
        if (lvl == 4)
        {
            chargeSpeed = 2.5f;
        }
        if (lvl == 5)
        {
            chargeSpeed = 3f;
        }
    }

    #endregion

    public void GameOver() // Ah oui c'est important ! Le mec doit mourir.
    {
        DeathScene();
    }

    public void DeathScene()
    {
        StartCoroutine(DeathZoomTime());
    }

    /// <summary>
    /// Freezes the game with timeScale 0 while CameraZoom targets the player. It counts unscaled
    /// fixed steps once per frame up to about 3 seconds' worth. timeScale is set to 0 again each
    /// frame, so a change made elsewhere during the wait is undone.
    /// </summary>
    IEnumerator DeathZoomTime()
    {
        var deathTime = 0f;
        Time.timeScale = 0;
        
        
        Camera cam = Camera.main;
        CameraZoom zoom = cam.GetComponent<CameraZoom>();
        Vector3 newPosition = transform.position;
        newPosition.z = 0;
        zoom.Targets[1] = newPosition;
        zoom.ZoomActive = true;
        while (deathTime <= 3f)
        {
            deathTime += Time.fixedUnscaledDeltaTime;
            Time.timeScale = 0;
            yield return new WaitForEndOfFrame();
        }

        zoom.ZoomActive = false;
        Time.timeScale = 1;
        Instantiate(playerExplosion, transform.position, transform.rotation);
        
        if (Time.timeScale != 1.0f)
        {
            Time.timeScale = 1.0f;
            Time.fixedDeltaTime = fixedDeltaTime * Time.timeScale;
        }
        // Destroy is deferred to the end of the frame, so the lines below still run.
        Destroy(gameObject);
        GameController gameController = FindObjectOfType<GameController>();
        gameController.deathBy = touchedBy;
        gameController.GameOver();
    }

    // Les frames d'invulnérabilités
    IEnumerator Flashes()
    {
        // Alternates the flash look (flashColor plus the GUI text shader) with the normal one.
        // WaitForSeconds uses scaled time, so the default 6 cycles of 0.06 s last 0.36 s but
        // stretch during slow motion.
        for (int temp = 0; temp <= numberOfFlashes; temp++)
        {
            ColorSprites(flashColor);
            foreach (SpriteRenderer sprite in sprites)
            {
                sprite.material.shader = shaderGUItext;
            }

            yield return new WaitForSeconds(flashDuration);
            ColorSprites(baseColor);
            foreach (SpriteRenderer sprite in sprites)
            {
                sprite.material.shader = shaderSpritesDefault;
            }
            yield return new WaitForSeconds(flashDuration);
        }

        canBeHit = true;
    }

    public void ColorSprites(Color color)
    {
        foreach (SpriteRenderer sprite in sprites)
        {
            sprite.color = color;
        }
    }

    /// <summary>
    /// Compares this frame's roll of 0 to 99 against luck: luck 20 is true for rolls 0 to 19, a 20%
    /// chance; luck 0 is never true and 100 always.
    /// </summary>
    public bool Critical()
    {
        if (t_Luck < luck)
        {
            return true;
        }

        return false;
    }

    private void Update()
    {
        t_Luck = UnityEngine.Random.Range(0, 100);
        playerPosition = transform;
        UpdateLifeEffects();
    }
}
