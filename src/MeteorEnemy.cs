/*
 * Meteor enemy that can start with a random velocity and spin. After the player strikes it, it
 * trades damage with the next enemy it hits. On death it splits into debris meteors.
 */
using UnityEngine;

public class MeteorEnemy : BaseEnemyScript
{
    [Space(10)][Header("Spécificités du Meteor")]
    public float rotateSpeed;
    public bool isDebris;
    public bool isRandomMovement;
    public bool wasHitByPlayer;

    public GameObject choc;

    [Space(10)][Header("A la destruction du monstre")]
    public GameObject[] meteorDebris;

    public override void Start()
    {
        base.Start();
    }

    public override void Move()
    {
        if (isRandomMovement)
        {
            // Each axis multiplies two random picks in symmetric ranges: speed.x -10 and
            // direction.x 1 give an x velocity anywhere from -10 to 10.
            rb2d.velocity = new Vector2(Random.Range(speed.x, -speed.x) * Random.Range(direction.x, -direction.x), Random.Range(speed.y, -speed.y) * Random.Range(direction.y, -direction.y));
        }
        else
        {
            rb2d.velocity = new Vector2(speed.x * direction.x, speed.y * direction.y);
        }
        Rotate();
    }

    public void Rotate()
    {
        // Replaces rotateSpeed with a value drawn between its negative and itself, so debris draw
        // within the bound AtDeath gave them.
        rotateSpeed = Random.Range(-rotateSpeed, rotateSpeed);
        rb2d.angularVelocity = rotateSpeed;
    }

    public override void OnCollisionEnter2D(Collision2D other)
    {
        // Spawns the impact effect on every collision, even during the immune window.
        Instantiate(choc, this.transform.position, this.transform.rotation);
        if (canHit)
        {
            if (other.gameObject.tag == "Player")
            {
                wasHitByPlayer = true;
                TakeDamage(other.gameObject.GetComponent<PlayerStatistic>().damage, false);
            }
            else if (other.gameObject.tag == "FriendShot")
            {
                TakeDamage(other.gameObject.GetComponent<AbstractShot>().damage, other.gameObject.GetComponent<AbstractShot>().isCritical);
            }
            // canHit is false during the flash after the player's hit, so this exchange happens
            // only once that flash has ended.
            if (other.gameObject.tag == "Enemy" && wasHitByPlayer == true)
            {
                TakeDamage(other.gameObject.GetComponent<BaseEnemyScript>().damages, false);
                other.gameObject.GetComponent<BaseEnemyScript>().TakeDamage(this.damages, false);
                wasHitByPlayer = false;
            }
        }


    }

    public override void AtDeath()
    {
        if (meteorDebris.Length != 0)
        {
            foreach (GameObject debris in meteorDebris)
            {
                // Debris run Start on a later frame, after these fields have been set on them.
                GameObject debrisClone = Instantiate(debris, FloatingTextController.RandomizePosition(this.transform.position), this.transform.rotation);
                debrisClone.GetComponent<MeteorEnemy>().GetComponent<Rigidbody2D>().velocity = this.gameObject.GetComponent<Rigidbody2D>().velocity;
                debrisClone.GetComponent<MeteorEnemy>().rotateSpeed = Random.Range(-this.gameObject.GetComponent<Rigidbody2D>().angularVelocity, this.gameObject.GetComponent<Rigidbody2D>().angularVelocity);
                debrisClone.GetComponent<MeteorEnemy>().isDebris = true;
                // Keeps each piece of debris from colliding with the dying meteor before it is
                // removed.
                Physics2D.IgnoreCollision(this.GetComponent<Collider2D>(), debrisClone.GetComponent<Collider2D>());
            }
        }

        base.AtDeath();
    }
}
