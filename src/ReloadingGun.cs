/*
 * A gun with a magazine. Each press fires from every spawn point and uses up one shot. Emptying
 * the magazine resets myTime, which starts a reload lasting coolDown. During the reload a slider
 * kept above the gun shows myTime against coolDown, and reload sounds repeat. A hidden cooldown of
 * 0.2 seconds also spaces out shots within a magazine. Pickup binds the slider for the slot
 * holding the gun, and unequipping releases it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ReloadingGun : GunScript
{       
    [Header("Shot info")]
    public Slider reloadSlider;

    public GameObject reloadSliderBar;

    public int numberOfShoots;
    /// <summary>
    /// Shots left in the current magazine. It refills to numberOfShoots as soon as it empties,
    /// while myTime enforces the reload wait.
    /// </summary>
    int resteDeTirs;

    public AudioClip reloadSound;

    public float barCorrection = 7;
    float hiddenMyTime;
    /// <summary>
    /// Minimum gap between shots inside a magazine, timed by hiddenMyTime.
    /// </summary>
    float hiddenCoolDown = 0.2f;

    Vector3 correctPosition;

    public override void Start()
    {
        base.Start();
        resteDeTirs = numberOfShoots;

    }

    public override void PickUpWeapon()
    {

        base.PickUpWeapon();
        Debug.Log(transform.parent.tag);
        // The parent's tag decides which slot's reload slider gets bound.
        if (transform.parent.tag == "Weapon1")
        {
            if (reloadSliderBar != null)
                reloadSliderBar = null;
            reloadSliderBar = GameObject.FindGameObjectWithTag("GUI - Reload1");
        }
            
            
        if (transform.parent.tag == "Weapon2")
        {
            if (reloadSliderBar != null)
                reloadSliderBar = null;
            reloadSliderBar = GameObject.FindGameObjectWithTag("GUI - Reload2");
        }
            

        // The slider range is 0 to coolDown, so myTime can be assigned to its value directly.
        reloadSlider = reloadSliderBar.GetComponentInChildren<Slider>();

        reloadSlider.minValue = 0;
        reloadSlider.maxValue = coolDown;
        reloadSlider.value = myTime;
        reloadSliderBar.SetActive(false);
        
    }

    public override void UnEquipWeapon()
    {
        // The reload coroutine is stopped before the slider references are cleared below, so it no
        // longer moves or updates that slider.
        StopCoroutine("Reload");
        base.UnEquipWeapon();
        reloadSliderBar.SetActive(true);
        Vector3 pos = new Vector3(-50, -50, 0);
        reloadSliderBar.transform.position = Camera.main.WorldToScreenPoint(pos);
        reloadSlider = null;
        reloadSliderBar = null;
    }

    public override void Update()
    {
        base.Update();
        if (hiddenMyTime <= hiddenCoolDown)
            hiddenMyTime += Time.deltaTime;
    }


    public override void UseWeapon(bool isPressed)
    {
        // myTime above coolDown means no reload is running.
        if (myTime > coolDown && resteDeTirs > 0)
        {
            if ( isPressed && !stats.isStunt && hiddenMyTime >= hiddenCoolDown)
            {
                resteDeTirs--;
                animator.SetTrigger(animationName);
                Effectmanager.instance.PlaySingle(weaponSound);
                EZCameraShake.CameraShaker.Instance.ShakeOnce(magnitude, roughness, 0f, fadeOutTime);
                
                StartCoroutine("Recoil");
                

                foreach (Transform spawn in spawnPoints)
                {
                    Shoot(spawn);
                    hiddenMyTime = 0;
                }


                // With numberOfShoots 3, three presses fire. The third empties the magazine,
                // refills the count and starts the reload and its sounds.
                if (resteDeTirs <= 0)
                    
                {
                    myTime = 0;
                    PlayEffects();
                    resteDeTirs = numberOfShoots;
                    StartCoroutine("ReloadSound");
                    StartCoroutine("Reload");
                }



                
            }
        }
    }

    public IEnumerator Reload()
    {
        reloadSliderBar.SetActive(true);

        // Loops once per frame until myTime, advanced outside this method, passes coolDown. Each
        // pass keeps the slider barCorrection units above the gun in screen space.
        while (myTime <= coolDown)
        {
            correctPosition = new Vector3(transform.position.x, transform.position.y + barCorrection, transform.position.z);
            reloadSliderBar.transform.position = Camera.main.WorldToScreenPoint(correctPosition);
            reloadSlider.value = myTime;
            yield return new WaitForEndOfFrame();
        }
        reloadSliderBar.SetActive(false);
    }

    public IEnumerator ReloadSound()
    {
        // Plays numberOfShoots + 1 times, half a second apart.
        for (int i = 0; i <= numberOfShoots; i++)
        {
            Effectmanager.instance.PlaySingle(reloadSound);
            yield return new WaitForSeconds(0.5f);
        }
        
    }
}
