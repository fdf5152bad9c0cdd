/*
 * Drives the player each frame. Update copies movement from the InputManager into the Rigidbody2D
 * velocity, fires equipped weapons and the basic shot from the mapped actions, and raises the
 * pause event. Collisions with enemies or enemy shots are passed to PlayerStatistic, which owns
 * health, speed, fire delay and damage; while a DashAttack is mid-dash, the enemy takes the hit
 * instead. Standing in a loose weapon's trigger while holding an equip action fills a shared
 * timer. When the timer passes 1, the weapon moves into that hand, dropping the previous one, and
 * the mouse aim cursor is created or removed to match.
 */
using System;
using UnityEngine;
using UnityEngine.InputSystem.XInput;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    [Header("sounds of PiouPiou")]
    public AudioClip shotSound;
    [Header("précision du tir : plus le nombre est petit, plus c'est précis")]
    public AudioClip[] hurtSounds;
    public AudioClip[] happySounds;
    public AudioClip[] attackSounds;
    public float aberration;
    
    [Header("Physics of PiouPiou")]
    public Color normalColor;
    public Color colorCharged;
    public Animator animator;
    public Rigidbody2D rb2d;
    public Collider2D col2D;
    public GameObject leftHand;
    public GameObject rightHand;

    [Header("Equiped Weapons")]
    public GameObject weaponLeft;
    public GameObject weaponRight;
    private WeaponScript t_weapon1;
    private WeaponScript t_weapon2;

    [Header("Equipement Timer Gestion")]
    private float timeToEquipWeapon;
    /// <summary>
    /// World-space height added above the player before the slider position is projected to the
    /// screen.
    /// </summary>
    public float barCorrection = 7.0f;
    public GameObject equipSlider;
    public Slider equipSliderBar;
    
    private PlayerStatistic stats;

    public InputManager inputManager;
    [HideInInspector] public bool isShooting = false;

    public Vector3 movement;
    [HideInInspector] public Vector3 playerPosition;

    /// <summary>
    /// Seconds since the last basic shot, compared with stats.nextFire in GamepadActions.
    /// </summary>
    private float myTime;
    private GameObject debug;

    // Start is called before the first frame update
    void Start()
    {
        inputManager = FindObjectOfType<InputManager>();
        if (inputManager == null)
            Debug.Log("Input manager don't found");
        
       debug = GameObject.FindGameObjectWithTag("DebugShot");
        rb2d = GetComponent<Rigidbody2D>();
        col2D = GetComponent<Collider2D>();
        animator = GetComponent<Animator>();
        stats = GetComponent<PlayerStatistic>();
        animator.SetTrigger("StartAnimation");
        equipSlider = GameObject.FindGameObjectWithTag("GUI - Equip");
        equipSliderBar = equipSlider.GetComponentInChildren<Slider>();
        equipSliderBar.minValue = 0;
        equipSliderBar.maxValue = 1;
        equipSliderBar.value = timeToEquipWeapon;
        // Stays hidden until OnTriggerStay2D finds an unequipped weapon in range.
        equipSlider.SetActive(false);
        // Hand anchors found by tag. EquipWeapon parents picked-up weapons to these and compares
        // against rightHand to choose the sorting layer.
        leftHand = GameObject.FindGameObjectWithTag("Weapon1");
        rightHand = GameObject.FindGameObjectWithTag("Weapon2");
    }

    // Update est appellé une fois par frame
    public void Update()
    {
        myTime += Time.deltaTime;
        playerPosition = transform.position;
        Move();
       
        GamepadActions();

        Pause();
    }

    #region SHOOT
    public void NormalShoot()
    {
        animator.SetTrigger("isShooting");
        Shoot();
        // Restarting the counter makes the next basic shot wait another stats.nextFire seconds.
        myTime = 0f;
    }

    public void Shoot()
    {
        // Picks one of the stats.shots prefabs at random. It tilts the spawn rotation by adding a
        // random amount within ±aberration to the rotation's z component, so a larger aberration
        // spreads shots wider.
        GameObject shots = Instantiate(stats.shots[UnityEngine.Random.Range(0, stats.shots.Length)],
            transform.position,
            new Quaternion(transform.rotation.x, transform.rotation.y,
                transform.rotation.z + UnityEngine.Random.Range(aberration * -1, aberration), transform.rotation.w));
        shots.transform.SetParent(debug.transform,false);
        Effectmanager.instance.Weapon2RandomizeSfx(shotSound); // Son du tir
    }

    #endregion
    #region MOVE

    public void Move()
    {
        //Faire bouger le player avec les tax horizontal et vertical
        movement = new Vector2(inputManager.move.x, inputManager.move.y);
        animator.SetFloat("speedx", movement.x); //variable for layer animator
        animator.SetFloat("speedy", movement.y); // variable for the layer animator
        // stats.speed scales the raw input, so PlayerStatistic.ImmobilizeTime setting speed to 0
        // stops the player even while input is held.
        rb2d.velocity = movement * stats.speed;
    }

    #endregion

    #region COLLISIONS CONTROLLER

    public void OnCollisionEnter2D(Collision2D collision)
    {
        // Bonus objects are ignored here, even if they carry an enemy or shot component.
        if (collision.gameObject.CompareTag("Bonus"))
            return;

        BaseEnemyScript enemy = collision.gameObject.GetComponent<BaseEnemyScript>();
        AbstractShot shot = collision.gameObject.GetComponent<AbstractShot>();

        // Si les deux ne sont pas nuls, alors le joueur est venu en contact avec un objet qui peut faire des dégats
        if (enemy != null || shot != null)
        {
            ManageCollision(enemy, shot);
        }
    }

    /// <summary>
    /// Resolves a hit by an enemy body, a shot, or both; shots whose isEnemy is false are dropped.
    /// While a child DashAttack is dashing, its coroutines stop and only the enemy is damaged, by
    /// stats.damage times dash.rank (e.g. 10 × rank 3 = 30), possibly as a critical; the player
    /// takes nothing. Otherwise, with or without a DashAttack, each present source records
    /// touchedBy and calls stats.TakeDamage. Then the hit animation plays, and a charging
    /// ChargingWeapon fires at its current charge size.
    /// </summary>
    public void ManageCollision(BaseEnemyScript enemy, AbstractShot shot)
    {
        if (shot != null)
        {
            // On verifie si c'est un tir ennemi qui a blesser le player
            if(!shot.isEnemy)
                return;
        }
        DashAttack dash = GetComponentInChildren<DashAttack>();
        if (dash != null)
        {
            int damage = stats.damage * dash.rank;
            if (dash.isDashing == true)
            {
                // Halts every coroutine running on the DashAttack at the moment of impact.
                dash.StopAllCoroutines();
                if(enemy != null)
                    enemy.TakeDamage(damage, stats.Critical());
                return;
            }
            else
            {
                if (enemy != null)
                {
                    stats.touchedBy = enemy.enemyName;
                    stats.TakeDamage(enemy.damages);
                }
                if (shot != null)
                {
                    stats.touchedBy = shot.name;
                    stats.TakeDamage(shot.damage);
                }
            }
        }
        else
        {
            if (enemy != null)
            {
                stats.touchedBy = enemy.enemyName;
                stats.TakeDamage(enemy.damages);
            }
            if (shot != null)
            {
                stats.touchedBy = shot.name;
                stats.TakeDamage(shot.damage);
            }
        }
        animator.SetTrigger("isHit");
        ChargingWeapon chargingWeapon = GetComponentInChildren<ChargingWeapon>();
        if (chargingWeapon != null)
        {
            if (chargingWeapon.isCharging)
            {
                chargingWeapon.Shoot(chargingWeapon.sizeCharge.x);
            }
        }
    }

    #endregion
    #region EQUIP

    /// <summary>
    /// Runs on every physics step while the player overlaps a trigger. Only an object still tagged
    /// "Weapon" whose WeaponScript is not equipped counts, so a held weapon, retagged by
    /// EquipWeapon, is skipped. Holding the left equip action adds stats.equipSpeed per second to
    /// the shared timer, so an equipSpeed of 2 crosses 1 after just over half a second.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Weapon" && collision.GetComponent<WeaponScript>().isEquiped == false)
        {
            equipSlider.SetActive(true);
            // The slider sits barCorrection world units above the player, converted to screen
            // pixels for the UI.
            playerPosition = new Vector3(transform.position.x, transform.position.y + barCorrection, transform.position.z);
            equipSlider.transform.position = Camera.main.WorldToScreenPoint(playerPosition);
            
            equipSliderBar.value = timeToEquipWeapon;
            if (inputManager.actions[ActionsEnum.Equip_Throw_Left_Weapon])
            {
                timeToEquipWeapon += Time.deltaTime * stats.equipSpeed;
                if (timeToEquipWeapon > 1.0f)
                {
                    // The previously held left weapon is dropped first, so the hand holds only
                    // one.
                    if (weaponLeft != null)
                    {
                        UnEquipWeapon(weaponLeft);
                        weaponLeft = null;
                    }

                    // The timer and bar reset before the new weapon is attached, so the next
                    // pickup starts from zero.
                    timeToEquipWeapon = 0.0f;
                    equipSliderBar.value = timeToEquipWeapon;
                    equipSlider.SetActive(false);
                    weaponLeft = EquipWeapon(weaponLeft, leftHand, collision, inputManager.Equip_Throw_Left_Weapon);
                }
            }

            if (inputManager.actions[ActionsEnum.Equip_Throw_Right_Weapon])
            {
                timeToEquipWeapon += Time.deltaTime * 1f;
                if (timeToEquipWeapon > 1.0f)
                {
                    if (weaponRight != null)
                    {
                        UnEquipWeapon(weaponRight);
                        weaponRight = null;
                    }

                    timeToEquipWeapon = 0.0f;
                    equipSliderBar.value = timeToEquipWeapon;
                    equipSlider.SetActive(false);
                    weaponRight = EquipWeapon(weaponRight, rightHand, collision, inputManager.Equip_Throw_Right_Weapon);
                }
            }
        }
    }

    // Des que le player sort de la zone de l'arme au sol, le timer de son équipement d'arme se reset.
    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Weapon")
        {
            equipSlider.SetActive(false);
            timeToEquipWeapon = 0.0f;
        }
    }

    /// <summary>
    /// The weapon parameter is overwritten with the trigger's object, which is snapped onto the
    /// hand. On the right hand it is drawn behind the player, on the left in front. It is retagged
    /// "Weapon - Equipped" so pickup triggers skip it, and its WeaponScript is notified. Then
    /// weaponChange is broadcast with the input binding for that hand, and the mouse aim is added
    /// if needed.
    /// </summary>
    public GameObject EquipWeapon(GameObject weapon, GameObject hand, Collider2D collision, InputManager.InputLinking input)
    {
        weapon = collision.gameObject;
        weapon.transform.SetParent(hand.transform, false);
        weapon.transform.position = hand.transform.position;

        if (hand == rightHand)
        {
            weapon.GetComponentInChildren<SpriteRenderer>().sortingLayerName = "background_player";
        }
        else
        {
            weapon.GetComponentInChildren<SpriteRenderer>().sortingLayerName = "foreground_player";
        }
        weapon.tag = "Weapon - Equipped";
        weapon.GetComponent<WeaponScript>().PickUpWeapon();
        SpacePiouPiouEvents.weaponChange.Invoke(new EquipEventData(weapon, input));
        CreateAim(weapon);
        return weapon;
    }

    /// <summary>
    /// Drops the weapon under the object tagged "DebugLevel" at the player's position and retags it
    /// "Weapon" so OnTriggerStay2D can offer it again. It is reparented before DestroyAim runs, so
    /// it no longer counts among the player's child GunScripts when deciding whether the aim cursor
    /// stays.
    /// </summary>
    public void UnEquipWeapon(GameObject weapon)
    {
        weapon.transform.SetParent(GameObject.FindGameObjectWithTag("DebugLevel").transform, false);
        weapon.transform.position = transform.position;
        weapon.tag = "Weapon";

        weapon.GetComponent<WeaponScript>().UnEquipWeapon();
        DestroyAim();
    }

    private void GamepadActions()
    {
        inputManager.AssociateActions();
        if (weaponLeft != null)
        {
            // UseWeapon receives the shoot action's state every frame, pressed or not.
            weaponLeft.GetComponentInChildren<WeaponScript>().UseWeapon(inputManager.actions[ActionsEnum.Shoot_Left_Weapon]);
        }
        if (weaponRight != null)
        {
            weaponRight.GetComponentInChildren<WeaponScript>().UseWeapon(inputManager.actions[ActionsEnum.Shoot_Right_Weapon]);
        }

        if (inputManager.actions[ActionsEnum.Shoot_Basic])
        {
            // Basic fire is rate-limited. With nextFire 0.4 at 60 fps, myTime passes 0.4 after 25
            // frames, so holding the button fires about 2.4 shots a second.
            if (myTime > stats.nextFire)
            {
                NormalShoot();
            }
            
        }
    }

    /// <summary>
    /// Adds the mouse-following aim prefab only in mouse-and-keyboard mode, only for a weapon whose
    /// GunScript can aim, and only if no AimFollowMouse exists yet.
    /// </summary>
    void CreateAim(GameObject weapon)
    {
        if (InputManager.instance.useMouseKeyBoard)
        {
            GunScript t_gun = weapon.GetComponent<GunScript>();
            if (t_gun != null && t_gun.canAim == true)
            {
                if (FindObjectOfType<AimFollowMouse>() == null)
                    Instantiate(Resources.Load<AimFollowMouse>("Prefabs/Aim"));
            }
        }
    }

    /// <summary>
    /// canDestroyAim turns true when any GunScript still under the player can aim, and that keeps
    /// the cursor. The cursor is removed, immediately, only when no remaining gun can aim.
    /// </summary>
    void DestroyAim()
    {
        //On regarde s'il n'y a d'autres arme visée par la camera pour détruire ou non la visée.
        bool canDestroyAim = false;
        foreach (var gun in GetComponentsInChildren<GunScript>())
        {
            if (gun.canAim)
                canDestroyAim = true;
        }
        if (canDestroyAim == false)
        {
            AimFollowMouse t_aim = FindObjectOfType<AimFollowMouse>();
            if (t_aim != null)
                DestroyImmediate(t_aim.gameObject);
        }
    }

    #endregion
    
    #region Pause

    /// <summary>
    /// Reads the Xbox Start binding directly and broadcasts pauseGame with the player as sender.
    /// What pausing does is left to the event's listeners.
    /// </summary>
    void Pause()
    {
        if (inputManager.controls.Xbox.Start.triggered)
        {
            Debug.Log("Start input pressed");

            SpacePiouPiouEvents.pauseGame.Invoke(new PauseEventData(gameObject));
        }
    }

    #endregion
    
}
