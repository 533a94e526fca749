/*
 * Shooting creep whose weapon output picks a front or back muzzle by vertical facing, damages the
 * locked tower directly and launches a pooled CreepMortar aimed inside the tower. A sound plays
 * every frequentCount shots. Unlike its parent, it reloads after every completed attack animation.
 */
using UnityEngine;

public class CreepAI2DShooting2Points : CreepAI2DShooting
{
    public GameObject bullet;
    public Transform backAttackPoint;
    public Transform frontAttackPoint;

    protected override void InitAudioFrequent()
    {
        this.attackCount = 0;
        // The sound interval comes from AudioManager and must be non-zero, because it is used as a
        // modulo divisor.
        this.frequentCount = AudioManager.current.frequent_Vilesnout;
    }
    protected override void CreateWeapoinOutput()
    {
        // Fires only if the target is still alive and ready and is still tracked by the sight
        // collider.
        if (lockedTarget != null && lockedTarget.IsAlive() == true && lockedTarget.TowerNotMovingAndReady() == true && this.creepRange.TowerInRange(this.lockedTarget.towerID) == true)
        {
            Vector3 attackPointSelected = Vector3.zero;
            // Facing down (negative Y) uses the front point; facing up or level uses the back
            // point.
            if (this.currentMoveDirectionY < 0)
            {
                attackPointSelected = this.frontAttackPoint.position;
            }
            else
            {
                attackPointSelected = this.backAttackPoint.position;
            }
            lockedTarget.TakeDamage(creepID, rangeDamageAmount, GameManager2D.UsedWeapon.LongRange);

            CreepMortar mortar = ObjectPoolManager.CreatePooled(bullet, attackPointSelected, Quaternion.identity).GetComponent<CreepMortar>();
            mortar.Init(lockedTarget.GetPointInsideTower(), this.rangeDamageAmount, this.areaOfEffect, this.creepID);
            AudioManager.current.AU_Vilesnout_range();
            // With attackCount starting at 0 and frequentCount 4, the sound plays on shots 1, 5, 9
            // and so on.
            if (attackCount % frequentCount == 0)
                AudioManager.current.AU_Vilesnout();
            attackCount++;
        }
    }

    public override void AnimationCompleted(int animID)
    {
        if (isAlive == true && currentAction == Creep2DCurrentAction.Attacking)
        {
            if (animID == 4) // output time
            {
                CreateWeapoinOutput();
            }
            else if (animID == 2) // Complete
            {
                // Reloads after every completed animation, ignoring currentAttackDuration, and
                // plays the reload animation at the walk speed.
                if (this.DoTowerAliveCheck() == true && lockedTarget.TowerNotMovingAndReady() == true && this.CheckDistanceToLockedTowerWithInAttackRange() == true)
                {
                    LookAtLockedTarget();
                    currentAction = Creep2DCurrentAction.Reloading;
                    anim.SetInteger("AnimState", (int)currentAction);
                    anim.speed = moingAnimationSpeed;
                    reloadFinishTime = Time.time + rangeAttackReloadTime;
                }
                else
                {
                    GoBackToWalkFromReload();
                }
            }
        }
    }

    public override void BaseBattleDoubleDamage()
    {
        // Doubles this creep's ranged damage before the base call.
        this.rangeDamageAmount *= 2;
        base.BaseBattleDoubleDamage();
    }

    public override void OnDestroy()
    {
        this.bullet = null;
        this.backAttackPoint = null;
        this.frontAttackPoint = null;
        base.OnDestroy();
    }
}
