/*
 * The base class for every weapon. PickUpWeapon binds it to the PlayerController, PlayerStatistic
 * and Animator above it and scales cooldown, projectile speed and damage from the player's stats;
 * UnEquipWeapon restores the saved values. Update counts myTime up to coolDown and tints the
 * sprites from coolDownColor to white. Subclasses compare myTime with coolDown before firing and
 * zero it afterwards. PickUpWeapon must run before anything that reads stats, since stats is
 * assigned there.
 */
using UnityEngine;
using EZCameraShake;

public class WeaponScript : AbstractMonobehaviour
{
    [Header("WeaponInfo")]
    public string weaponName;
    public string description;
    public int rank;
    public string animationName;
    public AudioClip pickupSound = null;

    public SpriteRenderer weaponSprite;
    [Header("Stats Info")]
    public int damage = 0;
    public int initialDamage = 0;
    [Header("Temps entre 2 tirs")]
    public float coolDown = 0f;
    public AudioClip weaponSound = null;
    public Color coolDownColor = Color.red;
    [Header("Vitesse du projectil")]
    public float weaponSpeed = 1;

    [Header("CameraShaking")]
    public float magnitude = 2f;
    public float roughness = 5f;
    public float fadeOutTime = 2f;
    [Space(10)]
    [Header("DamageType")]
    public bool isInstinct;
    public bool isTechno;
    public bool isSpeed;
    public bool hasStrictDamage;

    [Header("GUI Info")]
    public float myTime;
    public Collider2D col2D;
    public Animator animator;
    public PlayerStatistic stats;
    public PlayerController player;
    public bool isEquiped = false;
    protected bool isUsingWeapon = false;
    private float initialCoolDown, initialWeaponSpeed;

    public override void Start()
    {
        base.Start();
        // The first sprite found on the object is taken as the weapon's sprite.
        weaponSprite = SpriteHelper.GetAllGameobjectSprites(gameObject)[0];
        FloatingTextController.Initialize();
    }


    public virtual void PickUpWeapon()
    {
        player = GetComponentInParent<PlayerController>();
        // The level suffix is added on pickup and taken off again in UnEquipWeapon.
        weaponName += " lvl " + rank;
        // The unscaled damage, cooldown and speed are kept here so UnEquipWeapon can undo the
        // stat bonuses below and from InitializeWeaponDamage.
        initialDamage = this.damage;
        initialCoolDown = coolDown;
        initialWeaponSpeed = weaponSpeed;
        stats = GetComponentInParent<PlayerStatistic>();
        animator = GetComponentInParent<Animator>();
        // stats.speed is an integer, so both bonuses truncate. Speed 150 takes 1 from coolDown,
        // speed 99 takes nothing, and speed 45 adds 4 to weaponSpeed.
        coolDown -= stats.speed / 100;
        weaponSpeed += stats.speed / 10;
        InitializeWeaponDamage();
        Effectmanager.instance.PlaySingle(pickupSound);
        FloatingTextController.CreateFloatingScoreMax(Color.red, weaponName, transform);
        isEquiped = true;
    }

    public virtual void InitializeWeaponDamage()
    {
        // Damage adds the stats named by the flags to the base value. For example, isInstinct and
        // isTechno with strength 5, intelligence 3 and damage 10 give 18. With no flag set, damage
        // is unchanged.
        int t_damage = this.damage;
        if (isInstinct && !isSpeed && !isTechno)
        {
            this.damage = stats.strenght + t_damage;
        }

        if (isInstinct && isSpeed && !isTechno)
        {
            this.damage = stats.strenght + stats.speed + t_damage;
        }
        if (isInstinct && isTechno && !isSpeed)
        {
            this.damage = stats.strenght + stats.intelligence + t_damage;
        }
        if (isTechno && !isInstinct && !isSpeed)
        {
            this.damage = stats.intelligence + t_damage;
        }
        if (isTechno && isSpeed && !isInstinct)
        {
            this.damage = stats.intelligence + stats.speed + t_damage;
        }
        if (isSpeed && !isInstinct && !isTechno)
        {
            this.damage = stats.speed + t_damage;
        }
        if (isSpeed && isTechno && isInstinct)
        {
            this.damage = stats.speed + stats.intelligence + stats.strenght + t_damage;
            rank = 0;
        }
    }
    public virtual void UseWeapon(bool isPressed)
    {
        // Subclasses that call this keep isUsingWeapon in step with the button.
        isUsingWeapon = isPressed;
    }

    public void PlayEffects()
    {
        var effects = GetComponentsInChildren<ParticleSystem>();
        if (effects == null)
        {
            Debug.Log("No particles to play");
        }
        foreach (ParticleSystem effect in effects)
        {
            if (!effect.isPlaying)
            {
                effect.Play();
            }
        }
    }

    public virtual void Update()
    {

        // Counting stops once myTime passes coolDown. Halfway through, such as 0.5 of a 1 s
        // cooldown, the tint is midway from coolDownColor to white in HSB space.
        if (myTime <= coolDown)
        {

            myTime += Time.deltaTime;
            setSpritesColor(HSBColor.Lerp(HSBColor.FromColor(coolDownColor), HSBColor.FromColor(Color.white), myTime / coolDown).ToColor());
        }
    }

    public virtual void UnEquipWeapon()
    {
        // Damage, coolDown and weaponSpeed are set back to their values before the pickup.
        damage = initialDamage;
        coolDown = initialCoolDown;
        weaponSpeed = initialWeaponSpeed;
        // The " lvl " suffix is cut from its last occurrence, so "Sword lvl 2" becomes "Sword".
        weaponName = weaponName.Remove(weaponName.LastIndexOf(" lvl "));
        animator = null;
        stats = null;
        isEquiped = false;
        // A SimpleMover on this object is required here.
        GetComponent<SimpleMover>().Move();
        this.player = null;
    }
}
