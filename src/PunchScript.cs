/*
 * A punch projectile that travels out for myTime seconds and then reverses, shrinking on the way
 * back. It is destroyed on its second reversal.
 */
using UnityEngine;

public class PunchScript : GraineShotScript
{
    [Header("Le temps que le poing a avant de revenir vers le personnage")]
    public float myTime;
    
    /// <summary>
    /// Counts velocity reversals; the second one destroys the punch.
    /// </summary>
    int i;

    float timer;

    public override void Start()
    {
        base.Start();
    }

    public override void OnCollisionEnter2D(Collision2D other)
    {
        if (canHit) {
            if (other.gameObject.tag == "Player" && this.tag == "FriendShot")
                return;
            else if (other.gameObject.tag == "Enemy")
            {            
                // Unlike the base shot's zero-hp check, this always makes the enemy hittable.
                // Meteors are also flagged as hit by the player.
                other.gameObject.GetComponent<BaseEnemyScript>().canHit = true;
                if (other.gameObject.GetComponent<MeteorEnemy>() != null)
                    other.gameObject.GetComponent<MeteorEnemy>().wasHitByPlayer = true;
                
                canHit = false;
                DestroyShot();
            }
        }
        
        
    }

    public virtual void Update()
    {
        timer +=  Time.deltaTime * 1;
        if (timer >= myTime)
        {
            // Flipping the velocity sends the punch back along its path. With myTime 0.5 it
            // reverses at 0.5 s, and at 1.0 s i becomes 2 and it is destroyed.
            rb.velocity = rb.velocity*-1;
            timer = 0;
            StartCoroutine("Rapetisse");
            
            i++;
            if (i>1)
            {
                Destroy(this.gameObject);
            }
        }
    }
    
    
}
