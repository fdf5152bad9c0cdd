/*
 * A rocket that drops a smoke puff every 0.1 seconds and brightens its Light2D along an animation
 * curve. It explodes on an enemy hit inherited from the base shot, or when explosionTimer runs
 * out. Its explosion carries half the rocket's damage and triggers LegendaryEffect. The rocket is
 * then removed at once, without the base shrink.
 */
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;

public class RocketShot : GraineShotScript
{
    [Header("CameraShaking")]
    public float magnitude = 2f;
    public float roughness = 5f;
    public float fadeOutTime = 2f;
    public float force, radius; //value of the explosion

    public GameObject trial;

    /// <summary>
    /// Seconds until the rocket detonates by itself, counted down in Update.
    /// </summary>
    public float explosionTimer = 999;

    public AnimationCurve intensityAugmentation;

    public int explosionDamage;

    public Light2D light2D;

    float timer;

    public override void Start()
    {   
        base.Start();
        // This is integer division, so damage 7 gives explosionDamage 3.
        explosionDamage = damage / 2;
        light2D = GetComponent<Light2D>();
        light2D.intensity = 0;

        // Repeats every 0.1 seconds until the rocket object is destroyed.
        InvokeRepeating("SmokeTrail",0f,0.1f);
    }

    public void SmokeTrail()
    {
        Instantiate(trial, this.transform.position, transform.rotation);
    }

    public void Update()
    {
        explosionTimer -= Time.deltaTime;
        timer += Time.deltaTime;
        // The curve is sampled at time since spawn, so its shape over seconds sets the glow ramp.
        light2D.intensity = intensityAugmentation.Evaluate(timer*1);

        if (explosionTimer <= 0)
        {
           DestroyShot();
        }
    }

    public override void DestroyShot()
    {
        GameObject exp = Instantiate(explosion, this.transform.position, this.transform.rotation);
        // The explosion prefab must carry an ExplosionContainer to receive this damage.
        exp.GetComponent<ExplosionContainer>().damage = explosionDamage;

        LegendaryEffect();
        
        Destroy(exp, explosion.GetComponentInChildren<ParticleSystem>().main.duration);
        Effectmanager.instance.RandomizeSfx(soundExplosion);

        Destroy(this.gameObject);
        
    }

}
