/*
 * Fires a barrage of punch projectiles. Each accepted press immobilizes the player and launches
 * rank volleys of one punch per spawn point, with a pause after every punch. The weapon sprite is
 * hidden while the weapon is equipped.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using EZCameraShake;
public class OraOraOraScript : GunScript
{
    [Header("Stats du Poings lancé")]
    public float waitBetweenOra = 0;
    [Header("Plus le temps est long, plus le poing va loin")]
    public float distanceOfOra = 0;

    public override void Start()
    {
        base.Start();
    }
    public override void UseWeapon(bool isPressed)
    {
        if (myTime > coolDown)
        {
            if (isPressed && !stats.isStunt)
            {
                animator.SetTrigger(animationName);
                Effectmanager.instance.Weapon1RandomizeSfx(weaponSound);
                CameraShaker.Instance.ShakeOnce(magnitude, roughness, 0, fadeOutTime);
                myTime = 0.0f;
                StartCoroutine(OraOraOra());
            }
        }
    }
    public override void PickUpWeapon()
    {
        base.PickUpWeapon();
        weaponSprite.enabled = false;
    }

    public override void UnEquipWeapon()
    {
        weaponSprite.enabled = true;
        base.UnEquipWeapon();
    }

    public IEnumerator OraOraOra()
    {
        // The immobilization matches the total wait in the loop: rank 3, waitBetweenOra 0.2 and
        // two spawn points give 1.2 s.
        float mytime = rank * waitBetweenOra * spawnPoints.Count;
        StartCoroutine(stats.ImmobilizeTime(mytime));
        for (int i = 0; i < rank; i++)
        {
            // A deep blue, given on the 0-255 scale.
            FloatingTextController.CreateFloatingBubble(new Color32(0, 8, 147, 255), "Ora!", this.transform);
            foreach (Transform spawn in spawnPoints)
            {
                // The integer Random.Range(-2, 2) yields -2 to 1, so position offsets are whole
                // units, and the rotation's raw z component is nudged by up to 0.1.
                var newShot = Instantiate(shot, new Vector3(spawn.transform.position.x + UnityEngine.Random.Range(-2, 2), spawn.transform.position.y + UnityEngine.Random.Range(-2, 2), spawn.transform.position.z + UnityEngine.Random.Range(-2, 2)), new Quaternion(spawn.transform.rotation.x, spawn.transform.rotation.y, spawn.transform.rotation.z + UnityEngine.Random.Range(-0.1f, 0.1f), spawn.transform.rotation.w));
                newShot.GetComponent<PunchScript>().damage = damage;
                newShot.GetComponent<PunchScript>().speed = weaponSpeed;
                // Each punch's myTime is set to distanceOfOra, the value the inspector header ties
                // to how far the punch goes.
                newShot.GetComponent<PunchScript>().myTime = distanceOfOra;
                yield return new WaitForSeconds(waitBetweenOra);
            }

        }
    }

}
