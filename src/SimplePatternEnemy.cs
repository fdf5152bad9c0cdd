/*
 * An enemy that moves at a fixed horizontal speed while its vertical speed follows an animation
 * curve over time. It fires from every SpawnSelector child on a repeating timer, but only while
 * canShoot is set. Start sets up health, body and shaders itself instead of calling the base
 * Start, and collects the spawn points once.
 */
using UnityEngine;

public class SimplePatternEnemy : BaseEnemyScript
{
    public float nextFire = 1;
    [Header("Gestion du tir ennemi")]
    public AnimationCurve pattern;
    bool canMove = true;

    [Header("Gestion du tir ennemi")]
    public float myTime;

    public SpawnSelector[] shotSpawns;
    public float aberration;
    public float fireRate;

    float shootDuration;
    public float shootingTime;

    [Header("Caractéristiques du tir")]
    public GameObject shot;
    public float shotSpeed;

    public AudioClip shotSound;

    public bool canShoot;
    


    public override void Start()
    {
        currentHp = hp;
        rb2d = GetComponent<Rigidbody2D>();
        GetSprite();
        shaderGUItext = Shader.Find("GUI/Text Shader");
        shaderSpritesDefault = Shader.Find("Shader Graphs/Outline Sprite Lit");
        shotSpawns = GetComponentsInChildren<SpawnSelector>();
        // The first volley comes after one second and then every nextFire seconds. The interval is
        // fixed at this call, so changing nextFire later has no effect.
        InvokeRepeating("Shoot", 1, nextFire);
    }

    public override void Update()
    {
        base.Update();
        Move();
    }

    public void Shoot()
    {
        
        if (canShoot)
        {
            foreach (var spawn in shotSpawns)
            {
                // The sound plays once per spawn point, not once per volley.
                Effectmanager.instance.RandomizeSfx(shotSound);
                Quaternion angle = spawn.transform.rotation;
                if (aberration != 0) {
                    // With aberration 10, each shot is turned by a random angle from -10 to 10
                    // degrees around Z.
                    angle = spawn.transform.rotation * Quaternion.Euler(0, 0, Random.Range(aberration * -1, aberration));
                }
                GameObject obj = Instantiate(shot, spawn.transform.position, angle);
                ShootMover effect = obj.GetComponent<ShootMover>();
                effect.speed = shotSpeed;
                // The shot prefab must carry a ShootMover.
                effect.isEnemy = true;
            }
        }


    }

    public override void Move()
    {
        myTime += Time.deltaTime;

        // Vertical velocity is the curve value at the elapsed time times speed.y, so a curve value
        // of 0.5 with speed.y 4 gives 2.
        rb2d.velocity = new Vector2(speed.x, pattern.Evaluate(myTime * 1) * speed.y);

    }
}
