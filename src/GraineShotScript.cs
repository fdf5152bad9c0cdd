/*
 * A projectile that flies straight along its right axis and shows a random sprite from sprites. On
 * hitting an enemy it spawns an explosion and plays a sound, then shrinks away over one second
 * before being destroyed. Shots tagged FriendShot pass through the player. DestroyShot clears
 * canHit first, so collisions during the shrink are ignored. LegendaryEffect passes speed and half
 * the damage to an InstantiatorSubShot on the same object, if one is present.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GraineShotScript : AbstractShot
{

    public GameObject explosion;
    public AudioClip soundExplosion;
    public Sprite[] sprites;
    ParticleSystem effects;
    
    public override void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = transform.right * speed;
        if (sprites.Length > 0)
            this.GetComponent<SpriteRenderer>().sprite = sprites[Random.Range(0, sprites.Length)];
        sprite = GetComponent<SpriteRenderer>();
    }

    public override void OnCollisionEnter2D(Collision2D other)
    {
        if (canHit)
        {
            if (other.gameObject.tag == "Player" && this.tag == "FriendShot")
                return;
            else if (other.gameObject.tag == "Enemy")
            {
                BaseEnemyScript baseEnemy = other.gameObject.GetComponent<BaseEnemyScript>();
                // An enemy at exactly zero hp is marked not hittable, and any other hp value
                // re-enables hits on it.
                if (other.gameObject.GetComponent<BaseEnemyScript>().currentHp == 0)
                    baseEnemy.canHit = false;
                else
                    baseEnemy.canHit = true;
                DestroyShot();
            }
        }
        
    }

    public override void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && this.tag == "FriendShot"){
            return;
        }
        if (collision.tag == "Enemy" && canHit){
            DestroyShot();
        }
    }

    

    public override void DestroyShot()
    {
        canHit = false;
        GameObject exp = Instantiate(explosion, this.transform.position, this.transform.rotation);
        // The spawned explosion is kept only as long as the configured duration of the prefab's
        // child particle system.
        Destroy(exp, explosion.GetComponentInChildren<ParticleSystem>().main.duration);
        Effectmanager.instance.RandomizeSfx(soundExplosion);
        StartCoroutine("Rapetisse");
        // One second matches the Rapetisse timer, so the object is removed about when its scale
        // reaches zero.
        Destroy(this.gameObject, 1);
        
    }
    public IEnumerator Rapetisse()
    {
        float timer = 1f;
        Vector3 scale = transform.localScale;
        while (timer >= 0)
        {
            // The timer drops by elapsed time, so the scale falls linearly from full to zero in
            // about one second. Max stops the last step from producing a negative scale.
            timer -=  1f * Time.deltaTime;
            transform.localScale = scale * Mathf.Max(timer, 0);
            yield return new WaitForSeconds(Time.deltaTime);
        }
    }
    

    public override void LegendaryEffect()
    {
        InstantiatorSubShot instantiatorSubShot = this.GetComponent<InstantiatorSubShot>();
        if (instantiatorSubShot != null)
        {
            instantiatorSubShot.velocity = speed;
            // This is integer division, so damage 5 gives sub-shots 2.
            instantiatorSubShot.damage = damage / 2;
            instantiatorSubShot.SpreadChildrends();
        }
        
    }
}
