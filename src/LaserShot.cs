/*
 * A laser tip that damages enemies on contact without being used up. Each enemy hit starts
 * Cooldown, which blocks further hits for coolDown seconds. The trigger, destroy and legendary
 * hooks are empty, so the shot never removes itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LaserShot : AbstractShot
{

    public float coolDown = 1f;
    public override void Start()
    {
      
    }

    public override void OnCollisionEnter2D(Collision2D other)
    {
        if (canHit)
        {
            if (other.gameObject.tag == "Enemy")
            {
                BaseEnemyScript baseEnemy = other.gameObject.GetComponent<BaseEnemyScript>();
                if (other.gameObject.GetComponent<BaseEnemyScript>().currentHp == 0)
                    baseEnemy.canHit = false;
                else
                    baseEnemy.canHit = true;
                DestroyShot();
                // Cooldown clears canHit at once, so only the first enemy touched in each window
                // is counted.
                StartCoroutine("Cooldown");
            }
        }
    }

    public IEnumerator Cooldown()
    {
        canHit = false;
        float timer = coolDown;
        // With coolDown 1 the loop runs for about one second of frames, then hits are allowed
        // again.
        while (timer >= 0)
        {
            timer -=  1f * Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
        }
        canHit = true;
    }

    public override void OnTriggerEnter2D(Collider2D collision)
    {
    }

    public override void DestroyShot()
    {
    }

    public override void LegendaryEffect()
    {
    }
}
