/*
 * Runs a dash from Update rather than a coroutine, treating dashTime as a gauge shown on a UI
 * slider kept above the weapon. Each frame, UpdateDashSlider shows, places and fills the bar.
 * DashAttack then advances myTime and refills dashTime at double rate once the cooldown has run.
 * While the button is held, it spends the gauge, raising stats.speed to dashSpeed and raising the
 * Rigidbody2D mass. isUsingWeapon comes from the inherited UseWeapon, which this class does not
 * override. Speed, strength and mass are captured at pickup for restoring.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class DashMagicScript : WeaponScript
{
    [Header("Dash Caracteristics")]
    public int dashSpeed = 0;
    public int massCoef = 0;
    public float dashTime = 0;
    public Color dashColor;
    public SpriteRenderer dashSprite;
    [HideInInspector]
    public Color normalColor;
    [HideInInspector]
    public float startDashTime = 0;

    [Header("Dash FeedBack")]
    public GameObject dashSliderBar = null;
    public Slider dashSlider = null;
    public GameObject dashEffect = null;
    public AudioClip dashSound = null;
    public float dashBarCorrection;
    [HideInInspector]
    public bool canDash = false;
    [HideInInspector]
    public bool isDashing = false;
    [HideInInspector]
    public Vector3 playerPosition;
    private int t_speed = 0;
    private int t_strenght = 0;
    private float t_mass = 0;
    private Rigidbody2D p_rb2d = null;
    public override void Start()
    {
        base.Start();

        // startDashTime keeps the configured dashTime, so the slider begins full and hidden.
        startDashTime = dashTime;
        // The bar is looked up by tag, so an object with that tag must exist when Start runs.
        dashSliderBar = GameObject.FindGameObjectWithTag("GUI - DashBar");
        dashSlider = dashSliderBar.GetComponentInChildren<Slider>();
        dashSlider.maxValue = this.startDashTime;
        dashSlider.minValue = 0.0f;
        dashSlider.value = this.dashTime;
        UpdateDashSlider();
    }
    public override void Update()
    {
        // base.Update is not called, so myTime advances in DashAttack rather than in the base
        // class.
        if (isEquiped)
        {
            playerPosition = player.playerPosition;
            UpdateDashSlider();
            DashAttack(player.movement);
        }
    }

    public override void PickUpWeapon()
    {
        base.PickUpWeapon();
        weaponSprite.enabled = false;
        player = GetComponentInParent<PlayerController>();
        stats = GetComponentInParent<PlayerStatistic>();
        p_rb2d = transform.root.GetComponent<Rigidbody2D>();
        t_mass = p_rb2d.mass;
        t_speed = stats.speed;
        t_strenght = stats.strenght;
    }

    public override void UnEquipWeapon()
    {
        weaponSprite.enabled = true;
        stats.speed = t_speed;
        stats.strenght = t_strenght;
        base.UnEquipWeapon();
    }

    public void UpdateDashSlider()
    {

        // The value checked here is the previous frame's, because it is only refreshed at the end
        // of this method.
        if (dashSlider.value == startDashTime)
        {
            dashSliderBar.SetActive(false);
        }

        if (dashSlider.value < startDashTime)
        {
            dashSliderBar.SetActive(true);
        }

        // Takes a world point dashBarCorrection above the weapon and converts it to screen
        // coordinates through the main camera to place the bar.
        playerPosition = new Vector3(transform.position.x, transform.position.y + dashBarCorrection, transform.position.z);
        dashSliderBar.GetComponent<Transform>().position = Camera.main.WorldToScreenPoint(playerPosition);
        dashSlider.value = this.dashTime;
    }

    public void DashAttack(Vector2 movement)
    {
        myTime += Time.deltaTime;
        // Whenever the button is still reported held while a dash is flagged, the dash is ended:
        // speed and mass are restored, canDash is cleared and the cooldown restarts.
        if (isUsingWeapon && isDashing)
        {
            canDash = false;
            isDashing = false;
            stats.speed = t_speed;
            p_rb2d.mass = t_mass;
            myTime = 0.0f;
        }

        if (myTime >= this.coolDown && !canDash)
        {
            // Refill runs at twice real time, so an empty gauge with startDashTime 0.5 is full
            // again after 0.25 s, and only then is canDash set.
            dashTime += Time.deltaTime * 2;
            if (dashTime >= startDashTime)
            {
                dashTime = startDashTime;
                canDash = true;
            }
        }
        if (canDash && isUsingWeapon)
        {
            if (myTime >= this.coolDown)
            {
                var effect = Instantiate(dashEffect, transform.position, this.transform.rotation);
                // The root of the effect prefab needs a ParticleSystem, and the instance is
                // destroyed after that system's main duration.
                Destroy(effect, effect.GetComponent<ParticleSystem>().main.duration);
                Effectmanager.instance.RandomizeSfx(dashSound);
                dashTime -= Time.deltaTime;
                isDashing = true;
                stats.speed = dashSpeed;
                p_rb2d.mass = t_mass * massCoef;
                // Strength takes the weapon's damage for the duration of the dash.
                stats.strenght = this.damage;
                EZCameraShake.CameraShaker.Instance.ShakeOnce(magnitude, roughness, 0, fadeOutTime);

                //Dash Right movement
                if (movement.x >= 0 && movement.y == 0.0)
                {
                    // The right trigger's test, x >= 0 with y == 0, also covers standing still, so
                    // (0,0) triggers the right dash. Diagonal input, with both axes nonzero,
                    // matches none of the four triggers.
                    player.animator.SetTrigger("isDashingRight");
                }

                //Dash Left movement
                if (movement.x < 0 && movement.y == 0.0)
                {
                    player.animator.SetTrigger("isDashingLeft");
                }

                //Dash up movement
                if (movement.x == 0 && movement.y > 0.0)
                {
                    player.animator.SetTrigger("isDashingUp");
                }

                //Dash Down movement
                if (movement.x == 0 && movement.y < 0.0)
                {
                    player.animator.SetTrigger("isDashingDown");
                }

                // The dash ends when the bar is empty; this resets speed and mass but leaves
                // strength at its dash value.
                if (dashTime <= 0)
                {
                    dashTime = 0;
                    canDash = false;
                    isDashing = false;
                    stats.speed = t_speed;
                    p_rb2d.mass = t_mass;
                    myTime = 0.0f;
                }
            }
        }

    }
    public IEnumerator Dash(Vector2 movement)
    {
        // Spends a copy of dashTime and sets velocity directly, leaving the gauge and stats.speed
        // untouched. Afterwards it resets mass and velocity and restarts the cooldown.
        float t_dashTime = dashTime;
        while (t_dashTime > 0)
        {
            isDashing = true;
            t_dashTime -= Time.deltaTime;
            player.rb2d.velocity = movement * dashSpeed;
            player.rb2d.mass = t_mass * massCoef;
            yield return new WaitForEndOfFrame();
        }
        player.rb2d.mass = t_mass;
        player.rb2d.velocity = Vector2.zero;
        isDashing = false;
        canDash = false;
        myTime = 0.0f;
    }
}
