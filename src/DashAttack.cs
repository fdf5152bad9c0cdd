/*
 * Gives the player a timed dash. Once the cooldown has run, a press starts the Dash coroutine,
 * which drives the player's Rigidbody2D velocity each frame with a decaying speed and a raised
 * mass. When the dash ends, it stops the player and restarts the cooldown by zeroing myTime. While
 * cooling down, the player's sprites are tinted from dashColor back to their colour at pickup.
 * Hitting an enemy mid-dash stops the coroutine by name and applies the same cleanup.
 */
using System.Collections;
using UnityEngine;

public class DashAttack : WeaponScript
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
    public GameObject dashEffect = null;

    public AudioClip dashSound = null;
    [HideInInspector]
    public bool canDash = false;
    [HideInInspector]
    public bool isDashing = false;

    [HideInInspector]
    private int t_speed = 0;
    private int t_strenght = 0;
    private float t_mass = 0;
    private Rigidbody2D p_rb2d = null;
    private Color originalPlayerColor;
    public Color visualTransition;
    public override void Start()
    {
        base.Start();
        // dashTime is counted down during a dash, and this copy is what it is reset to afterwards.
        startDashTime = dashTime;
    }
    public override void Update()
    {
        if (isEquiped)
        {
            base.Update();
            // base.Update advances myTime, so the tint below follows the cooldown.
            UpdateDashSlider();
        }
    }

    public override void PickUpWeapon()
    {
        base.PickUpWeapon();
        // The first sprite's colour is the target the cooldown tint fades back to, so the object
        // must have at least one sprite.
        originalPlayerColor = SpriteHelper.GetAllGameobjectSprites(transform.root.gameObject)[0].color;
        weaponSprite.enabled = false;
        player = GetComponentInParent<PlayerController>();
        stats = GetComponentInParent<PlayerStatistic>();
        p_rb2d = transform.root.GetComponent<Rigidbody2D>();
        // Mass, speed and strength as they were before any dash, kept to restore the player.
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

        if (myTime < coolDown)
        {
            // The fraction myTime / coolDown runs from 0 to 1. With coolDown 2 and myTime 0.5, the
            // colour is a quarter of the way from dashColor to the original.
            GetComponentInParent<PlayerStatistic>().ColorSprites(HSBColor.Lerp(HSBColor.FromColor(dashColor), HSBColor.FromColor(originalPlayerColor), myTime / coolDown).ToColor());
        }
    }
    public override void UseWeapon(bool isPressed)
    {
        base.UseWeapon(isPressed);
        if (myTime >= this.coolDown)
        {
            if (isPressed && !stats.isStunt)
            {
                // Started by name so that OnCollisionEnter2D can stop it with
                // StopCoroutine("Dash").
                StartCoroutine("Dash");
            }
        }
    }
    public IEnumerator Dash()
    {
        var movement = player.rb2d.velocity;
        if (movement == Vector2.zero)
        {
            // A player standing still dashes along +x at stats.speed.
            movement = new Vector2(stats.speed, 0);
        }
        var effect = Instantiate(dashEffect, transform.position, this.transform.rotation);
        Effectmanager.instance.RandomizeSfx(dashSound);
        EZCameraShake.CameraShaker.Instance.ShakeOnce(magnitude, roughness, 0, fadeOutTime);
        float t_dashSpeed = dashSpeed;
        int i = 0;
        while (dashTime > 0)
        {
            isDashing = true;
            dashTime -= Time.deltaTime;
            player.rb2d.velocity = movement * t_dashSpeed;
            player.rb2d.mass = t_mass * massCoef;
            // Speed falls by 0.09*i² each frame after it is applied, so the first frame uses the
            // full dashSpeed. With dashSpeed 20 the frames run 20, 19.91, 19.55, 18.74, and the
            // speed is clamped at 0.
            t_dashSpeed = (-0.3f * i * (0.3f * i)) + t_dashSpeed;
            i++;

            if (t_dashSpeed <= 0)
            {
                t_dashSpeed = 0;
            }
            yield return new WaitForEndOfFrame();
        }
        player.rb2d.mass = t_mass;
        player.rb2d.velocity = Vector2.zero;
        dashTime = startDashTime;
        isDashing = false;
        myTime = 0.0f;

    }
    public void OnCollisionEnter2D(Collision2D other)
    {
        if (isDashing && other.gameObject.tag == "Enemy")
        {
            Debug.Log("Hit while dashing");
            StopCoroutine("Dash");
            player.rb2d.mass = t_mass;
            player.rb2d.velocity = Vector2.zero;
            dashTime = startDashTime;
            myTime = 0.0f;
            isDashing = false;
        }
    }
}
