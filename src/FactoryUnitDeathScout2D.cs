/*
 * Drives a ground unit that walks along A* paths, picks a creep target and deals repeated short
 * range damage with muzzle and hit effects. FixedUpdate runs a state machine on currentAction.
 * Moving and intercepting follow path waypoints, and Idle regenerates health and calls
 * CheckForAttackMethod once per actionSelectInterval, which can lead to AttackCreep.
 * AnimationCompleted keeps dealing hits until the attack duration is used up, and Reloading then
 * waits out the reload time before AttackCreep runs again. The unit also hands out melee slots
 * around its nearest graph node to creeps that challenge it, and withdraws them all when it moves,
 * teleports or dies.
 */
using UnityEngine;
using System.Collections.Generic;
using Pathfinding;

public class FactoryUnitDeathScout2D : FactoryUnitBase2D
{
	//Private variables.
	private FactoryUnitAttackRange attackRange;
	/// <summary>
	/// Time.time after which Idle or Intercepting may run target selection again; with
	/// actionSelectInterval 0.2 that is at most five checks per second.
	/// </summary>
	private float nextActionSelectTime;
	private float actionSelectInterval = 0.2f;
	
	/// <summary>
	/// Creep currently targeted; the range queries are given its ID on later checks, and it is
	/// cleared when it dies, leaves range or the unit moves.
	/// </summary>
	private CreepAI2DBase lockedTargetRange;
	/// <summary>
	/// Time.time when Reloading ends and AttackCreep may fire again, set to the current time plus
	/// shortRangeAttackReloadTime.
	/// </summary>
	private float nextShortRangeAttackAvailableTime;
	/// <summary>
	/// Seconds spent in Attacking since AttackCreep reset it; AnimationCompleted compares it with
	/// shortRangeAttackDuration to end the burst.
	/// </summary>
	protected float currentAttackDuration;
	
	//Inspector variables.
	//Shooting Points
	public Transform attackPoint_N;
	public Transform attackPoint_NW;
	public Transform attackPoint_S;
	public Transform attackPoint_SW;
	public Transform attackPoint_W;
	//Effect Points and Objects
	public GameObject muzzleFlashPrefab;
	/// <summary>
	/// Pooled effect instances from the last ShowFlashes; RemoveFlashes returns them and nulls
	/// these fields.
	/// </summary>
	private GameObject muzzleFlashObj;
	public GameObject hitEffectPrefab;
	private GameObject hitEffectObj;
	//Miscalaneous
	private float speedChangeFactor;
	public Transform itemHolder;
	
	//Unit Levels
	public FactoryUnitPartHolder unitLevel1;
	public FactoryUnitPartHolder unitLevel4;
	public FactoryUnitPartHolder unitLevel6;

	//Melee attack points setup
	private List<Vector3> meleeAttackPositionSlots = new List<Vector3>();
	/// <summary>
	/// Parallel to meleeAttackPositionSlots: entry i holds the ID of the creep using slot i, or an
	/// empty string when that slot is free.
	/// </summary>
	private List<string> meleeAttackingCreepsSlots = new List<string>();

	//Setting up animations here based on the above unit structure. Also defining the unit type.
	protected override void Awake()
	{
		// The same random offset of up to 0.2 in each axis moves both the item holder and the box
		// collider center, so the two stay aligned.
		float randomlyOffsetItemHoldNodesX = Random.Range(-0.2f, 0.2f);
		float randomlyOffsetItemHoldNodesY = Random.Range(-0.2f, 0.2f);
		
		itemHolder.localPosition = new Vector3(randomlyOffsetItemHoldNodesX, randomlyOffsetItemHoldNodesY, 0.0f);

		BoxCollider2D unitCol = gameObject.GetComponent<BoxCollider2D>();
		unitCol.center += new Vector2(randomlyOffsetItemHoldNodesX, randomlyOffsetItemHoldNodesY);

		// Level 1 parts are shown until InitFactoryUnit picks the real level.
		unitLevel1.gameObject.SetActive(true);
		unitLevel4.gameObject.SetActive(false);
		unitLevel6.gameObject.SetActive(false);

		base.Awake();
	}

	public override void InitFactoryUnit(FactoryUnitInfo rigInfo, string id, int unitLevel, bool showFlashing)
	{
		base.InitFactoryUnit(rigInfo, id, unitLevel, showFlashing);

		// Level 6 shows the unitLevel6 parts, levels 4 and 5 show unitLevel4, and lower levels
		// show unitLevel1; flashing is attached only at exactly level 4 when showFlashing is set.
		if(unitLevel == 6)
		{
            unitLevel1.gameObject.SetActive(false);
			unitLevel4.gameObject.SetActive(false);
			unitLevel6.gameObject.SetActive(true);
		}
		else if(unitLevel >= 4)
		{
           	unitLevel1.gameObject.SetActive(false);
			unitLevel4.gameObject.SetActive(true);
			unitLevel6.gameObject.SetActive(false);

			if(showFlashing && unitLevel == 4)
			{
				unitLevel4.AttachFlashing();
			}
		}
		else
		{
			unitLevel1.gameObject.SetActive(true);
			unitLevel4.gameObject.SetActive(false);
			unitLevel6.gameObject.SetActive(false);
		}

		//Assigning random speed.
		speedChangeFactor = Random.Range(-0.1f, distanceToChangeToNextPathPoint);
		// Both speeds scale by the same factor; for example, a factor of 0.05 with movingSpeed 2.0
		// gives 2.0 + 0.1 = 2.1.
		movingSpeed += speedChangeFactor*movingSpeed;
		movingSpeedBase += speedChangeFactor*movingSpeedBase;


	}

	public override void UpdateFactoryUnit(FactoryUnitInfo rigInfo, int unitLevel)
	{
		base.UpdateFactoryUnit(rigInfo, unitLevel);

		//Movement speed update again.
		movingSpeed += speedChangeFactor*movingSpeed;
		movingSpeedBase += speedChangeFactor*movingSpeedBase;

		// Only levels 6 and 4 change the shown parts here, and each attaches flashing; other
		// levels keep whichever parts are already active.
		if(unitLevel == 6)
		{
			unitLevel1.gameObject.SetActive(false);
			unitLevel4.gameObject.SetActive(false);
			unitLevel6.gameObject.SetActive(true);

			unitLevel6.AttachFlashing();
		}
		else if(unitLevel == 4)
		{
			unitLevel1.gameObject.SetActive(false);
			unitLevel4.gameObject.SetActive(true);
			unitLevel6.gameObject.SetActive(false);

			unitLevel4.AttachFlashing();
        }
	}
	
	//Starting all settings.
	protected override void Start()
	{
		meleeChallangesReceived = new List<string>();

		initialMovingSpeed = 2.0f;
		unitsMeleeAttackReach = 0.5f;

		base.Start ();

		// Runs after base.Start, so the range is sized from shortRangeAttackDistance as it stands
		// at that point.
		SetupRangeAttackRange();
		// TakeDamage ignores hits until this flag is set.
		unitStarted = true;
		
		// Identifies this unit as the damage source in every TakeDamage call it makes on creeps.
		damageCauserID = "DeathScout|" + towerID;
	}

	//Updating scripting here
	protected override void FixedUpdate()
	{
		// Per-tick behaviour runs only while alive; once dead, the Dead state is handled a single
		// time.
		if(isAlive == true)
		{
			//Applying changes to the action procedure for the unit.
			
			//Moving to destination.
			if(currentAction == FactoryUnitAction.MovingToLocation)
			{
                // With no path yet, the unit waits until OnPathComplete supplies one.
                if(path == null)
                {
                    return;
                }

				if(currentWaypoint >= path.vectorPath.Count)
                {
                    return;
                }

				Vector3 direction = (nextMovePoint- trans.position).normalized;

				Flip(direction);

				SelectWalkAnimation(direction);
				anim.SetInteger("AnimState", (int)FactoryUnitAction.MovingToLocation);

				// MoveTowards never overshoots nextMovePoint; each tick covers movingSpeed times
				// the fixed step, for example 2.0 × 0.02 = 0.04 units.
				trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				
				// Within distanceToChangeToNextPathPoint the next waypoint becomes the target;
				// past the last one the move finishes and the tick ends.
				if(Vector3.Distance (trans.position, nextMovePoint) < distanceToChangeToNextPathPoint) 
				{
					currentWaypoint++;
					
					if(currentWaypoint >= path.vectorPath.Count)
					{
						MoveToLocationDone();
						return;
					}
					else
					{
						nextMovePoint = path.vectorPath[currentWaypoint];
					}
				}
			}
			
			// Same path following as above, but it ends in ReachedIntercptionPoint and checks for
			// targets along the way. This is a separate if, so a MovingToLocation unit also
			// reaches the else chain below, where no branch matches it.
			if(currentAction == FactoryUnitAction.Intercepting)
			{
				if(path == null)
                {
                    //We have no path to move after yet, so just stop.
                    //We shouldn't ever really get here since we call Seeker.StartPath()`and wait for the callback to signal that it has finished calculation.
                    return;
                }

				if(currentWaypoint >= path.vectorPath.Count)
                {
                    return;
                }

				Vector3 direction = (nextMovePoint- trans.position).normalized;

				Flip(direction);

				SelectWalkAnimation(direction);
				anim.SetInteger("AnimState", (int)FactoryUnitAction.MovingToLocation);
			
				trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				
				if(Vector3.Distance (trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint) 
				{
					currentWaypoint++;

					if(currentWaypoint >= path.vectorPath.Count)
					{
						UpdateMoveToCenterTimer();
						ReachedIntercptionPoint();
						return;
					}
					else
					{
						nextMovePoint = path.vectorPath[currentWaypoint];
					}
				}

				//Check for creeps to attack to set to idle back for faster action.
				if(nextActionSelectTime < Time.time)
				{
					// Throttles CheckForAttackMethodWhileIntercepting to once per
					// actionSelectInterval.
					nextActionSelectTime = Time.time + actionSelectInterval;
					CheckForAttackMethodWhileIntercepting();
				}
			}
			else if(currentAction == FactoryUnitAction.Attacking)
			{
				//Tracking how long did this unit spent attacking.
				currentAttackDuration += Time.fixedDeltaTime;
			}
			else if(currentAction == FactoryUnitAction.Reloading)
			{
				//Get to attack again if available.
				if(nextShortRangeAttackAvailableTime < Time.time)
				{
					// Once the reload time is over, AttackCreep either starts a new burst on the
					// locked target or returns to Idle.
					AttackCreep();
				}
			}
			//Idle stage.
			else if(currentAction == FactoryUnitAction.Idle)
			{
				// Health regenerates only in the Idle state.
				RegenerateHealth();

				//Is a short range attack available?
				if(nextActionSelectTime < Time.time)
				{
					nextActionSelectTime = Time.time + actionSelectInterval;
					CheckForAttackMethod();
				}
				else if(lockedTargetRange == null)
				{
					// Move-to-center checks run only on ticks where target selection was not due
					// and no target is locked.
					CheckToMoveToCenter();
				}
			}
		}
		else
		{
			//Check if unit is in dead state.
			if(currentAction == FactoryUnitAction.Dead)
			{
				// Switching state first makes cleanup and HandleDeath run once, even though
				// FixedUpdate keeps being called.
				currentAction = FactoryUnitAction.DeadStateProcessed;
				CleanUpAfterDeath();
                HandleDeath();
			}
		}
	}

	protected override void OnPathComplete(Pathfinding.Path p)
	{
		//We got our path back
		if(!p.error)
		{
			// Failed paths are ignored and the previous path stays. A new path restarts at
			// waypoint 0 and goes through the game manager's path processing before its first
			// point is taken as nextMovePoint.
			path = p;
			
			//Reset the waypoint counter
			currentWaypoint = 0;

			GameManager2D.ProcessPathfindingNodesToImprovePath(ref path);
			nextMovePoint = path.vectorPath[currentWaypoint];
		}
	}

	protected override void CleanUpAfterDeath()
	{
        // Pooled effects are returned before the base cleanup runs.
        RemoveFlashes();
		base.CleanUpAfterDeath();
	}

	public override void MoveToGuardRangeLocation(bool resetSpeed)
	{
		// Moving first drops the target, the effects and every melee challenge, so creeps stop
		// waiting at this unit's slots.
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();

		base.MoveToGuardRangeLocation(resetSpeed);

		// Starts the move sound; MoveToLocationDone stops it.
		AudioManager.current.AU_DeathScoutMove(true, this);
	}

	public override void MoveToGuardRangeLocation(bool resetSpeed, Vector3 movePosition) 
	{
		// Same order of steps as the overload without a position.
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();

		base.MoveToGuardRangeLocation(resetSpeed, movePosition);

		AudioManager.current.AU_DeathScoutMove(true, this);
	}

	protected override void MoveToLocationDone()
    {
		base.MoveToLocationDone();

		// Arrival always leaves the unit Idle with the non-walking animation speed.
		currentAction = FactoryUnitAction.Idle;
		anim.SetInteger("AnimState", (int)currentAction);
		anim.speed = otherAnimationsSpeed;

		AudioManager.current.AU_DeathScoutMove(false, this);
	}

	protected override void StartMoveToCenterBecauseUnitIsNearEdge()
	{
		MoveToGuardRangeLocation(false);
	}

	private void InterceptCreepForRangeAttack(CreepAI2DBase creep)
	{
		Vector3 targetPos = Vector3.zero;
		// The target point is the graph node nearest the creep; if no node is found, targetPos
		// stays Vector3.zero and only a log line is written.
		var nn = AstarPath.active.GetNearest(creep.GetTransform().position);

		if (nn.node != null)
	    {
			targetPos = (Vector3)(nn.node).position;
	    }
		else
		{
            Debug.Log("fight position not found");
		}

		//Only move to intercept point if it's not close to the center already
		if((Vector3.Distance(guardRangeObj.gameObject.transform.position, creep.GetTransform().position) - creep.CreepColliderAdjustment) < holdingPositionRange)
		{
			// Reached only when the creep's distance to the guard range center, minus its collider
			// adjustment, is under holdingPositionRange; for example, distance 2.5, adjustment 0.3
			// and range 2.5 gives 2.2, so the unit moves.
			interceptMovementHappend = true;
			currentAction = FactoryUnitAction.Intercepting;
			anim.SetInteger("AnimState", (int)FactoryUnitAction.MovingToLocation);
            anim.speed = walkingAnimationSpeed;

            // The path search is asynchronous; FixedUpdate waits for OnPathComplete to set the
            // path.
            seeker.StartPath(trans.position, targetPos);
		}
	}
	
	private void ReachedIntercptionPoint()
	{
		// Returns to Idle so that the next selection can attack from the new spot.
		currentAction = FactoryUnitAction.Idle;
		anim.SetInteger("AnimState", (int)currentAction);
		anim.speed = otherAnimationsSpeed;
	}

	protected override void SelectWalkAnimation(Vector3 direction)
	{
		// Stores the signed direction, which ShowFlashes reads later; the animator receives only
		// the absolute X value.
		currentMoveDirectionY = direction.y;
		currentMoveDirectionX = direction.x;

		float flippedX = Mathf.Abs(currentMoveDirectionX);

		// A zero Y is replaced by 0.001, so the animator never receives exactly zero.
		if(currentMoveDirectionY == 0.0f)
		{
			currentMoveDirectionY = 0.001f;
		}
		
		//Blending fix
		if(flippedX == 0.2f)
		{
			// The exact values 0.2 and 0.8 become 0.21 and 0.81 for the animator only;
			// currentMoveDirectionX keeps the original value.
			flippedX = 0.21f;
		}
		
		if(flippedX == 0.8f)
		{
			flippedX = 0.81f;
		}

		anim.SetFloat("MoveDirectionY", currentMoveDirectionY);
		anim.SetFloat("MoveDirectionX", flippedX);
	}

	private void LookAtLockedTarget(CreepAI2DBase target)
	{
		// Faces the target through the walk direction logic, which also updates the direction
		// fields that ShowFlashes uses.
		Vector3 direction = (target.GetCenter() - GetCenter()).normalized;
		Flip(direction);

		SelectWalkAnimation(direction);
	}

	//Animation Events
	public override void AnimationCompleted(int animID)
	{
		// Acts only on animation ID 2 while alive and Attacking. If the target is still alive and
		// within shortRangeAttackDistance, each completed animation deals another hit until
		// currentAttackDuration reaches shortRangeAttackDuration, and then the unit reloads.
		// Otherwise the target is dropped and the unit goes Idle.
		if((isAlive == true) && (currentAction == FactoryUnitAction.Attacking) && (animID == 2))
		{
			if((lockedTargetRange != null) && (lockedTargetRange.IsAlive() == true) && (Vector3.Distance(trans.position, lockedTargetRange.GetTransform().position) - lockedTargetRange.CreepColliderAdjustment < shortRangeAttackDistance))
			{
				if(currentAttackDuration >= shortRangeAttackDuration)
				{
					LookAtLockedTarget(lockedTargetRange);
					currentAction = FactoryUnitAction.Reloading;
					// Reloading has no animation state of its own, so the Idle animation plays
					// while FixedUpdate waits; for example, a reload time of 1.0 allows the next
					// attack one second from now.
					anim.SetInteger("AnimState", (int)FactoryUnitAction.Idle);
					nextShortRangeAttackAvailableTime = Time.time + shortRangeAttackReloadTime;

					RemoveFlashes();
				}
				else
				{
					lockedTargetRange.TakeDamage(damageCauserID, shortRangeDamageAmount, GameManager2D.UsedWeapon.ShortRange);
					AudioManager.current.AU_DethScoutAttack();
				}
			}
			else
			{
				lockedTargetRange = null;
				RemoveFlashes();
				GoBackToIdleAfterAttack();
			}
		}
	}

	private void GoBackToIdleAfterAttack()
	{
		//Delay action selection to simulate some important decision marking......hmmmm bzusy-bzzzz
		nextActionSelectTime = Time.time + actionSelectInterval;

		// nextActionSelectTime was pushed ahead above, so the first Idle tick does not pick a new
		// target at once.
		currentAction = FactoryUnitAction.Idle;
		anim.SetInteger("AnimState", (int)currentAction);
		anim.speed = otherAnimationsSpeed;
	}
	
	public override void DropInCreepEnterScene(CreepAI2DBase newCreep, GameManager2D.UnitMovementType creepMovement)
	{
		//Only ground units will react to ground creeps.
		if(creepMovement == GameManager2D.UnitMovementType.Ground)
		{
			// Ground creeps are passed on to the guard range; other movement types are ignored.
			guardRangeObj.DropInCreepEnterScene(newCreep);
		}
	}

	public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
	{
		// Damage is ignored before Start finishes, after death and while the field effect flag is
		// set. The amount is multiplied by damageReceivedReducePercentage, for example 100 × 0.8 =
		// 80. Health at zero or below only marks the unit Dead; FixedUpdate does the cleanup on
		// its next tick.
		if ((isAlive == true) && (unitStarted == true)) 
		{
			if (takeNoDamageMorbiusTheftFieldEffect == false) 
			{
				towerHealth -= damageAmount * damageReceivedReducePercentage;
				UpdateHealthBar();

				AudioManager.current.AU_UnitsTakeDamage();

				//Check Health and kill unit if necessary.
				if (towerHealth <= 0.0f) 
				{
					AudioManager.current.AU_UnitsDestroyed();
					isAlive = false;
					currentAction = FactoryUnitAction.Dead;
				}
			}
		}
	}

	//This function is used by creeps to calculate a point to throw projectiles to it if they will attack the unit.
	public override Vector3 GetPointInsideTower()
	{
		if (takeNoDamageMorbiusTheftFieldEffect == true) 
		{
			// While the field effect is active, creeps aim at the point that the effect provides.
			return gameObject.GetComponentInChildren<COMorbiusTheftEffect>().GetAttackPoint();
		}

		Vector2 unitCollider = GetTowerBoxColliderSize();
		float halfUnitColliderWidth = unitCollider.x / 2.0f;
		float halfUnitColliderHeight = unitCollider.y / 2.0f;

		// X is spread across the full collider width centered on the unit, and Y runs from its
		// position up to the collider height; for example, a 1 × 2 collider gives X offsets in
		// -0.5..0.5 and Y offsets in 0..2.
		return trans.position + new Vector3(-halfUnitColliderWidth + Random.Range(0.0f, 2.0f*halfUnitColliderWidth), Random.Range(0.0f, 2.0f * halfUnitColliderHeight), 0.0f);
	}
	
	//REGION TAP Attack
	private void SetupRangeAttackRange()
	{
		// Expects a FactoryUnitAttackRange on this object or on a child.
		attackRange = gameObject.GetComponentInChildren<FactoryUnitAttackRange>();
		attackRange.SetAttackRange(shortRangeAttackDistance);
	}
	
	protected override void ModifyFactoryUnitValuesForCustomChanges()
	{
		//Increasing range 
		shortRangeAttackDistanceBase = shortRangeAttackDistanceBase + shortRangeAttackDistanceBase * COPassiveSkillManager2D.current.GroundUnitRangeIncreasePercentage();
		// The base value itself grows by the passive percentage, for example 1.0 with 0.1 becomes
		// 1.1, and the current value is reset to it; damage follows the same pattern below.
		shortRangeAttackDistance = shortRangeAttackDistanceBase;
		
		//Increasing Damage
		shortRangeDamageAmountBase = shortRangeDamageAmountBase + shortRangeDamageAmountBase * COPassiveSkillManager2D.current.DamageIncreasePercentageOfUnits();
		shortRangeDamageAmount = shortRangeDamageAmountBase;
	}

	/// <summary>
	/// Nothing is chosen before the level starts or while reloading. The attack range is searched
	/// first, with the locked target's ID passed in, and the guard range is searched if that finds
	/// nothing. A guard range creep close enough is attacked at once, and a farther one is
	/// intercepted unless a melee challenge is accepted. An empty guard range clears the lock.
	/// </summary>
	private void CheckForAttackMethod()
	{
		if(!ApplicationManager.StartLevel)
			return;
		
		//Check to see if an attack is possible.
		if(nextShortRangeAttackAvailableTime < Time.time)
		{
			CreepAI2DBase foundCreep = null;

			if(lockedTargetRange != null)
			{
				foundCreep = attackRange.GetCreepsInRange( lockedTargetRange.GetCreepID() );
			}
			else
			{
				foundCreep = attackRange.GetCreepsInRange( string.Empty );
			}
			
			//Creeps in attack range, attack right away.
			if(foundCreep != null)
			{
				lockedTargetRange = foundCreep;
				AttackCreep();
			}
			else
			{
				//Move closer to attack.
				if(lockedTargetRange != null)
				{
					foundCreep = guardRangeObj.GetCreepInGuardRange( lockedTargetRange.GetCreepID() );
				}
				else
				{
					foundCreep = guardRangeObj.GetCreepInGuardRange( string.Empty );
				}

				if(foundCreep != null)
				{
					if(foundCreep.IsAlive())
					{
						// The distance minus the creep's collider adjustment decides between
						// attacking now and intercepting.
						if((Vector3.Distance(trans.position, foundCreep.GetTransform().position) - foundCreep.CreepColliderAdjustment) <= shortRangeAttackDistance)
						{
							//Attack Mode
							lockedTargetRange = foundCreep;
							AttackCreep();
						}
						else if(meleeChallangeAccepted == false)
						{
							InterceptCreepForRangeAttack(foundCreep);
						}
					}	
				}
				else
				{
					lockedTargetRange = null;
				}
			}
		}
	}

	/// <summary>
	/// While intercepting, any creep in attack range stops the move and returns the unit to Idle,
	/// and the next Idle selection picks the target; the locked target is not used here.
	/// </summary>
	private void CheckForAttackMethodWhileIntercepting()
	{
		if(!ApplicationManager.StartLevel)
			return;
		
		//Check to see if an attack is possible.
		if((nextShortRangeAttackAvailableTime < Time.time))
		{
			
			CreepAI2DBase foundCreep = null;
			
			foundCreep = attackRange.GetCreepsInRange( string.Empty );
			
			//Creeps in attack range, attack right away.
			if(foundCreep != null)
			{
				UpdateMoveToCenterTimer();
				
				RemoveFlashes();

				currentAction = FactoryUnitAction.Idle;
				anim.SetInteger("AnimState", (int)currentAction);
				anim.speed = otherAnimationsSpeed;
			}
		}
	}

	private void AttackCreep()
	{
		//Don't go to center if unit is in attacking mode.
		UpdateMoveToCenterTimer();
		
		// A burst starts only on a live locked target strictly within shortRangeAttackDistance
		// after the collider adjustment. The first hit lands immediately and later hits come from
		// AnimationCompleted; any other case drops the target and goes Idle.
		if((lockedTargetRange != null) && (lockedTargetRange.IsAlive() == true) && (Vector3.Distance(trans.position, lockedTargetRange.GetTransform().position) - lockedTargetRange.CreepColliderAdjustment < shortRangeAttackDistance))
		{
			// Resets the burst timer that FixedUpdate advances while Attacking.
			currentAttackDuration = 0.0f;
			
			LookAtLockedTarget(lockedTargetRange);
			currentAction = FactoryUnitAction.Attacking;
			anim.SetInteger("AnimState", (int)currentAction);
			
			//Apply one instant damage.
			lockedTargetRange.TakeDamage(damageCauserID, shortRangeDamageAmount, GameManager2D.UsedWeapon.ShortRange);

			ShowFlashes();
			
			AudioManager.current.AU_DethScoutAttack();
		}
		else
		{
			RemoveFlashes();
			lockedTargetRange = null;
			GoBackToIdleAfterAttack();
		}
	}

	private void ShowFlashes()
	{
		Vector3 spawnPoint = Vector3.zero;
		Quaternion spawnRotation = Quaternion.identity;
		
		// Reached only with a locked target. The absolute X decides the point: at least 0.8 uses
		// the W point, 0.2 up to 0.8 uses the diagonal point, and smaller values use N or S. Y
		// below zero selects the southern set; for example, direction (0.5, -0.87) gives the SW
		// point at 333 degrees.
		if(currentMoveDirectionY < 0.0f)
		{
			if(currentMoveDirectionX >= 0.8f)
			{
				spawnRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
				spawnPoint = attackPoint_W.position;
			}
			else if(currentMoveDirectionX <= -0.8f)
			{
				spawnRotation = Quaternion.Euler(0.0f, 0.0f, 180.0f);
				spawnPoint = attackPoint_W.position;
			}
			else if((currentMoveDirectionX >= 0.2f) && (currentMoveDirectionX < 0.8f))
			{
				spawnRotation = Quaternion.Euler(0.0f, 0.0f, 333.0f);
				spawnPoint = attackPoint_SW.position;
			}
			else if((currentMoveDirectionX <= -0.2f) && (currentMoveDirectionX > -0.8f))
			{
				spawnRotation = Quaternion.Euler(0.0f, 0.0f, 210.0f);
				spawnPoint = attackPoint_SW.position;
			}
			else 
			{
				spawnRotation = Quaternion.Euler(0.0f, 0.0f, -90.0f);
				spawnPoint = attackPoint_S.position;
			}
		}
		else
		{
			if(currentMoveDirectionX >= 0.8f)
			{
				spawnRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
				spawnPoint = attackPoint_W.position;
			}
			else if(currentMoveDirectionX <= -0.8f)
			{
				spawnRotation = Quaternion.Euler(0.0f, 0.0f, 180.0f);
				spawnPoint = attackPoint_W.position;
			}
			else if((currentMoveDirectionX >= 0.2f) && (currentMoveDirectionX < 0.8f))
			{
				spawnRotation = Quaternion.Euler(0.0f, 0.0f, 27.0f);
				spawnPoint = attackPoint_NW.position;
			}
			else if((currentMoveDirectionX <= -0.2f) && (currentMoveDirectionX > -0.8f))
			{
				spawnRotation = Quaternion.Euler(0.0f, 0.0f, 150.0f);
				spawnPoint = attackPoint_NW.position;
			}
			else 
			{
				spawnRotation = Quaternion.Euler(0.0f, 0.0f, 90.0f);
				spawnPoint = attackPoint_N.position;
			}
		}
		
		// The hit effect uses the same rotation at a point within the target's collider; both
		// instances are kept so RemoveFlashes can return them.
		muzzleFlashObj = ObjectPoolManager.CreatePooled(muzzleFlashPrefab, spawnPoint, spawnRotation);
		hitEffectObj = ObjectPoolManager.CreatePooled(hitEffectPrefab, lockedTargetRange.PointWithinCollider(), spawnRotation);
	}

	private void RemoveFlashes()
	{
		// Each pooled effect is removed through its SafeRemove component and its field nulled, so
		// repeated calls do nothing.
		if(muzzleFlashObj != null)
		{
			muzzleFlashObj.GetComponent<SafeRemove>().Remove();
			muzzleFlashObj = null;
		}
		
		if(hitEffectObj != null)
		{
			hitEffectObj.GetComponent<SafeRemove>().Remove();
			hitEffectObj = null;
		}
	}

	public override void SellTower()
    {
		// Effects are returned before the base removes the unit; the removal override below does
		// the same.
		RemoveFlashes();

		base.SellTower();
	}

	public override void RemoveTowerByCassiusDecker(GameObject obj)
	{
		RemoveFlashes();

		base.RemoveTowerByCassiusDecker(obj);
    }

	

	//REGION Melee Attack Position Manager
	private void CleanMeleeAttackPoints()
	{
		// Clears both slot lists together so their indices stay matched.
		meleeAttackPositionSlots.Clear ();
		meleeAttackingCreepsSlots.Clear ();
	}

	private void SetupMeleeAttackPoints()
	{
		// Builds one free slot per neighbour of the graph node nearest the unit; with no nearest
		// node the lists stay empty and no challenge can be accepted.
		var nn = AstarPath.active.GetNearest(transform.position);

		List<Node> connections = new List<Node>();

		CleanMeleeAttackPoints ();

		if (nn.node != null)
		{
			Node nn_actual = nn.node;
			// GetConnections calls the given delegate once per connected node, filling the list.
			nn_actual.GetConnections (connections.Add);

			for(int index = 0; index < connections.Count; index++)
			{
				meleeAttackPositionSlots.Add((Vector3)(connections[index]).position);
				meleeAttackingCreepsSlots.Add(string.Empty);
			}
		}
	}

	/// <summary>
	/// Free slots are those holding an empty ID. One is chosen at random, given to creepID, and its
	/// position returned through foundPos; foundPos is left unchanged when no slot is free.
	/// </summary>
	private bool GetAvailableMeleeAttackPosition(ref Vector3 foundPos, string creepID)
	{
		List<int> availableAttackingSlots = new List<int> ();

		//Get the empty slots first.
		for(int index = 0; index < meleeAttackingCreepsSlots.Count; index++)
		{
			if(meleeAttackingCreepsSlots[index].Length == 0)
			{
				availableAttackingSlots.Add(index);
			}
		}

		//Randomly select one unit.
		if(availableAttackingSlots.Count > 0)
		{
			// Random.Range with int arguments excludes the upper bound, so any free index from 0
			// to Count-1 can be picked.
			int selectedAttackPosition = Random.Range(0, availableAttackingSlots.Count);

			foundPos = meleeAttackPositionSlots[availableAttackingSlots[selectedAttackPosition]];
			meleeAttackingCreepsSlots[availableAttackingSlots[selectedAttackPosition]] = creepID;
			return true;
		}

		return false;
	}

	public override bool MeleeChallengeReceived(string creepID, CreepAI2DBase creep, ref Vector3 attackPosition)
	{
		//Death scouts can't challange if they are intercepting or moving to a location.
		if((currentAction == FactoryUnitAction.MovingToLocation) || (currentAction == FactoryUnitAction.Intercepting))
		{
			return false;
		}
		
		//First time, setup multiple attack locations for DeathScout. IT shouldn't change each time we have a new request.
		if(meleeChallangeAccepted == false)
		{
			// Slots are rebuilt only when no challenge is held, so existing challengers keep their
			// positions.
			SetupMeleeAttackPoints();
		}

		//Select an empty slot and put into it.
		if(GetAvailableMeleeAttackPosition(ref attackPosition, creepID))
		{
			// The same creepID is not checked for, so a repeated challenge takes a second slot and
			// a second list entry.
			meleeChallangesReceived.Add(creepID);
			meleeChallangeAccepted = true;
			return true;
		}
		else
		{
			return false;
		}
	}
	
	protected override void RejectAllMeleeChallengesAndIssuesForMovingOrDying()
	{
		//Get rid of the creeps that has this target as a lock, so they won't wait for unit to come.
		lockedTargetRange = null;
		RemoveFlashes();

		// Each live challenger is told to withdraw using this unit's towerID. All challenges, the
		// accepted flag and the slots are then cleared, whether or not any creep was found.
		if(meleeChallangesReceived.Count > 0)
		{
			for(int index = 0; index < meleeChallangesReceived.Count; index++)
			{
				CreepAI2DBase foundCreep = GameManager2D.current.GetCreepByID(meleeChallangesReceived[index]);
				
				if((foundCreep != null) && (foundCreep.IsAlive() == true))
				{
					foundCreep.MeleeChallengerWithdrawChallenge(towerID);
				}
			}
		}

		meleeChallangesReceived.Clear();
		meleeChallangeAccepted = false;
		CleanMeleeAttackPoints ();
	}

	public override void MeleeChallengerWithdrawChallenge(string creepID)
	{
		// The accepted flag clears only when the last challenge is removed. Only the first slot
		// holding this ID is freed, and an unknown ID changes nothing.
		if(meleeChallangesReceived.Contains(creepID) == true)
		{
			meleeChallangesReceived.Remove(creepID);

			if(meleeChallangesReceived.Count == 0)
			{
				meleeChallangeAccepted = false;
			}
		}

		if(meleeAttackingCreepsSlots.Contains(creepID) == true)
		{
			meleeAttackingCreepsSlots[meleeAttackingCreepsSlots.IndexOf(creepID)] = string.Empty;
		}
	}

	public override void SubBoss03TeleportInitProcess()
	{
		// Before a teleport, every challenge and the target are released.
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
	}
	
	public override void SubBoss03Teleport(Vector3 teleportPosition)
	{
		RemoveFlashes();

		// After the jump, the unit walks to its guard range location without resetting speed.
		trans.position = teleportPosition;
		MoveToGuardRangeLocation(false);
	}

	public override bool CanApplySheharaZaneEffect()
	{
		// The effect applies only while movingUnderAkoSenOrder is false.
		return (movingUnderAkoSenOrder == false);
	}

	public override void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct)
	{
		sheharaZaneEffectApplied = true;
		
		// Reload time drops by a share of its base value, for example base 1.0 with 0.2 gives 0.8.
		// Animation speed is not pushed to the animator while a walk-tagged state plays, and
		// moving speed rises by a share of movingSpeedBase.
		shortRangeAttackReloadTime -= shortRangeAttackReloadTimeBase*rateOfFireIncreasePct;
	
		otherAnimationsSpeed += (1.0f*animationSpeedIncreasePct);
		
		if(anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk") == false)
		{
			anim.speed = otherAnimationsSpeed;
		}
		
		movingSpeed += (movingSpeedBase*movingSpeedIncreasePct);
	}
	
	public override void RemoveEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct)
	{
		// Runs only if the effect was applied. Reload time and animation speed are reset to the
		// base value and 1.0, while moving speed subtracts movingSpeedBase times the given
		// percentage.
		if(sheharaZaneEffectApplied == true)
		{
			sheharaZaneEffectApplied = false;
			
			shortRangeAttackReloadTime = shortRangeAttackReloadTimeBase;
			
			otherAnimationsSpeed = 1.0f;
			if(anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk") == false)
			{
				anim.speed = otherAnimationsSpeed;
			}
			
			movingSpeed -= (movingSpeedBase*movingSpeedIncreasePct);
		}
	}

	public override void OnDestroy()
	{
		// Drops references to the target, points, prefabs and effect instances, and clears the
		// slot lists before the base destroy runs.
		lockedTargetRange = null;
		attackRange = null;

		attackPoint_N = null;
		attackPoint_NW = null;
		attackPoint_W = null;
		attackPoint_SW = null;
		attackPoint_S = null;

		muzzleFlashPrefab = null;
		muzzleFlashObj = null;
		hitEffectPrefab = null;
		hitEffectObj = null;

		if(meleeAttackPositionSlots != null)
		{
			//Clear it.
			meleeAttackPositionSlots.Clear();
			meleeAttackPositionSlots = null;
		}

		if(meleeAttackingCreepsSlots != null)
		{
			meleeAttackingCreepsSlots.Clear();
			meleeAttackingCreepsSlots = null;
		}

		itemHolder = null;

		base.OnDestroy();
	}
}
