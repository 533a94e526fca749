/*
 * A creep that follows a path until a living Fixed tower enters its sight. It may then lock on,
 * stop, turn opaque and hittable, and show crosshairs on itself and on the tower. After 15 seconds
 * it dies. If the tower still lives at that point, the death step in FixedUpdate explodes, damages
 * the tower with rangeDamageAmount and calls CommitSabotage instead of the normal death sequence.
 * Separately, ground units that challenge or attack it are tracked in lists, and it melee-attacks
 * one of them on a timer. Melee hits and the melee reload are driven by animation events 100 and
 * 3.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreepAI2DShootingSabotage : CreepAI2DMoving 
{
	#region Private Moving Variable

	private const float lookForTowerIntervalMin = 0.5f;
	private const float lookForTowerIntervalMax = 1f;
	/// <summary>
	/// Alpha used while visibleState is false.
	/// </summary>
	private const float cloakedTransparency = 0.3f;
	#endregion

	#region Public Public Variable
	public CreepSight creepRangeAttackSight;
	#endregion
	
	#region Private Attack Variables
	private float lookForTowerToAttackTime;
	private List<string> unitsThatAreMeleeAttackingMe;
	private Tower2D lockedTargetMelee = null;
	private Tower2D lockedTargetRange = null;
	
	private float nextMeleeAttackAvailableTime1 = 0f;
	/// <summary>
	/// Only true while sabotaging; TakeDamage ignores every hit while this is false.
	/// </summary>
	private bool visibleState = true;

	/// <summary>
	/// 0 means no sabotage, 1 means a countdown is running, and 2 means the countdown ended with
	/// the tower alive, so the death step explodes.
	/// </summary>
	private int sabotageState = 0;
	private float sabotageEndTime;
	/// <summary>
	/// Interval in seconds between crosshair slow-downs, set to 0.75 when sabotage starts.
	/// </summary>
	private float sabotageEndTimeOneTenth;
	private float sabotageEndTimeOneTenthCounter;
	#endregion

	#region Public Melee Variable
	public GameObject meleeHitReaction;
	public Transform meleePoint_Front;
	public Transform meleePoint_Back;
	#endregion

	#region Public sabotage Variable
	public BoxCollider2D creepCol;
	public GameObject crossHairPrefab;
    #endregion

	#region Private sabotage variable
	private Creep14CrossHair crossHairOnCreepObj;
	private Creep14CrossHair crossHairOnTowerObj;
	private float beforeFreezCrossHairAnimSpeed;
	#endregion

	#region Public Explosion
	public GameObject sabotageCreepDeathExplosion;
	public GameObject sabotageTowerExplosion;

	private int attackCount = 0;
	/// <summary>
	/// Every frequentCount-th melee attack, starting with the first, also plays the extra sound.
	/// </summary>
	private int frequentCount = 4;
	#endregion

	public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId) 
	{
		base.DoInitWithPosition(targetPosition, exitPoint, idForCreep, creepMakerId);

		InitPathFinding();
		// Sizes the sight collider to rangeAttackDistance, so the towers it reports are the ones
		// within range.
		SetCreepAttackRadius();

		sabotageState = 0;
		SeekerStartPath(trans.position, movingFinalDestination);
	}

	/// <summary>
	/// True enables the collider and sets full opacity; false disables the collider and sets alpha
	/// to cloakedTransparency.
	/// </summary>
	private void ToggleCloak(bool state)
	{
		creepCol.enabled = state;
		visibleState = state;
		if(state)
			creepSprite.color = new Color(1, 1, 1, 1);
		else
			creepSprite.color = new Color(1, 1, 1, cloakedTransparency);
	}

	protected override void InitInvincibility ()
	{
		invincible = true;
	}

	protected override void ToggleSpriteInvincibility ()
	{
		return;
	}

	public override void StopInvincibility ()
	{
		invincible = false;
	}

	// Use this for initialization
	protected override void Start () 
	{
		currentAction = Creep2DCurrentAction.Moving;
		anim.SetInteger("AnimState", (int)currentAction);
		anim.speed = moingAnimationSpeed;

		gameObject.name = "Creep_14_" + creepID;

		// The lists are created before base.Start and before any challenge can arrive, because
		// MeleeChallengeReceived and the attacker bookkeeping add to them.
		meleeChallangesReceived = new List<string>();
		unitsThatAreMeleeAttackingMe = new List<string>();

		base.Start();
		// The creep starts translucent, without a collider and immune to damage.
		ToggleCloak(false);

		creepRangeAttackSight.ClearAll();

		if(removeInvincibility)
			StopInvincibility();
		attackCount = 0;

		frequentCount = AudioManager.current.frequent_Darkstrike;
    }

	protected override void FixedUpdate ()
	{
		if(isAlive)
		{
			HandleInvincibility();

			if(currentAction == Creep2DCurrentAction.Moving)
			{
				// Movement waits until the pathfinder has delivered a path.
				if(path == null)
					return;
				
				if(currentWaypoint >= path.vectorPath.Count)
                    return;

				var dir = (nextMovePoint - transform.position).normalized;
				Flip (dir);
				SelectWalkAnimation(dir);
				
				// Steps toward the current waypoint at movingSpeed per second; once within
				// distanceToChangeToNextPathPoint, it advances to the next waypoint.
				trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				
				if(Vector3.Distance(transform.position, nextMovePoint) <= distanceToChangeToNextPathPoint)
				{
					currentWaypoint++;
					if(currentWaypoint >= path.vectorPath.Count)
						return;
					else
						nextMovePoint = path.vectorPath[currentWaypoint];
				}
				
				LookForTowerToAttack();
			}
			else
			{
				if(currentAction == Creep2DCurrentAction.Idle)
				{
					if(!isFrozen)
					{
						// The sabotage countdown only advances while Idle and unfrozen; a true
						// result means the creep just died, so it skips the search.
						if(!CheckSabotageStatus(Time.fixedDeltaTime))
						{
							LookForTowerToAttack();
						}
					}
				}
			}
		}
		else
		{
			if(currentAction == Creep2DCurrentAction.Dead)
			{
				// Moving to DeadStateProcessed makes this block run once per death.
				currentAction = Creep2DCurrentAction.DeadStateProcessed;

				// State 2 is reached only from CheckSabotageStatus when the locked tower was alive
				// at the deadline. The explosion replaces the normal cleanup and death sequence.
				if(sabotageState == 2)
				{
					var deathExplodeObj = (ObjectPoolManager.CreatePooled(sabotageCreepDeathExplosion , center.position, Quaternion.identity) as GameObject);
					if(lockedTargetRange != null && lockedTargetRange.IsAlive())
					{
						var position = lockedTargetRange.GetCenter();
						lockedTargetRange.TakeDamage(creepID, rangeDamageAmount, GameManager2D.UsedWeapon.ShortRange);
						
						var deathExplodeTowerObj = (ObjectPoolManager.CreatePooled(sabotageTowerExplosion , position, Quaternion.identity) as GameObject);

						GameManager2D.current.ShakeTheCamera();
					}
					AudioManager.current.AU_Darkstrike_explode();
					CommitSabotage();
	                return;
				}
				else
				{
					// This path also handles a kill during the countdown, since TakeDamage leaves
					// sabotageState at 1.
					CleanUpMeleeChallengeReceivedWhenDying();
					CleanupBeforeDeath();
	                StartDeathSequence();
				}
				
			}
			else
			{
				// Catches any other way isAlive became false so that the next step processes the
				// death.
				if(currentAction != Creep2DCurrentAction.Dead && currentAction != Creep2DCurrentAction.DeadStateProcessed)
					currentAction = Creep2DCurrentAction.Dead;
			}
		}
	}

	private void SetCreepAttackRadius()
	{
		creepRangeAttackSight = (gameObject.GetComponentInChildren<CreepSight>() as CreepSight);
		(creepRangeAttackSight.gameObject.GetComponent<CircleCollider2D>() as CircleCollider2D).radius = rangeAttackDistance;
	}

	/// <summary>
	/// Reports this creep's weight on the tower to GameManager2D without storing the tower; each
	/// call should be matched by ResetLockedTarget on the same tower.
	/// </summary>
	protected override void SetLockedTarget (Tower2D newTower)
	{
		if(newTower != null)
		{
			GameManager2D.current.CreepLockedOnToTower(newTower.towerID, weight);
		}
	}

	protected void ResetLockedTarget(Tower2D lockedTw)
	{
		if(lockedTw != null)
		{
			GameManager2D.current.CreepLockedOffTower(lockedTw.towerID, weight);
		}
	}

	#region Death stuff
	/// <summary>
	/// Releases both targets' weight and removes the crosshairs before the base cleanup.
	/// </summary>
	public override void CleanupBeforeDeath()
	{
		if(lockedTargetMelee != null)
		{
			ResetLockedTarget(lockedTargetMelee);
			lockedTargetMelee = null;
		}

		if(lockedTargetRange != null)
		{
			ResetLockedTarget(lockedTargetRange);
			lockedTargetRange = null;
		}
		HideCrossHair();
		base.CleanupBeforeDeath();
	}
	#endregion

	public override void AnimationCompleted (int animID)
	{
		if(isAlive)
		{
			// Event 100 is the melee impact. The hit effect appears at the front or back point,
			// chosen by facing, and damages the melee target if it still lives.
			if(animID == 100)
			{
				var hitpoint = Vector3.zero;
				if(currentMoveDirectionY < 0)
				{
					hitpoint = meleePoint_Front.position;
				}
				else
				{
					hitpoint = meleePoint_Back.position;
				}

				var hit = (ObjectPoolManager.CreatePooled(meleeHitReaction, hitpoint, Quaternion.identity) as GameObject);

				if(DoTowerAliveCheck(lockedTargetMelee))
				{
					lockedTargetMelee.TakeDamage(creepID, meleeDamageAmount, GameManager2D.UsedWeapon.Melee);
				}
			}
			else
			{
				if(animID == 3)
				{
					// Event 3 ends a melee swing and starts the reload, measured from this moment
					// by meleeAttackReloadTime.
					nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime;

					if(DoTowerAliveCheck(lockedTargetMelee) && lockedTargetMelee.TowerNotMovingAndReady())
					{
						LookAtLockedTarget(lockedTargetMelee);
						
						// Both branches return to Idle; only the second drops a target that died
						// or is no longer ready.
						currentAction = Creep2DCurrentAction.Idle;
						anim.SetInteger("AnimState", (int)currentAction);
						anim.speed = otherAnimationSpeed;
					}
					else
					{
						ResetLockedTarget(lockedTargetMelee);
						lockedTargetMelee = null;

						currentAction = Creep2DCurrentAction.Idle;
						anim.SetInteger("AnimState", (int)currentAction);
						anim.speed = otherAnimationSpeed;
					}
				}
			}
		}
	}

	private void LookAtLockedTarget(Tower2D tw)
	{
		var dir = (tw.GetCenter() - trans.position).normalized;
		Flip (dir);
		SelectWalkAnimation (dir);
	}
	
	private void GoBackToWalkFromReload()
	{
		UpdateLookForTowerToAttackTime();
		if(!meleeChallangeAccepted)
		{
			if(lockedTargetMelee == null && lockedTargetRange == null)
			{
				currentAction = Creep2DCurrentAction.Moving;
				anim.SetInteger("AnimState", (int)currentAction);
				anim.speed = otherAnimationSpeed;
				SeekerStartPath(trans.position, movingFinalDestination);
			}
		}
	}

	#region Damage Stuff
	public override void TakeDamage (string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
	{	
		if(!invincible && isAlive && visibleState)
		{
			AudioManager.current.AU_CreepTakeDamage();
			CalculateDamage(damageAmount, weapon);
			
			if (currentHealth <= 0) 
			{
				deathCauser = damageCauser;
				AudioManager.current.AU_CreepDestroyed();
				isAlive = false;
				currentAction = Creep2DCurrentAction.Dead;
			}
		}
	}

	/// <summary>
	/// Reports the cloak state, which is tied to whether the creep can be damaged.
	/// </summary>
	public override bool isVisible ()
	{
		return visibleState;
	}
	#endregion

	#region Attack Stuff
	private void UpdateLookForTowerToAttackTime()
	{
		// Spreads searches to a random 0.5 to 1 second apart.
		lookForTowerToAttackTime = Time.time + Random.Range(lookForTowerIntervalMin, lookForTowerIntervalMax);
	}

	private bool CheckMeleeAttackTimeAvailability()
	{
		// Strict comparison, so the attack becomes available on the first check after the reload
		// time.
		if(nextMeleeAttackAvailableTime1 < Time.time)
			return true;
		
		return false;
	}

	private void LookForTowerToAttack()
	{
		if(lookForTowerToAttackTime < Time.time && !isFrozen)
		{
			UpdateLookForTowerToAttackTime();
			if(isFrozen)
				return;

			var currentState = anim.GetCurrentAnimatorStateInfo(0);
			// Searches only when the animator is in an idle- or walk-tagged state, so an attack or
			// reload in progress is never interrupted.
			if(!currentState.IsTag("tag_Idle") && !currentState.IsTag("tag_Walk"))
				return;
			
			// Only one sabotage per life: after locking on, sabotageState leaves 0 and sight
			// results are ignored.
			if(sabotageState == 0)
			{
				var newTower = creepRangeAttackSight.GetTowerInRange();
				if(newTower != null)
				{
					ProcessTowerForRangeAttack(newTower);
				}
			}

			// Melee needs an accepted challenge: it strikes the current melee target, or else
			// picks one from the ground units attacking it.
			if(CheckMeleeAttackTimeAvailability() && meleeChallangeAccepted)
			{
				if(lockedTargetMelee != null)
				{
					DoMeleeAttack();
				}
				else
				{
					GetUnitToAttackForAttackStartedList();
				}
			}
		}
	}

	private bool ProcessTowerForRangeAttack(Tower2D tw)
	{
		if(tw.IsAlive() && GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw))
		{
			// Only Fixed towers are chosen. Random.Range(0, 100) gives 0–99, so a
			// decideToAttackProbability of 30 means a 30% chance per search.
			if(tw.towerType == Tower2D.TowerType.Fixed)
			{
				var rndNum = Random.Range(0, 100);
				if(rndNum < decideToAttackProbability)
				{
					SetLockedTarget(tw);
					lockedTargetRange = tw;

					sabotageState = 1;
					// The countdown is 15 seconds. With the 0.75 s interval, the crosshairs slow
					// down 20 times before it ends.
					sabotageEndTime = Time.time + 15;
					sabotageEndTimeOneTenth = 0.75f;
					sabotageEndTimeOneTenthCounter = 0f;
					
					LookAtLockedTarget(tw);
					// Sabotage makes the creep visible and damageable, so towers can stop it
					// before the deadline.
					ToggleCloak(true);

					ShowCrossHair(tw.GetComponent<Tower2DFixed>().visualCenterTransform.position);

					// Switching to Idle stops path movement, and FixedUpdate then runs
					// CheckSabotageStatus each step.
					currentAction = Creep2DCurrentAction.Idle;
					anim.SetInteger("AnimState", (int)currentAction);
					anim.speed = otherAnimationSpeed;

					return true;
				}
			}
		}

		return false;
	}

	private bool CheckSabotageStatus(float dtTime)
	{
		if(sabotageState == 1)
		{
			sabotageEndTimeOneTenthCounter += Time.fixedDeltaTime;
			if(sabotageEndTimeOneTenthCounter >= sabotageEndTimeOneTenth)
			{
				sabotageEndTimeOneTenthCounter = 0;
				crossHairOnCreepObj.ReduceAnimSpeed();
				crossHairOnTowerObj.ReduceAnimSpeed();
			}

			if(sabotageEndTime <= Time.time)
			{
				if(DoTowerAliveCheck(lockedTargetRange))
				{
					sabotageState = 2;
					// Both outcomes kill the creep. Only a living tower sets state 2 and so
					// triggers the explosion.
					isAlive = false;
					currentAction = Creep2DCurrentAction.Dead;
					return true;
				}
				else
				{
					sabotageState = 0;
					isAlive = false;
					currentAction = Creep2DCurrentAction.Dead;
					return true;
				}
			}
		}
		return false;
	}

	private void CreateRangeWeaponOutput(Tower2D tw)
	{
		return;
	}

	protected bool CheckDistanceToLockedTowerWithInAttackRange(Tower2D tw)
	{
		return Vector3.Distance(trans.position, tw.GetTransform().position) < rangeAttackDistance;
	}

	private void DoMeleeAttack()
	{
		if(DoTowerAliveCheck(lockedTargetMelee))
		{
			LookAtLockedTarget(lockedTargetMelee);

			currentAction = Creep2DCurrentAction.Attacking;
			anim.SetInteger("AnimState", 3);
			anim.speed = otherAnimationSpeed;
			AudioManager.current.AU_Darkstrike_mele();
			// With frequentCount 4, the extra sound plays on melee attacks 1, 5 and 9.
			if(attackCount % frequentCount == 0)
				AudioManager.current.AU_Darkstrike();
			attackCount++;
		}
		else
		{
			ResetLockedTarget(lockedTargetMelee);
			lockedTargetMelee = null;
		}
	}

	public override bool MeleeChallengeReceived(string towerID, RigBase2D rig) 
	{
		// Challenges are refused while Moving. Once any is accepted, meleeChallangeAccepted stays
		// true until the list empties.
		if(currentAction != Creep2DCurrentAction.Moving)
		{
			meleeChallangesReceived.Add(towerID);
			meleeChallangeAccepted = true;
			return true;
		}

		return false;
	}

	protected override void CleanUpMeleeChallengeReceivedWhenDying ()
	{
		if(lockedTargetMelee != null)
		{
			// If the melee target is not also one of the challengers, the challenge came from this
			// creep, so it is withdrawn from that tower.
			if(!meleeChallangesReceived.Contains(lockedTargetMelee.towerID))
			{
				lockedTargetMelee.GetComponent<Tower2DGroundUnit>().MeleeChallengerWithdrawChallenge(creepID);
				ResetLockedTarget(lockedTargetMelee);
				lockedTargetMelee = null;
			}
		}

		if(meleeChallangesReceived.Count > 0)
		{
			meleeChallangeAccepted = false;

			// Every challenger that is still alive is told this creep died before the list is
			// cleared.
			for(int i = 0; i < meleeChallangesReceived.Count; i ++)
			{
				var tw =  GameManager2D.current.GetTowerByID(meleeChallangesReceived[i]);
				if(tw != null && tw.IsAlive())
				{
					tw.GetComponent<Tower2DGroundUnit>().CreepIChallengedForMeleeIsDead();
				}
			}

			meleeChallangesReceived.Clear();
		}
	}

	public override void MeleeChallengerWithdrawChallenge(string towerID)
	{
		if(meleeChallangesReceived.Contains(towerID))
		{
			meleeChallangesReceived.Remove(towerID);
			// The accepted flag drops only when the last challenger withdraws.
			if(meleeChallangesReceived.Count == 0)
			{
				meleeChallangeAccepted = false;
			}
		}
		
		if(unitsThatAreMeleeAttackingMe.Contains (towerID))
		{
			unitsThatAreMeleeAttackingMe.Remove(towerID);
		}
		
		if(lockedTargetMelee != null)
		{
			if(lockedTargetMelee.towerID.Equals(towerID))
			{
				ResetLockedTarget(lockedTargetMelee);
				lockedTargetMelee = null;
			}
		}
	}

	public override void MeleeAttackByGroundUnitStarted(string towerID)
	{
		if(!unitsThatAreMeleeAttackingMe.Contains(towerID))
			unitsThatAreMeleeAttackingMe.Add (towerID);
	}

	private bool GetUnitToAttackForAttackStartedList()
	{
		if(unitsThatAreMeleeAttackingMe.Count > 0)
		{
			// The integer Random.Range excludes the upper bound, so the index always falls within
			// the list.
			var tw =  GameManager2D.current.GetTowerByID(unitsThatAreMeleeAttackingMe[Random.Range (0, unitsThatAreMeleeAttackingMe.Count)]);

			SetLockedTarget(tw);
			lockedTargetMelee = tw;
			return true;
		}
		
		return false;
	}
	#endregion

	#region Crosshair stuff
	private void ShowCrossHair(Vector3 position)
	{
		AudioManager.current.AU_Darkstrike();
		var crossHairOnTowerObj1 = (ObjectPoolManager.CreatePooled (crossHairPrefab , position , Quaternion.identity) as GameObject);
		crossHairOnTowerObj1.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
		crossHairOnTowerObj = crossHairOnTowerObj1.GetComponent<Creep14CrossHair>();

		// The creep's crosshair sits at the item holder offset and half size; the tower's sits at
		// 1.1 scale on its visual center.
		var crossHairOnCreepObj1 = (ObjectPoolManager.CreatePooled (crossHairPrefab , trans.position + itemHolder.localPosition , Quaternion.identity) as GameObject);
		crossHairOnCreepObj1.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		crossHairOnCreepObj = crossHairOnCreepObj1.GetComponent<Creep14CrossHair>();
	}
	
	private void HideCrossHair()
	{
		// Both crosshairs are created together in ShowCrossHair and cleared together here, so
		// checking one covers both.
		if(crossHairOnCreepObj != null)
		{
			crossHairOnTowerObj.Remove();
			crossHairOnCreepObj.Remove();
			
			crossHairOnTowerObj = null;
			crossHairOnCreepObj = null;
		}
        
	}
	#endregion

	public override void BaseBattleDoubleDamage()
	{
		// Both damage values double, so melee 10 becomes 20.
		rangeDamageAmount = rangeDamageAmount * 2;
		meleeDamageAmount = meleeDamageAmount * 2;
		
		base.BaseBattleDoubleDamage();
	}

	#region Freez
	public override bool FreezCreep ()
	{
		if(crossHairOnCreepObj != null)
		{
			// The creep crosshair's speed is saved before both crosshairs stop, and both get that
			// value back on unfreeze.
			beforeFreezCrossHairAnimSpeed = crossHairOnCreepObj.GetAnimSpeed();
			crossHairOnCreepObj.SetAnimationSpeed(0f);
			crossHairOnTowerObj.SetAnimationSpeed(0f);
		}
		
		return base.FreezCreep ();
	}

	public override void UnFreezCreep ()
	{
		if(crossHairOnCreepObj != null)
		{
			crossHairOnCreepObj.SetAnimationSpeed(beforeFreezCrossHairAnimSpeed);
			crossHairOnTowerObj.SetAnimationSpeed(beforeFreezCrossHairAnimSpeed);
		}
		
		base.UnFreezCreep ();
	}
	#endregion

	public override void OnDestroy ()
	{
		creepRangeAttackSight = null;

		if(unitsThatAreMeleeAttackingMe != null)
		{
			unitsThatAreMeleeAttackingMe.Clear();
			unitsThatAreMeleeAttackingMe = null;
		}

		lockedTargetMelee = null;
		lockedTargetRange = null;

		meleeHitReaction = null;
		meleePoint_Front = null;
		meleePoint_Back = null;
		
		creepCol = null;
		crossHairPrefab = null;
		crossHairOnCreepObj = null;
		crossHairOnTowerObj = null;
		
		sabotageCreepDeathExplosion = null;
		sabotageTowerExplosion = null;

		base.OnDestroy ();
	}
}
