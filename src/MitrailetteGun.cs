using EZCameraShake;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fires a burst from a coroutine each time the cooldown has elapsed and the fire input is pressed.
/// </summary>
public class MitrailetteGun : GunScript
{
    //Nombre de tirs que l'on souhaite faire en une seule fois
    public int numberOfShoots;
    public float timeBetweenBullets = 0.02f;

    public override void UseWeapon(bool isPressed)
    {
        if (myTime > coolDown)
        {
            if (isPressed && !stats.isStunt)
            {
                animator.SetTrigger(animationName);
                Effectmanager.instance.PlaySingle(weaponSound);
                CameraShaker.Instance.ShakeOnce(magnitude, roughness, 0f, fadeOutTime);
                // Shots are spaced by timeBetweenBullets. The loop fires whole rounds over all
                // spawn points while the count is below numberOfShoots. For example,
                // numberOfShoots 3 with one spawn point fires 3 shots.
                StartCoroutine("Mitraillette");
                PlayEffects();
                // The cooldown restarts when the burst starts, not when it ends.
                myTime = 0;
            }
        }
    }

    /// <summary>
    /// Fonction pour tirer une rafale en fonction du nombre de tir indiquée
    /// </summary>
    /// <returns></returns>
    public IEnumerator Mitraillette()
    {
        //On défini le curseur de tir
        int cursor = 0;

        //Tant que le curseur est inférieur au n nombre de balles à tirer
        while (cursor < numberOfShoots)
        {
            //Pour chaque point d'apparition de balles
            foreach (Transform spawnPoint in spawnPoints)
            {

                //On crée une instance de la balle au point de tir
                Shoot(spawnPoint);

                //On incrémente le curseur
                cursor++;

                //On applique le recul sur l'arme
                StartCoroutine(Recoil());
                //Puis on attend une durée indiquée avant de continuer
                yield return new WaitForSeconds(timeBetweenBullets);
            }
        }
    }
}
