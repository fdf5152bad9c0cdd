/*
 * Projectile that flies along its local right axis. It takes one gradient color from its speed for
 * its sprite, trail and light. It passes through enemies and explodes on anything else, or on the
 * player when it is an enemy shot.
 */
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.Experimental.Rendering.Universal;

public class ShootMover : AbstractShot
{
    [Header("Couleur du moins vite au plus vite")]
    public Gradient lightColor;
    public Light2D light2D;

    public GameObject explosion;
    public AudioClip soundExplosion;

    public override void Start()
    {
        base.Start();
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = transform.right * speed;
        // The absolute speed, set against a range of 0 to 100, picks the gradient point, so one
        // color serves all four renderers.
        Color color = lightColor.Evaluate(MathHelper.Normalize(Mathf.Abs(speed), 0, 100));
        light2D = GetComponent<Light2D>();
        GetComponent<SpriteRenderer>().color = color;
        GetComponent<TrailRenderer>().startColor = color;
        GetComponent<TrailRenderer>().endColor = color;
        light2D.color = color;

    }

    public override void OnCollisionEnter2D(Collision2D other)
    {
        if (other.collider.tag == "Enemy")
        {
            // Ignoring the pair lets the shot pass through that enemy instead of bouncing off it.
            Physics2D.IgnoreCollision(other.collider, GetComponent<Collider2D>());
        }
        else
        {
            DestroyShot();
        }
    }

    public override void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // Only shots marked isEnemy hurt the player, so the player's own shots pass through
            // its trigger.
            if (isEnemy)
            {
                PlayerStatistic player = collision.GetComponent<PlayerStatistic>();
                player.TakeDamage(damage, false);
                player.canBeHit = true;
                DestroyShot();
            }
        }

    }

    public override void DestroyShot()
    {
        Instantiate(explosion, this.transform.position, this.transform.rotation);
        Effectmanager.instance.RandomizeSfx(soundExplosion);
        Destroy(this.gameObject);
    }

    public override void LegendaryEffect()
    {
        
    }
}
