/*
 * Runs a generic enemy: at start it sets its health, tint and velocity. It takes damage from
 * player contact or friendly shots and flashes while briefly immune. On death it spawns an
 * explosion, pays score and combo to the GameController, may drop a bonus and destroys itself.
 * TakeDamage is the hub: on the first hit at full health it reveals the health bar through
 * Clairvoyance, then starts Flashes, which holds canHit false, subtracts hp and calls AtDeath
 * once. Update hides the sprite while it is off camera. Subclasses override Start, Move,
 * OnCollisionEnter2D and AtDeath.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaseEnemyScript : MonoBehaviour
{
    [Header("Stats générales du monstre")]
    public string tag = "Enemy";
    public int hp = 4;
    [HideInInspector]
    public string enemyName;
    [HideInInspector]
    public int currentHp;
    [Space(10)][Header("Dégats infligés par ses attaques")]
    public int damages;
    [Space(10)][Header("Vitesse sur axe X et Y")]
    public Vector2 speed = new Vector2(-10f, 0f);
    public Vector2 direction;
    [Header("Plus le nombre est élevé, plus les chances de voir un bonus popper sont grandes")]
    public int chance = 50;
    public int score = 100;
    [Header("Autres infos du monstres")]
    public SpriteRenderer sprite;
    public Color regularColor;
    public Color[] randomColors;
    [Header("Berzerk")]
    public AudioClip legendPopSound;
    public AudioClip isLegendary;
    [HideInInspector]
    public Rigidbody2D rb2d;
    [Space(10)][Header("A la destruction du monstre")]
    public GameObject explosion;
    [Header("Les bonus qui peuvent pop")]
    public GameObject[] bonuses;
    [Space(10)][Header("Gestion des Hits et des frames d'invulnérabilités")]
    public int numberOfFlashes = 5;
    public float flashDuration = 0.03f;
    public Color flashColor;
    /// <summary>
    /// Cleared by TakeDamage and set again only when Flashes ends, so collisions inside the flash
    /// window deal no damage.
    /// </summary>
    public bool canHit = true;
    public bool hiddenCanHit = true;
    bool isFlashing;


    [Header("Barre de vie au dessus du monstre")]
    public HealthFollowMonster hfm;
    protected Shader shaderGUItext;
    protected Shader shaderSpritesDefault;
    protected bool isVisible;

    /// <summary>
    /// Order matters: rb2d must be fetched before Move uses it, and both shaders must be found
    /// before the first flash swaps them.
    /// </summary>
    public virtual void Start()
    {
        FloatingTextController.Initialize();
        enemyName = NameGenerator.CreateName(this);
        Debug.Log(enemyName);

        currentHp = hp;
        rb2d = GetComponent<Rigidbody2D>();
        GetSprite();
        shaderGUItext = Shader.Find("GUI/Text Shader");
        shaderSpritesDefault = Shader.Find("Shader Graphs/Outline Sprite Lit");
        Move();

    }
    /// <summary>
    /// Looks for the renderer on this object, then on its parents, then on its children. A tint
    /// picked from randomColors is stored in regularColor, so NormalSprite restores that tint after
    /// each flash.
    /// </summary>
    public void GetSprite()
    {
        sprite = GetComponent<SpriteRenderer>();
        if (sprite == null)
        {
            sprite = GetComponentInParent<SpriteRenderer>();
            if (sprite == null)
            {
                sprite = GetComponentInChildren<SpriteRenderer>();
            }
        }
        if(randomColors.Length > 0)
        {
            sprite.color = randomColors[Random.Range(0, randomColors.Length)];
        }
        regularColor = sprite.color;
    }

    /// <summary>
    /// Multiplies speed and direction per axis: with speed (-10, 0) and direction (1, 0) the enemy
    /// moves left at 10 units per second.
    /// </summary>
    public virtual void Move()
    {
        rb2d.velocity = new Vector2(speed.x * direction.x, speed.y * direction.y);
    }

    public virtual void OnCollisionEnter2D(Collision2D other)
    {
        if (canHit)
        {
            if (other.gameObject.tag == "Player")
            {
                GameObject player = other.gameObject;
                // Contact with a dashing player deals no damage here, while a player without
                // DashAttack always does.
                if (player.GetComponentInChildren<DashAttack>() == null || !player.GetComponentInChildren<DashAttack>().isDashing)
                {
                    TakeDamage(other.gameObject.GetComponent<PlayerStatistic>().damage, false);
                }
            }
            else if (other.gameObject.tag == "FriendShot")
            {
                TakeDamage(other.gameObject.GetComponent<AbstractShot>().damage, other.gameObject.GetComponent<AbstractShot>().isCritical);

            }
        }
    }
    /// <summary>
    /// Direct callers skip the canHit check in OnCollisionEnter2D, so a running flash is stopped,
    /// the sprite is reset and the flash restarts.
    /// </summary>
    public void TakeDamage(int takenDamages, bool isCritical)
    {
        if (hp == currentHp)
        {
            Clairvoyance();
        }
        canHit = false;

        if (isFlashing)
        {
            StopCoroutine("Flashes");
            NormalSprite();
        }
        StartCoroutine("Flashes");
        if (isCritical)
        {
            // Example: a critical 3 becomes floor(4.5) = 4 hp lost and, if the enemy survives, 6
            // points; a killing blow earns only the death score from AtDeath.
            int criticalDamages = Mathf.FloorToInt(1.5f * takenDamages);
            currentHp = currentHp - criticalDamages;
            if (currentHp > 0)
            {
                AddScore(takenDamages * 2);
            }
        }
        else
        {
            currentHp = currentHp - takenDamages;
            if (currentHp > 0)
            {
                AddScore(takenDamages);
            }
        }

        if (currentHp <= 0)
        {
            canHit = false;
            currentHp = 0;
            // hiddenCanHit stays true until the first lethal hit, so AtDeath runs once.
            if (hiddenCanHit)
            {
                hiddenCanHit = false;
                AtDeath();
            }
        }
    }

    IEnumerator Flashes()
    {
        isFlashing = true;

        // Runs numberOfFlashes + 1 times: 5 flashes of 0.03 s give 12 waits, about 0.36 s before
        // canHit returns.
        for (int temp = 0; temp <= numberOfFlashes; temp++)
        {
            whiteSprite();
            yield return new WaitForSeconds(flashDuration);
            NormalSprite();
            yield return new WaitForSeconds(flashDuration);
        }
        canHit = true;
        isFlashing = false;
    }
    public void whiteSprite()
    {
        sprite.material.shader = shaderGUItext;
        sprite.color = flashColor;
    }

    public void NormalSprite()
    {
        sprite.material.shader = shaderSpritesDefault;
        sprite.color = regularColor;
    }

    public void Attack() { }
    public void SpecialAttack() { }

    public virtual void AtDeath()
    {
        // Resets the sprite so that a death mid-flash does not leave the flash shader in place
        // once the coroutine is cut off.
        NormalSprite();
        StopAllCoroutines();
        if (hfm != null)
            Destroy(hfm.instance);
        Instantiate(explosion, transform.position, transform.rotation);
        AddGameControllerCounters();
        Loot();
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Also removes the bar on any other destruction, since the bar lives under the Canvas and not
    /// under this object.
    /// </summary>
    public void OnDestroy()
    {
        if (hfm != null)
            Destroy(hfm.instance);
    }

    public void Loot()
    {
        // Random.Range on ints excludes 100, so the roll is 0 to 99; with chance 50 the values 0
        // to 50 pass, a 51% drop.
        if (Random.Range(0, 100) <= chance && bonuses.Length != 0)
        {
            Instantiate(bonuses[Random.Range(0, bonuses.Length)], this.transform.position, this.transform.rotation.normalized);
        }
    }

    public void AddGameControllerCounters()
    {
        GameController gameControllerScript = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        gameControllerScript.AddScore(this.score);
        gameControllerScript.AddCombo(this.tag);
    }

    public void AddScore(int points)
    {

        GameController GameControllerScript = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        PopText.DamagePoping(Color.yellow, points, "", this.transform);
        GameControllerScript.AddScore(points);
    }

    /// <summary>
    /// Enabling the component runs its Start, which builds the bar; hfm stays null when there is
    /// none, and AtDeath and OnDestroy check for that.
    /// </summary>
    public void Clairvoyance()
    {
        HealthFollowMonster healthPop = GetComponent<HealthFollowMonster>();
        if (healthPop != null)
        {
            hfm = healthPop;
            hfm.enabled = true;
        }
        if (healthPop == null)
        {
            hfm = null;

        }
    }

    public virtual void Update()
    {
        // isVisible resets whenever the enemy leaves view, so legendPopSound plays on every return
        // into view.
        if (sprite.IsVisibleFrom(Camera.main) && !isVisible)
        {
            Effectmanager.instance.PlaySingle(legendPopSound);
            sprite.enabled = true;
            isVisible = true;
            if (this is SimplePatternEnemy spe)
                spe.canShoot = true;
        }

        if (!sprite.IsVisibleFrom(Camera.main))
        {
            sprite.enabled = false;
            isVisible = false;
            if (this is SimplePatternEnemy spe)
                spe.canShoot = false;
        }
    }

    public bool CheckIfPositionIsTaken()
    {
        Collider2D col = GetComponent<Collider2D>();
        // Any solid 2D collider but this one within its height returns true at once; trigger zones
        // (the play area, water) take no place.
        Collider2D[] hitColliders = Physics2D.OverlapCircleAll(transform.position, col.bounds.size.y);
        foreach (var hitcollider in hitColliders)
        {
            if (hitcollider != col && !hitcollider.isTrigger) return true;
        }
        return false;
    }

}
