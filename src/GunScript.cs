/*
 * Fires one projectile per child SpawnSelector point once the inherited cooldown has run. It aims
 * the weapon every physics step at the mouse or along the stick, and pushes the player back
 * through the Recoil coroutine. myTime is advanced by the base Update and zeroed here after each
 * shot.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class GunScript : WeaponScript
{
    [Header("Shot info")]
    public GameObject shot;
    public List<Transform> spawnPoints = new List<Transform>();

    //recul
    public int recoil = 15;

    public bool canAim = true;

    public override void Start()
    {
        base.Start();

        // Spawn points are gathered once here, and Recoil reads the first, so at least one is
        // needed.
        SpawnSelector[] spawns = GetComponentsInChildren<SpawnSelector>();

        foreach (SpawnSelector spawn in spawns)
        {
            spawnPoints.Add(spawn.GetTransform());
        }
    }

    public override void UseWeapon(bool isPressed)
    {
        // base.UseWeapon is not called, so this method does not update isUsingWeapon.
        if (myTime > coolDown)
        {
            if (isPressed && !stats.isStunt)
            {
                animator.SetTrigger(animationName);
                Effectmanager.instance.PlaySingle(weaponSound);
                EZCameraShake.CameraShaker.Instance.ShakeOnce(magnitude, roughness, 0, fadeOutTime);
                StartCoroutine(Recoil());
                foreach (Transform spawn in spawnPoints)
                {
                    Shoot(spawn);
                }
                PlayEffects();
                myTime = 0.0f;
            }
        }
    }

    public virtual void Shoot(Transform spawn)
    {
        var newShot = Instantiate(shot, spawn.position, spawn.rotation);
        newShot.GetComponent<AbstractShot>().damage = this.damage;
        // Speed varies per shot: weaponSpeed 10 gives a value between 8 and 12.
        newShot.GetComponent<AbstractShot>().speed = UnityEngine.Random.Range(weaponSpeed - 2, weaponSpeed + 2);
    }
    private void FixedUpdate()
    {

        if (isEquiped && canAim)
        {
            if(player.inputManager.useMouseKeyBoard){
                AimFollowMouse();
            }else{
                AimFollowJoystick();
            }
        }
    }

    public virtual void AimFollowMouse()
    {

        Vector3 position = new Vector3(player.inputManager.mousePosition.x, player.inputManager.mousePosition.y, this.transform.root.position.z);
        // The mouse's screen position becomes a world point, and its offset from the player gives
        // the angle; an offset of (0,1) is 90 degrees.
        Vector3 dif = Camera.main.ScreenToWorldPoint(position) - FindObjectOfType<PlayerController>().playerPosition;
        float rotZ = Mathf.Atan2(dif.y, dif.x) * Mathf.Rad2Deg;
        this.transform.eulerAngles = new Vector3(0, 0, rotZ);

    }
    public virtual void AimFollowJoystick(){
        var rotate = GetComponent<PixelRotate>();
        // A stick reading of (-1,0) gives 180 degrees, and PixelRotate, when present, gets the
        // same angle.
        float rotZ = Mathf.Atan2(player.inputManager.stickOrientation.y, player.inputManager.stickOrientation.x) * Mathf.Rad2Deg;
        this.transform.eulerAngles = new Vector3(0, 0, rotZ);
        if (GetComponent<PixelRotate>() != null)
        {
            rotate.SetRotate(rotZ);
        }
    }
    public IEnumerator Recoil()
    {
        // delta points from the weapon to its first spawn point, so velocity is set the opposite
        // way.
        Vector3 delta = spawnPoints[0].transform.position - transform.position;
        float recoilTime = 0.0f;
        int t_recoil = recoil;
        while (recoilTime < 0.3)
        {

            recoilTime += Time.deltaTime;
            transform.root.GetComponent<Rigidbody2D>().velocity = new Vector2(delta.x * -t_recoil, delta.y * -t_recoil);
            // The push falls by one per frame, so recoil 15 reaches 0 after 15 frames. The push
            // lasts 0.3 s in all before the player is stopped.
            t_recoil--;
            if (t_recoil <= 0)
            {
                t_recoil = 0;
            }
            yield return new WaitForEndOfFrame();
        }
        transform.root.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        recoilTime = 0.0f;
        yield return new WaitForSeconds(coolDown);
    }

}
