/*
 * Throws spikes at the locked tower in bursts driven by animation events. DoTheAttacking resets
 * the counters and picks a shake limit and a burst length, each 3 or 4 because the integer
 * Random.Range excludes 5. Event 200 counts shakes until the limit is passed, then switches to
 * animation state 8. Event 100 throws a spike, and event 3 counts attacks and starts reloading
 * once the burst length is reached.
 */
using UnityEngine;

public class CreepAI2DShootingSpikes : CreepAI2DShooting 
{
	public GameObject bullet;
	public Transform spikeAttackPoint;

	private int currentShakeCount;
	private int maxShakeAmount;

	private int currentAttackCount;
	private int maxAttackCount;
	
	protected override void DoTheAttacking()
	{
		currentAttackDuration = 0f;
		LookAtLockedTarget();

		currentShakeCount = 0;
		maxShakeAmount = Random.Range(3, 5);

		currentAttackCount = 0;
		maxAttackCount = Random.Range(3, 5);

		currentAction = Creep2DCurrentAction.Attacking;
		anim.SetInteger("AnimState", (int)currentAction);
		anim.speed = otherAnimationSpeed;
	}

	protected override void InitAudioFrequent ()
	{
		attackCount = 0;
		frequentCount = AudioManager.current.frequent_Hornfurr;
	}
	
	protected override void CreateWeapoinOutput()
	{
		// A spike is thrown only while the target lives and creepRange still reports it in range.
		if(DoTowerAliveCheck() && creepRange.TowerInRange(lockedTarget.towerID))
		{
			var attackpoint = center.position + (Quaternion.Euler(0, 0, Random.Range(0, 360)) * Vector3.up * Random.Range((rangeAttackDistance / 3), rangeAttackDistance));
		
			// The spike starts at spikeAttackPoint, heads for a point inside the tower, and
			// carries rangeDamageAmount with areaOfEffect.
			var attackProjectileObj = (ObjectPoolManager.CreatePooled(bullet, spikeAttackPoint.position, Quaternion.identity) as GameObject).GetComponent<Creep05Spike>();
			attackProjectileObj.Init(lockedTarget.GetPointInsideTower(), rangeDamageAmount, areaOfEffect, creepID);

			AudioManager.current.AU_Hornfurr_range();
			// With frequentCount 4, the extra sound plays on throws 1, 5 and 9.
			if(attackCount % frequentCount == 0)
				AudioManager.current.AU_Hornfurr();
			attackCount++;
		}
	}

	
	public override void AnimationCompleted (int animID)
	{
		if(isAlive)
		{
			if(currentAction == Creep2DCurrentAction.Attacking)
			{
				if(animID == 100)
				{
					CreateWeapoinOutput();
				}
				else if(animID == 200)
				{
					currentShakeCount ++;
					// With a limit of 3, the fourth shake event switches to state 8.
					if(currentShakeCount > maxShakeAmount)
					{
						anim.SetInteger("AnimState", 8);
						anim.speed = moingAnimationSpeed;
					}
				}
				else if(animID == 3)
				{
					currentAttackCount ++;
					if(DoTowerAliveCheck() && lockedTarget.TowerNotMovingAndReady() && CheckDistanceToLockedTowerWithInAttackRange())
					{
						// Below the burst length, the attack animation simply continues.
						if(currentAttackCount == maxAttackCount)
						{
							LookAtLockedTarget();
							currentAction = Creep2DCurrentAction.Reloading;
							anim.SetInteger("AnimState", (int)currentAction);
							anim.speed = moingAnimationSpeed;
							reloadFinishTime = Time.time + rangeAttackReloadTime;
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

	#region Double base battle Stuff
	public override void BaseBattleDoubleDamage ()
	{
		// Only range damage is doubled here, for example 12 becomes 24; the base method then runs.
		rangeDamageAmount = rangeDamageAmount * 2;

		base.BaseBattleDoubleDamage ();
	}
	#endregion

	public override void OnDestroy ()
	{
		bullet = null;
		spikeAttackPoint = null;

		base.OnDestroy();
	}
}
