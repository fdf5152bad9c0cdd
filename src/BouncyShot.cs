using UnityEngine;

/*
* Balle rebondissante ("shot.bouncy") : elle rebondit sur ses cibles et peut accélérer à chaque rebond.
* Les ennemis prennent les dégâts dans leur propre OnCollisionEnter2D.
*/
public class BouncyShot : AbstractShot
{
    [Header("Facteur de vitesse tiré à chaque rebond")]
    public float minBounceFactor = 0.9f;
    public float maxBounceFactor = 1.4f;
    [Header("Rebonds avant destruction")]
    public int maxBounces = 3;
    public int bounces;
    [Header("A la destruction")]
    public GameObject explosion;

    public override void Start()
    {
        base.Start();
        rb.velocity = transform.right * speed;
    }

    public override void OnCollisionEnter2D(Collision2D other)
    {
        Bounce(other.gameObject);
    }

    public override void OnTriggerEnter2D(Collider2D collision)
    {
        Bounce(collision.gameObject);
    }

    /// <summary>
    /// Bounces off a target (an enemy for a friend shot, the player for an enemy shot); anything
    /// else, the player included for a friend shot, is ignored.
    /// </summary>
    void Bounce(GameObject other)
    {
        if (!canHit || other.tag != (isEnemy ? "Player" : "Enemy"))
            return;

        // Réflexion de la vitesse sur la normale cible -> balle
        Vector2 normal = transform.position - other.transform.position;
        Vector2 velocity = rb.velocity;
        if (normal.magnitude > 0.0001f)
        {
            normal = normal.normalized;
            float along = velocity.x * normal.x + velocity.y * normal.y;
            if (along < 0)
                velocity = velocity - normal * (2f * along);
        }
        rb.velocity = velocity * Random.Range(minBounceFactor, maxBounceFactor);
        speed = rb.velocity.magnitude;

        bounces++;
        if (bounces >= maxBounces)
            DestroyShot();
    }

    public override void DestroyShot()
    {
        canHit = false;
        if (explosion != null)
        {
            GameObject exp = Instantiate(explosion, transform.position, transform.rotation);
            Destroy(exp, explosion.GetComponentInChildren<ParticleSystem>().main.duration);
        }
        Destroy(gameObject);
    }

    // Légendaire : deux fois plus de rebonds
    public override void LegendaryEffect()
    {
        maxBounces *= 2;
    }
}
