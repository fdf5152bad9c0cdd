/*
 * Adds timed burst fire and optional movement modes to the base enemy. FixedUpdate advances
 * myTime; once it passes nextFire, Shoot fires from every spawn point on each physics step until
 * shootingTime runs out. It then resets both timers, so the cycle repeats. Helper methods can send
 * the enemy to random points on screen, spin it or steer it toward the player.
 */
using System.Collections.Generic;
using UnityEngine;

public class CatEnemyScript : BaseEnemyScript
{
    [Header("Gestion du tir ennemi")]
    [HideInInspector]
    public float myTime = 0;
    public SpawnSelector[] shotSpawns;
    [Space(10)]
    public List<GameObject> cloneShots = new List<GameObject>();
    public float fireRate;
    float shootDuration;
    public float nextFire;
    public float shootingTime;
    bool canShoot;

    [Header("Caractéristiques du tir")]
    public GameObject shot;
    public float shotSpeed;
    public AudioClip shotSound;
    [Header("Gestion des mouvements")]
    public Vector2 rotateSpeed;
    public bool isHommingPlayer;
    Transform target;
    public bool isRandomTarget;
    bool canMove = true;
    public bool isSpecialMonster;
    public bool isStoppingEvent;
    public bool hasReachPoint = false;
    public bool rotate;
    Vector3 randomPosition = new Vector3();

    [Header("CameraShaking")]
    public float Magnitude = 2f;
    public float Roughness = 10f;
    public float FadeOutTime = 5f;
    public override void Start()
    {
        base.Start();
        // Keeps the configured burst length, because Shoot counts shootingTime down and refills it
        // from this value.
        shootDuration = shootingTime;
    }
    public void ReachRandomPoint()
    {
        // Counts as arrived once this collider covers the target point; a new target is then
        // chosen at once.
        if (GetComponent<Collider2D>().OverlapPoint(randomPosition))
        {
            hasReachPoint = true;
            randomPosition = Vector2.zero;
            rb2d.velocity = Vector2.zero;
            GoToARandomPoint();
        }
    }

    public void GoToARandomPoint()
    {
        hasReachPoint = false;
        // A random viewport point 50 units in front of the camera becomes the world target; the
        // velocity points straight at it with magnitude speed.x.
        Vector3 randomPoint = new Vector3(Random.Range(0f, 1f), Random.Range(0f, 1f),50f);
        randomPosition = Camera.main.ViewportToWorldPoint(randomPoint);

        Vector3 randomDirection = randomPosition - transform.position;
        rb2d.velocity = Vector3.Normalize(randomDirection) * speed.x;
    }
    public void GestionDuTemps()
    {
        myTime += Time.deltaTime;

        if (myTime > nextFire)
        {
            canShoot = true;
        }
    }

    public void Movement()
    {
        if (canMove == false)
        {
            rb2d.velocity = Vector2.zero;
        }
        if (isRandomTarget)
        {
            ReachRandomPoint();
        }
        if (rotate)
        {
            // Kinematic bodies do not respond to angularVelocity, so they are turned through the
            // transform instead.
            if (rb2d.isKinematic)
            {
                transform.Rotate(Vector3.back * Time.deltaTime * rotateSpeed.x * rotateSpeed.y);
            }
            else
            {
                rb2d.angularVelocity = rotateSpeed.x;
            }
        }


    }
    public void FollowThePlayer()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        target = player.transform;
        Vector2 direction = (Vector2)target.position - rb2d.position;
        direction.Normalize();
        // The z of this cross product is signed by the side of transform.up the player lies on;
        // negating it turns the body toward the player.
        float turnAmount = Vector3.Cross(direction, transform.up).z;
        rb2d.angularVelocity = -turnAmount * rotateSpeed.x;
        rb2d.velocity = (Vector2)transform.up * speed;
    }
    public void Shoot()
    {
        if (canShoot)
        {
            // Example: nextFire 2, shootingTime 0.5 and a 0.02 s step give about 2 s of waiting,
            // then about 25 firing steps, one shot per spawn point on each step, the last
            // included.
            shootingTime -= Time.deltaTime;
            if (shootingTime <= 0.0f)
            {
                canShoot = false;
                myTime = 0;
                shootingTime = shootDuration;
            }
            foreach (SpawnSelector spawnShot in shotSpawns)
            {
                Effectmanager.instance.RandomizeSfx(shotSound);
                GameObject shotClone = Instantiate(shot, spawnShot.transform.position, spawnShot.transform.rotation);
                shotClone.name = "ShotClone";
                shotClone.tag = "Shot";
                cloneShots.Add(shotClone);
            }
        }
    }
    public void FixedUpdate()
    {

        GestionDuTemps();
        Shoot();
    }
    void OnDrawGizmos()
    {
        Gizmos.DrawSphere(randomPosition, 0.25f);
    }
}
