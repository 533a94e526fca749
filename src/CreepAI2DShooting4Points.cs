/*
 * Fires a projectile from one of four points: the front pair when currentMoveDirectionY is
 * negative, the back pair otherwise. Within the chosen pair it alternates on each shot.
 * DoTheAttacking starts the attack animation and fires the first shot. After that, each completed
 * attack animation (id 2) either fires again or, once currentAttackDuration reaches
 * rangeAttackDuration, switches to reloading.
 */
using UnityEngine;

public class CreepAI2DShooting4Points : CreepAI2DShooting 
{
	public GameObject bullet;
	public Transform backAttackPoint1;
	public Transform backAttackPoint2;
	public Transform frontAttackPoint1;
	public Transform frontAttackPoint2;

	/// <summary>
	/// Shared by both pairs. A value of 1 picks point 1 and flips to -1, and -1 picks point 2 and
	/// flips back to 1, so shots go 1, 2, 1, 2 even if the facing changes between them.
	/// </summary>
	private int currentAttackPoint = 1;
	
	protected override void CreateWeapoinOutput()
	{
		var attackpoint = Vector3.zero;
		if(currentMoveDirectionY < 0)
		{
			if(currentAttackPoint == 1)
			{
				currentAttackPoint = -1;
				attackpoint = frontAttackPoint1.position;
			}
			else
			{
				currentAttackPoint = 1;
				attackpoint = frontAttackPoint2.position;
			}
		}
		else
		{
			if(currentAttackPoint == 1)
			{
				currentAttackPoint = -1;
				attackpoint = backAttackPoint1.position;
			}
			else
			{
				currentAttackPoint = 1;
				attackpoint = backAttackPoint2.position;
			}
		}

		// The pooled prefab must carry a BulletToPoint component, which is given lockedTarget and
		// rangeDamageAmount.
		var attackProjectileObj = (ObjectPoolManager.CreatePooled(bullet, attackpoint, Quaternion.identity) as GameObject).GetComponent<BulletToPoint>();
		attackProjectileObj.Init(creepID, lockedTarget, rangeDamageAmount);
	}

	public override void AnimationCompleted (int animID)
	{
		if(isAlive)
		{
			if(currentAction == Creep2DCurrentAction.Attacking)
			{
				if(animID == 2)
				{
					// Firing continues only while the target is alive, ready and in range;
					// otherwise the creep leaves the attack and returns to walking.
					if(DoTowerAliveCheck() && lockedTarget.TowerNotMovingAndReady() && CheckDistanceToLockedTowerWithInAttackRange())
					{
						if(currentAttackDuration >= rangeAttackDuration)
						{
							LookAtLockedTarget();
							currentAction = Creep2DCurrentAction.Reloading;
							anim.SetInteger("AnimState", (int)currentAction);
							anim.speed = moingAnimationSpeed;
							reloadFinishTime = Time.time + rangeAttackReloadTime;
						}
						else
						{
							LookAtLockedTarget();
							CreateWeapoinOutput();
						}

					}
					else
					{
						GoBackToWalkFromReload();
					}
				}
			}
		}
	}
	
	protected override void DoTheAttacking()
	{
		currentAttackDuration = 0f;
		LookAtLockedTarget();
		currentAction = Creep2DCurrentAction.Attacking;
		anim.SetInteger("AnimState", (int)currentAction);
		anim.speed = moingAnimationSpeed;
		CreateWeapoinOutput();
	}

	public override void OnDestroy ()
	{
		bullet = null;
		backAttackPoint1 = null;
		backAttackPoint2 = null;
		frontAttackPoint1 = null;
		frontAttackPoint2 = null;

		base.OnDestroy ();
	}
}
