/*
 * A hold-to-charge weapon. While the use input is held after the cooldown, Update grows
 * sizeCharge.x from 1 toward sizeCharge.y and switches to a charged state at the cap. On release
 * it fires one shot scaled by the size reached. myTime is advanced in base.Update and gates all of
 * this; Shoot resets it to zero, so a new charge only starts once coolDown passes again.
 * isCharging and isCharged together decide which animator triggers and looping sounds play.
 */
using UnityEngine;

public class ChargingWeapon : WeaponScript
{
    public bool isCharged;
    public bool isCharging;
    public float chargeSpeed;

    public GameObject shot;

    public Color surcharge;

    public Vector2 sizeCharge;

    public AudioClip chargedOk;

    public AudioClip chargeSound;

    public override void Start()
    {
        base.Start();
        isCharging = false;
        isCharged = false;
    }

    public override void PickUpWeapon()
    {
        base.PickUpWeapon();
        // Resetting myTime on pickup makes the newly held weapon wait a full coolDown before it
        // can start charging.
        myTime = 0;
        weaponSprite.enabled = false;
    }

    /// <summary>
    /// Damage scales with the floored charge size, so damage 3 and size 2.7 gives a shot of 3 * 2 =
    /// 6 damage drawn 2.7 times larger. sizeCharge.x then returns to 1 for the next charge.
    /// </summary>
    public void Shoot(float size)
    {
        
        Effectmanager.instance.RandomizeSfx(weaponSound);
        EZCameraShake.CameraShaker.Instance.ShakeOnce(magnitude, roughness, 0f, fadeOutTime);
        GameObject shot = Instantiate(this.shot, this.transform.position, this.transform.rotation);
        shot.transform.localScale *= size;
        shot.GetComponent<GraineShotScript>().damage = damage * Mathf.FloorToInt(size);
        sizeCharge.x = 1;
        myTime = 0;
       
    }

    public override void Update()
    {
        base.Update();
        
        // décharge : myTime avance dans base.Update
        if (myTime > coolDown)
        {
            // The release check runs before the growth step, so a charge fires on the first frame
            // the input is let go, whether or not the cap was reached.
            if (!isUsingWeapon && (isCharging || isCharged))
            {
                Debug.Log("Charge Stopped --------------------------");
                Effectmanager.instance.efxSource.loop = false;
                isCharging = false;
                isCharged = false;
                animator.SetTrigger("isShooting");
                Shoot(sizeCharge.x);
            }
            if (isCharging)
            {
                //increase
                
                sizeCharge.x += Time.deltaTime * chargeSpeed;
                // Clamping makes the exact equality test below work, because once x hits y it
                // stays equal to y.
                sizeCharge.x = Mathf.Clamp(sizeCharge.x, 1, sizeCharge.y);
            }   

            // The isCharged guard plays the charged sound and trigger once per charge rather than
            // every frame.
            if (sizeCharge.x == sizeCharge.y && !isCharged)
           {
                Effectmanager.instance.efxSource.loop = false;
                Effectmanager.instance.LoopSound(chargedOk, 1f);
                isCharging = false;
                animator.SetTrigger("isCharged");
                
                isCharged = true;
           }

           // tant qu'il est charger il peut pas rechager
           if (isUsingWeapon && !isCharged)
           {
                // This runs every frame the input is held before full charge, so the trigger and
                // loop sound are sent again each frame.
                isCharging = true;
                animator.SetTrigger("isCharging");
                Effectmanager.instance.LoopSound(chargeSound, 1f);

           }
        }
        
        // debug weapon empty
        if (this.tag == "Weapon")
        {
            myTime = 0;
            weaponSprite.enabled = true;
        }
    }

}
