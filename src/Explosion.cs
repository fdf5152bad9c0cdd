using UnityEngine;
using EZCameraShake;
using System.Collections;
using UnityEngine.Experimental.Rendering.Universal;


/*
* Class permettant de gérer les explosions dans le jeu
*/
public class Explosion : AbstractMonobehaviour
{
    public int torque = 5;
    public int damage = 10;
    public float timer;
    public float radius = 5f;
    public float explosionSpeed = 10f;
    public float coef = 1f;
    private Vector3 scale;
    private bool mustExplode;
    [Header("CameraShaking")]
    public float magnitude = 2f;
    public float roughness = 5f;
    public float fadeOutTime = 2f;

    public override void Start()
    {
        base.Start();
        //on met la taille de l'objet a 0 pour une animation d'explosion
        GetComponent<Transform>().localScale *= 0;
        //mais l'objet n'a en lui meme pas de taille
        scale = Vector3.zero;
    }

    /// <summary>
    /// A timer at or below zero starts the explosion even if InitTimer was never called; InitTimer
    /// only turns on the countdown.
    /// </summary>
    private void Update()
    {
        if (mustExplode)
        {
            timer = Timer(timer);
        }

        if (timer <= 0)
        {
            timer = 0f;
            if (scale.x <= radius)
            {
                // Une seule explosion : Update s'arrête, la coroutine continue
                StartCoroutine("Explode");
                enabled = false;
            }
        }

    }

    public void InitTimer()
    {
        mustExplode = true;
    }

    /*
    * Méthode permettant de créer l'animation d'explosion au moyen d'une coroutine
    */
    public IEnumerator Explode()
    {
        // The shake fires once with no fade-in. Each frame then adds deltaTime * explosionSpeed *
        // coef to every axis until scale.x passes radius; with speed 10, coef 1 and radius 5 this
        // takes about half a second.
        CameraShaker.Instance.ShakeOnce(magnitude, roughness, 0f, fadeOutTime);
        Light2D light = GetComponent<Light2D>();

        while (scale.x <= radius)
        {
            float increment = Time.deltaTime * explosionSpeed * coef;
            Mathf.Clamp(increment, 0f, radius);

            scale.x += increment;
            scale.y += increment;
            scale.z += increment;

            if (light != null)
            {
                // The light radius grows by the same step each frame, so the glow widens together
                // with the sprite.
                light.pointLightOuterRadius += increment;
            }

            GetComponent<Transform>().localScale = scale;

            yield return null;
        }
        // The object is removed in the frame the scale passes the radius.
        Destroy(gameObject);
    }

    /// <summary>
    /// Each contact applies every effect that fits the other object: damage to an enemy, damage to
    /// the player, and torque on any Rigidbody2D.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        BoundarySizeByScreen boundaries = other.gameObject.GetComponent<BoundarySizeByScreen>();
        Rigidbody2D otherRigidbody = other.gameObject.GetComponent<Rigidbody2D>();

        BaseEnemyScript enemy = other.gameObject.GetComponent<BaseEnemyScript>();
        if (enemy != null)
        {
            // empeche l'ennemi de prendre de multiple hit
            enemy.canHit = false;
            enemy.TakeDamage(damage, false);
        }

        PlayerStatistic player = other.gameObject.GetComponent<PlayerStatistic>();

        if (player != null)
        {
            player.TakeDamage(damage, true);
        }

        if (otherRigidbody != null)
        {
            //on ajoute un effet de couple de rotation sur l'explosé
            otherRigidbody.AddTorque(torque);
        }
    }
}
