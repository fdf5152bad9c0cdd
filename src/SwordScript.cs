/*
 * A melee weapon whose collider is a trigger at rest and becomes solid during a swing, so
 * OnCollisionEnter2D damages enemies only then. The swing length is read from the root animator
 * and counted down by WhileAttacking, which restores the trigger and the layer at the end.
 */
using System.Collections;
using UnityEngine;
using EZCameraShake;

public class SwordScript : WeaponScript
{
    public float attackDuration;
    public bool isAttacking;
    public Animator rootAnimator = null;

    public override void InitializeWeaponDamage()
    {
        base.InitializeWeaponDamage();
        // Integer division applies here: stats.speed 60 adds 2 to the speed later passed as the
        // animator's speedMultiplier.
        weaponSpeed += stats.speed / 25;
        col2D = GetComponent<Collider2D>();
        col2D.isTrigger = true;

        rootAnimator = transform.root.GetComponent<Animator>();

    }

    public override void UseWeapon(bool isPressed)
    {
        base.UseWeapon(isPressed);

        // isAttacking blocks a new swing until WhileAttacking finishes, even after the cooldown
        // has run.
        if (myTime > coolDown && !isAttacking)
        {
            if (isPressed && !stats.isStunt)
            {
                isAttacking = true;
                col2D.isTrigger = false;
                animator.SetFloat("speedMultiplier", weaponSpeed);
                if(player.inputManager.actions[ActionsEnum.Shoot_Left_Weapon]){
                    animator.SetTrigger("swordBlow");
                }else{
                    animator.SetTrigger("swordBlowRight");
                }
                
                // The root animator takes the trigger at once, so the swing length is read from the
                // swing's own state.
                rootAnimator.Update(0f);
                attackDuration = rootAnimator.GetCurrentAnimatorStateInfo(0).length;
                Effectmanager.instance.RandomizeSfx(weaponSound);
                CameraShaker.Instance.ShakeOnce(magnitude, roughness, 0, fadeOutTime);
                myTime = 0.0f;
                StartCoroutine("WhileAttacking");
            }
        }
    }
    public IEnumerator WhileAttacking()
    {
        while (attackDuration > 0)
        {
            isAttacking = true;
            attackDuration -= Time.deltaTime;
            // The object is put on layer 12 on every frame of the swing and returned to 8
            // afterwards.
            gameObject.layer = 12;
            yield return new WaitForEndOfFrame();
        }
        isAttacking = false;
        gameObject.layer = 8;
        col2D.isTrigger = true;
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        EnemyTakeDamage(collision);
    }


    public void EnemyTakeDamage(Collision2D collision)
    {
        BaseEnemyScript t_enemy = collision.collider.GetComponent<BaseEnemyScript>();
        if (t_enemy == null)
        {
            Debug.Log("It's not an Enemy");
        }
        if (t_enemy != null)
        {
            // Each collision with a BaseEnemyScript applies damage and then sets the enemy's
            // canHit.
            t_enemy.TakeDamage(damage, false);
            t_enemy.canHit = true;
        }
    }
}
