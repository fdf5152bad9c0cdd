/*
 * Turns a gun into a held beam made of start, middle and end pieces instantiated from the Laser
 * component on the shot prefab. While the button is held, each UseWeapon call runs StartLaser for
 * every spawn point. StartLaser reuses existing pieces, raycasts along the weapon's right, damages
 * any enemy hit and stretches the middle piece to the hit distance. Releasing the button or being
 * stunned starts EndLaser, which shrinks and destroys the pieces and only then clears
 * isCoolingdown so firing can resume. The piece fields are shared by all spawn points.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LaserGun : GunScript
{
    public Laser laser = null;
    public bool isCoolingdown = false;
    public Sprite secondarySprite;
    private GameObject start;
    private GameObject middle;
    private GameObject end;
    private Sprite sprite;
    public float soundSpeed = 1;

    public override void PickUpWeapon()
    {
        animator = transform.root.GetComponent<Animator>();
        base.PickUpWeapon();
        // The shot prefab carries the piece prefabs, the maximum length and the scale correction.
        laser = shot.GetComponent<Laser>();
    }
    public override void Start()
    {
        base.Start();
        // The idle sprite, restored when the beam is released.
        sprite = GetComponent<SpriteRenderer>().sprite;
    }

    public override void UseWeapon(bool isPressed)
    {
        // Firing is gated only by isCoolingdown and stun, not by myTime, and a Recoil coroutine
        // starts on each call while the button is held.
        if (isPressed && !isCoolingdown && !stats.isStunt)
        {
            GetComponent<SpriteRenderer>().sprite = secondarySprite;
            StartCoroutine(Recoil());
            animator.enabled = false;
            foreach (Transform spawn in spawnPoints)
            {
                StartLaser(spawn);
            }

        }
        // Releasing the button while a beam exists, or being stunned, shrinks the beam once and blocks
        // new firing until EndLaser finishes.
        if (!isCoolingdown && (!isPressed && start != null || stats.isStunt))
        {
            // && binds tighter than ||, so the condition reads !isCoolingdown && ((!isPressed &&
            // start != null) || isStunt).
            animator.enabled = true;
            GetComponent<SpriteRenderer>().sprite = sprite;
            Destroy(end);
            isCoolingdown = true;
            StartCoroutine("EndLaser");
        }
    }
    public IEnumerator EndLaser()
    {
        float timer = coolDown;
        Effectmanager.instance.EndLoopSound();
        while (timer >= 0)
        {
            timer -= 1f * Time.deltaTime;
            if (start != null)
            {
                float startsize;
                // Each step multiplies the current height by the remaining time, so the shrink
                // compounds; with coolDown 0.5 the height roughly halves on the first step.
                startsize = start.transform.localScale.y * timer;
                start.transform.localScale = new Vector3(start.transform.localScale.x, startsize, start.transform.localScale.x);
            }
            if (middle != null)
            {
                float middlesize;
                middlesize = middle.transform.localScale.y * timer;
                middle.transform.localScale = new Vector3(middle.transform.localScale.x, middlesize, middle.transform.localScale.x);
            }
            yield return new WaitForSeconds(Time.deltaTime);
        }
        if (timer < 0)
        {
            Destroy(start);
            Destroy(middle);
            isCoolingdown = false;
        }
    }

    public void StartLaser(Transform spawnPoint)
    {
        // Pieces are made only when missing, so repeated calls while held reuse them and the loop
        // sound starts once.
        if (start == null)
        {
            Effectmanager.instance.LoopSound(weaponSound, soundSpeed);
            start = Instantiate(laser.laserStart);
            start.transform.parent = spawnPoint.parent;
            start.transform.rotation = spawnPoint.parent.rotation;
            start.transform.localPosition = new Vector2(spawnPoint.localPosition.x, spawnPoint.localPosition.y);
            start.GetComponent<SpriteRenderer>().sortingLayerName = GetComponentInChildren<SpriteRenderer>().sortingLayerName;
        }
        if (middle == null)
        {
            middle = Instantiate(laser.laserMiddle);
            middle.transform.parent = spawnPoint.parent;
            middle.transform.rotation = spawnPoint.parent.rotation;
            middle.transform.localPosition = Vector2.zero;
            middle.GetComponent<SpriteRenderer>().sortingLayerName = GetComponentInChildren<SpriteRenderer>().sortingLayerName;
        }
        var maxDistance = laser.maxLaserSize;
        Vector2 orientation = transform.right;
        RaycastHit2D hit = Physics2D.Raycast(spawnPoint.position, orientation, maxDistance);
        // A hit shortens the beam to the hit distance and damages the enemy once per call. When
        // nothing is hit, the end piece is removed.
        if (hit.collider != null)
        {
            var curDistance = Vector2.Distance(hit.point, spawnPoint.position);
            maxDistance = curDistance;
            if (hit.collider.GetComponent<BaseEnemyScript>() != null)
            {
                hit.collider.GetComponent<BaseEnemyScript>().TakeDamage(damage, false);

            }
            if (end == null)
            {
                end = Instantiate(laser.laserEnd);
                end.transform.parent = spawnPoint.parent;
                end.transform.rotation = spawnPoint.parent.rotation;
                end.transform.localPosition = Vector2.zero;
            }
        }
        else
        {
            if (end != null)
            {
                Destroy(end);
            }
        }

        var startSizeX = start.GetComponent<SpriteRenderer>().bounds.size.x;

        // The middle piece is stretched along x by the distance times scaleCorrection.x and
        // shifted by half the start piece's width. With a maximum of 10 and a hit at 4, its x
        // scale is 4 times the correction and the end piece sits at local x 4.
        middle.transform.localScale = new Vector3(maxDistance * laser.scaleCorrection.x, middle.transform.localScale.y, middle.transform.localScale.z);
        middle.transform.localPosition = new Vector2(startSizeX / 2, 0);
        if (end != null)
        {
            end.transform.localPosition = new Vector3(maxDistance, 0f, 0f);
        }
    }
}
