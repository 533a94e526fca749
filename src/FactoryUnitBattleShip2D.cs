/*
 * Controls a flying unit that patrols around a guard point and shoots creeps with paired
 * short-range bullets and a single long-range heat seeker. FixedUpdate runs a state machine over
 * currentAction. MovingToLocation and Intercepting move toward moveToPosition. Idle regenerates
 * health and, every actionSelectInterval, picks targets. Reloading waits for the short-range
 * cooldown and then calls AttackCreep again. lockedTargetRange is shared by target selection,
 * AttackCreep and CreateWeaponOutput. The direction floats written by SelectWalkAnimation and Flip
 * also decide which muzzle transforms fire, so facing must be updated before a shot is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds on FactoryUnitBase2D and uses its inherited animator, transform, action, range, damage
/// and reload fields; this class supplies movement, targeting and firing for the air unit.
/// </summary>
public class FactoryUnitBattleShip2D : FactoryUnitBase2D
{	
	public FactoryUnitAttackRangeFlying attackRange;
	
	/// <summary>
	/// Throttles target selection: Idle and Intercepting only search again once Time.time passes
	/// this value, which is then pushed actionSelectInterval (0.2 s) ahead.
	/// </summary>
	private float nextActionSelectTime = 0f;
	private float actionSelectInterval = 0.2f;
	
	/// <summary>
	/// Shared destination for both the MovingToLocation and Intercepting branches; it is written by
	/// MoveToGuardRangeLocation and InterceptCreepForRangeAttack.
	/// </summary>
	private Vector3 moveToPosition = Vector3.zero;
	
	/// <summary>
	/// Current short-range target. It is cleared when the creep dies, leaves the firing band, or no
	/// creep is found in the guard range.
	/// </summary>
	private CreepAI2DBase lockedTargetRange = null;
	/// <summary>
	/// Cooldowns are absolute Time.time values, and a weapon is ready once its value is below
	/// Time.time; the starting 0 makes both ready at once.
	/// </summary>
	private float nextShortRangeAttackAvailableTime = 0f;
	private float nextLongRangeAttackAvailableTime = 0f;
	
	/// <summary>
	/// Reset to 0 on every short-range shot.
	/// </summary>
	protected float currentAttackDuration;
	
	/// <summary>
	/// Muzzle pairs for each facing sector; every short-range shot spawns one bullet at each point
	/// of the chosen pair.
	/// </summary>
	public Transform attackPoint_N1;
	public Transform attackPoint_N2;
	
	public Transform attackPoint_NW1;
	public Transform attackPoint_NW2;
	
	public Transform attackPoint_W1;
	public Transform attackPoint_W2;
	
	public Transform attackPoint_SW1;
	public Transform attackPoint_SW2;
	
	public Transform attackPoint_S1;
	public Transform attackPoint_S2;
	
	public GameObject bulletPrefab;
	
	/// <summary>
	/// Single launch point per facing sector for the heat-seeker projectile.
	/// </summary>
	public Transform attackPointHeatSeeker_N;
	public Transform attackPointHeatSeeker_NW;
	public Transform attackPointHeatSeeker_W;
	public Transform attackPointHeatSeeker_SW;
	public Transform attackPointHeatSeeker_S;
	
	public GameObject heatSeekerPrefab;

	public Animator shadowAnim;
	private Transform shadowAnimTransform;
	/// <summary>
	/// Captured once in Awake so that Flip can set the shadow's mirrored scale from a fixed value
	/// instead of negating the current one.
	/// </summary>
	protected float shadowAnimOriginalXScale;
	
	public Animator upgradePart;
	/// <summary>
	/// Set only at level 3; gates forwarding the direction parameters to the upgradePart animator.
	/// </summary>
	private bool upgradedToPart = false;
	
	/// <summary>
	/// Ring that shows the inner firing limit, half of shortRangeAttackDistance, while the unit is
	/// selected.
	/// </summary>
	public FactoryUnitMinimumAttackRange minimumRange;
	
	/// <summary>
	/// The *Base fields are overwritten with the boosted value, so any later reset to base keeps
	/// the bonus; e.g. base range 10 with a 0.2 increase gives 12 for both base and current.
	/// </summary>
	protected override void ModifyFactoryUnitValuesForCustomChanges()
	{
		shortRangeAttackDistanceBase = shortRangeAttackDistanceBase + (shortRangeAttackDistanceBase * COPassiveSkillManager2D.current.AirUnitRangeIncreasePercentage());
		longRangeAttackDistanceBase = longRangeAttackDistanceBase + (longRangeAttackDistanceBase * COPassiveSkillManager2D.current.AirUnitRangeIncreasePercentage());
		
		shortRangeAttackDistance = shortRangeAttackDistanceBase;
		longRangeAttackDistance = longRangeAttackDistanceBase;
		
		shortRangeDamageAmountBase = shortRangeDamageAmountBase + (shortRangeDamageAmountBase * COPassiveSkillManager2D.current.DamageIncreasePercentageOfUnits());
		
		shortRangeDamageAmount = shortRangeDamageAmountBase;
		
		longRangeDamageAmountBase = longRangeDamageAmountBase + (longRangeDamageAmountBase * COPassiveSkillManager2D.current.DamageIncreasePercentageOfUnits());
		
		longRangeDamageAmount = longRangeDamageAmountBase;
	}
	
	/// <summary>
	/// Caches the shadow transform and its starting X scale, and keeps the upgrade part hidden
	/// until the unit reaches level 3.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		
		shadowAnimTransform = shadowAnim.gameObject.transform;
		shadowAnimOriginalXScale = shadowAnimTransform.localScale.x;
		
		upgradePart.gameObject.SetActive (false);
	}
	
	/// <summary>
	/// At level 3 the upgrade part is shown and AdjustParts runs at once, so its animator starts
	/// with the same facing as the body.
	/// </summary>
	public override void InitFactoryUnit(FactoryUnitInfo rigInfo, string id, int unitLevel, bool showFlashing)
	{		
		base.InitFactoryUnit(rigInfo, id, unitLevel, showFlashing);
		
		if (unitLevel == 3)
		{
			upgradePart.gameObject.SetActive(true);
			upgradedToPart = true;
			AdjustParts();
		}
	}
	
	/// <summary>
	/// Same level-3 handling as InitFactoryUnit, plus a flash component on the newly revealed part.
	/// </summary>
	public override void UpdateFactoryUnit(FactoryUnitInfo rigInfo, int level)
	{
		base.UpdateFactoryUnit(rigInfo, level);
		
		if (level == 3)
		{
			upgradePart.gameObject.SetActive (true);
			upgradedToPart = true;
			AdjustParts();
			
			AttachFlashing(upgradePart.gameObject);
		}
	}
	
	private void AttachFlashing(GameObject obj)
	{
		AddedBodyPartFlash flasher = obj.AddComponent<AddedBodyPartFlash>();
	}
	
	/// <summary>
	/// SetupRangeAttackRange sizes the range objects. unitStarted is what TakeDamage checks before
	/// applying hits. The damage ID becomes "BattleShip|" plus towerID, e.g. "BattleShip|7".
	/// </summary>
	protected override void Start()
	{
		base.Start();
		
		SetupRangeAttackRange();
		
		unitStarted = true;
		
		minimumRange.ShowSprite( false );
		
		damageCauserID = "BattleShip|" + towerID;
	}
	
	/// <summary>
	/// Mirrors the body and shadow by the sign of direction.x and overwrites currentMoveDirectionX
	/// with ±animOriginalXScale. Whichever of Flip and SelectWalkAnimation runs last decides the
	/// stored X that CreateWeaponOutput later reads.
	/// </summary>
	protected override void Flip(Vector3 direction)
	{
		if (direction.x < 0)
		{
			currentMoveDirectionX = -1f * animOriginalXScale;
			animTransform.localScale = new Vector3(-1f * animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
			
			shadowAnimTransform.localScale = new Vector3(-1f * shadowAnimOriginalXScale, shadowAnimTransform.localScale.y, shadowAnimTransform.localScale.z);
		}
		else if (direction.x >= 0)
		{
			currentMoveDirectionX = animOriginalXScale;
			animTransform.localScale = new Vector3(animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
			
			shadowAnimTransform.localScale = new Vector3(shadowAnimOriginalXScale, shadowAnimTransform.localScale.y, shadowAnimTransform.localScale.z);
		}
		
	}
	
	/// <summary>
	/// Resends the stored facing to every animator, for example after the upgrade part appears. A
	/// zero Y is still replaced by 0.001 in the field itself.
	/// </summary>
	private void AdjustParts()
	{
		//this is just adjusting the parts based on dirextion, we do not actually need change our current directions
		float absX = Mathf.Abs(currentMoveDirectionX);
		// An exact 0 Y becomes 0.001, so the animator always receives a value with a sign.
		if (currentMoveDirectionY == 0f)
		{
			currentMoveDirectionY = 0.001f;
		}
		
		// Exact 0.2 and 0.8 are shifted to 0.21 and 0.81, so the animator never gets those exact
		// boundary values.
		if (absX == 0.2f)
		{
			absX = 0.21f;
		}
		
		if (absX == 0.8f)
		{
			absX = 0.81f;
		}
		
		anim.SetFloat("MoveDirectionY", currentMoveDirectionY);
		anim.SetFloat("MoveDirectionX", absX);
		
		shadowAnim.SetFloat("MoveDirectionY", currentMoveDirectionY);
		shadowAnim.SetFloat("MoveDirectionX", absX);
		
		if (upgradedToPart)
		{
			upgradePart.SetFloat("MoveDirectionY", currentMoveDirectionY);
			upgradePart.SetFloat("MoveDirectionX", absX);
		}
	}
	
	/// <summary>
	/// Stores the raw direction, then sends |x| and the adjusted y to the body, shadow and upgrade
	/// animators. For example, (-0.6, 0) sends Y 0.001 and X 0.6, while the stored X stays -0.6.
	/// </summary>
	protected override void SelectWalkAnimation (Vector3 direction)
	{
		currentMoveDirectionY = direction.y;
		currentMoveDirectionX = direction.x;
		
		float absX = Mathf.Abs(currentMoveDirectionX);
		
		if (currentMoveDirectionY == 0f)
		{
			currentMoveDirectionY = 0.001f;
		}
		
		if (absX == 0.2f)
		{
			absX = 0.21f;
		}
		
		if (absX == 0.8f)
		{
			absX = 0.81f;
		}
		
		anim.SetFloat("MoveDirectionY", currentMoveDirectionY);
		anim.SetFloat("MoveDirectionX", absX);
		
		shadowAnim.SetFloat("MoveDirectionY", currentMoveDirectionY);
		shadowAnim.SetFloat("MoveDirectionX", absX);
		
		if (upgradedToPart)
		{
			upgradePart.SetFloat("MoveDirectionY", currentMoveDirectionY);
			upgradePart.SetFloat("MoveDirectionX", absX);
		}
	}
	
	public override void ShowUnitSelectedGroundEffect()
	{
		minimumRange.ShowSprite( true );
		
		base.ShowUnitSelectedGroundEffect();
	}
	
	public override void HideUnitSelectedGroundEffect()
	{
		minimumRange.ShowSprite( false );
		
		base.HideUnitSelectedGroundEffect();
	}
	
	
	
	/// <summary>
	/// Because the MovingToLocation check is a separate if, a unit that arrives and turns Idle in
	/// it also runs the Idle branch later in the same tick.
	/// </summary>
	protected override void FixedUpdate()
	{
		{
			if (isAlive)
			{
				if (currentAction == FactoryUnitAction.MovingToLocation)
				{
					Vector3 s1Dir = (moveToPosition - trans.position).normalized;
					
					SelectWalkAnimation(s1Dir);
					Flip(s1Dir);
					
					// The step is capped per physics tick; e.g. speed 2 with a fixedDeltaTime of
					// 0.02 moves at most 0.04 units.
					trans.position = Vector3.MoveTowards(trans.position, moveToPosition, movingSpeed * Time.fixedDeltaTime);
					if (Vector3.Distance(trans.position, moveToPosition) <= distanceToChangeToNextPathPoint)
					{
						MoveToLocationDone();
					}
				}
				
				if (currentAction == FactoryUnitAction.Intercepting)
				{
					Vector3 s2Dir =  (moveToPosition - trans.position).normalized;
					
					SelectWalkAnimation(s2Dir);
					Flip(s2Dir);
					
					trans.position = Vector3.MoveTowards(trans.position, moveToPosition, movingSpeed * Time.fixedDeltaTime);
					if (Vector3.Distance(trans.position, moveToPosition) <= distanceToChangeToNextPathPoint)
					{
						ReachedIntercptionPoint();
					}
					
					// While flying to an intercept point, the unit tries every 0.2 s to shoot
					// anything already inside attackRange.
					if (nextActionSelectTime < Time.time)
					{
						nextActionSelectTime = Time.time + actionSelectInterval;
						CheckForAttackMethodWhileIntercepting();
					}
				}
				else if (currentAction == FactoryUnitAction.Reloading)
				{
					// When the cooldown ends, AttackCreep either fires at the locked target again
					// or drops the lock and returns to Idle.
					if (nextShortRangeAttackAvailableTime < Time.time)
					{
						AttackCreep();
					}
				}
				else if (currentAction == FactoryUnitAction.Idle)
				{
					RegenerateHealth();
										
					if (nextActionSelectTime < Time.time)
					{
						nextActionSelectTime = Time.time + actionSelectInterval;
						CheckForAttackMethod();
					}
					else if (lockedTargetRange == null)
					{
						CheckToMoveToCenter();
					}
				}
			}
			else
			{
				if (currentAction == FactoryUnitAction.Dead)
				{
					// The state is switched before cleanup, so death handling runs only on the
					// first tick after TakeDamage sets Dead.
					currentAction = FactoryUnitAction.DeadStateProcessed;
					
					CleanUpAfterDeath();
					
					HandleDeath();
				}
			}
		}
	}
	
	/// <summary>
	/// This fires only after a finished move or intercept has set interceptMovementHappend and the
	/// timer has run out; clearing the flag stops it from repeating.
	/// </summary>
	protected override void CheckToMoveToCenter()
	{
		if (interceptMovementHappend && moveToCenterCheckTime < Time.time)
		{
			UpdateMoveToCenterTimer();
			
			interceptMovementHappend = false;
			
			StartMoveToCenterBecauseUnitIsNearEdge();
		}
	}
	
	/// <summary>
	/// Picks a random point in a disc around the guard point: up rotated by an integer 0–359
	/// degrees, scaled by 0..holdingPositionRange. For example, 90 degrees and 2 give an offset of
	/// (-2, 0, 0). Melee challenges are rejected even when the unit is dead.
	/// </summary>
	public override void MoveToGuardRangeLocation(bool resetSpeed)
	{
		if (resetSpeed)
		{
			ResetDataAfterMahaRhikoOrderMove();
		}
		
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
		
		if (isAlive)
		{
			currentAction = FactoryUnitAction.MovingToLocation;
			
			moveToPosition = guardRangeObj.gameObject.transform.position + (Quaternion.Euler(0, 0, (float)(UnityEngine.Random.Range(0, 360))) * Vector3.up * (UnityEngine.Random.Range(0f, holdingPositionRange)));
			
			Vector3 randomizePosition = Vector3.zero;
			
			AudioManager.current.AU_GunShipMove(true, this);
		}
	}
	
	protected override void StartMoveToCenterBecauseUnitIsNearEdge()
	{
		MoveToGuardRangeLocation(false);
	}
	
	/// <summary>
	/// Arrival sets the flag that CheckToMoveToCenter waits for, and stops the movement sound
	/// started in MoveToGuardRangeLocation.
	/// </summary>
	protected override void MoveToLocationDone()
	{
		base.MoveToLocationDone();
		
		interceptMovementHappend = true;
		
		currentAction = FactoryUnitAction.Idle;
		
		AudioManager.current.AU_GunShipMove(false, this);
	}
	
	/// <summary>
	/// Aims halfway toward the creep's position at call time; e.g. a creep 10 units away gives a
	/// point 5 units along that line. The point does not follow the creep afterwards.
	/// </summary>
	private void InterceptCreepForRangeAttack(CreepAI2DBase creep)
	{
		currentAction = FactoryUnitAction.Intercepting;
		
		float interceptDistance = Vector3.Distance(creep.GetTransform().position, trans.position) * 0.5f;
		
		moveToPosition = ((creep.GetTransform().position - trans.position).normalized *interceptDistance) + trans.position;
	}
		
	private void ReachedIntercptionPoint()
	{
		interceptMovementHappend = true;
		
		currentAction = FactoryUnitAction.Idle;
	}
	
	/// <summary>
	/// Flip runs before SelectWalkAnimation, so currentMoveDirectionX ends as the normalized target
	/// X, which is what the muzzle choice in the Create*Output methods needs.
	/// </summary>
	private void LookAtLockedTarget(CreepAI2DBase target)
	{
		Vector3 lookDirection = (target.GetTransform().position - trans.position).normalized;
		
		Flip(lookDirection);
		SelectWalkAnimation(lookDirection);
	}
	
	private void GoBackToIdleAfterAttack()
	{
		// It also delays the next target search by actionSelectInterval.
		nextActionSelectTime = Time.time + actionSelectInterval; //this is done because player might have installed skills that decreases reload time
		currentAction = FactoryUnitAction.Idle;
	}
	
	public override void DropInCreepEnterScene(CreepAI2DBase newCreep, GameManager2D.UnitMovementType creepMovement)
	{
		guardRangeObj.DropInCreepEnterScene(newCreep);
	}
	
	/// <summary>
	/// Hits are ignored before Start has run, after death, or while the Morbius flag is set. The
	/// hit is scaled, e.g. 100 × 0.8 removes 80. A result at or below 0 marks the unit Dead for
	/// FixedUpdate to process.
	/// </summary>
	public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
	{
		if (isAlive && unitStarted && !takeNoDamageMorbiusTheftFieldEffect)
		{
			towerHealth = towerHealth - (damageAmount * damageReceivedReducePercentage);
			
			UpdateHealthBar();
			
			AudioManager.current.AU_UnitsTakeDamage();
			
			if (towerHealth <= 0f)
			{
				AudioManager.current.AU_UnitsDestroyed();
				isAlive = false;
				currentAction = FactoryUnitAction.Dead;
			}
		}
	}
	
	/// <summary>
	/// The point is random within a box of the collider's size, centred in x on the attackRange
	/// object and extending upward from it; e.g. a size of (2, 1) gives x in [-1, 1] and y in [0,
	/// 1].
	/// </summary>
	public override Vector3 GetPointInsideTower()
	{
		if (takeNoDamageMorbiusTheftFieldEffect)
		{
			return this.gameObject.GetComponentInChildren<COMorbiusTheftEffect>().GetAttackPoint();
		}
		else
		{
			Vector2 rigColliderSize = GetTowerBoxColliderSize();
			float xOff = rigColliderSize.x / 2f;
			float yOff = rigColliderSize.y / 2f;
			
			return (attackRange.gameObject.transform.position + new Vector3(-xOff + UnityEngine.Random.Range(0, (2f*xOff)), UnityEngine.Random.Range(0, (2f*yOff)), 0));
		}
	}
	
	/// <summary>
	/// The outer radius is the full short range, and the minimum ring is half of it, matching the
	/// band AttackCreep fires in.
	/// </summary>
	private void SetupRangeAttackRange()
	{
		attackRange.SetAttackRange(shortRangeAttackDistance);
		
		minimumRange.Init(shortRangeAttackDistance * 0.5f);
	}
	
	/// <summary>
	/// The long-range and short-range checks are independent, so one call can launch a heat seeker
	/// and also start a short-range attack.
	/// </summary>
	private void CheckForAttackMethod()
	{
		if (!ApplicationManager.StartLevel)
			return;
		
		if (nextLongRangeAttackAvailableTime < Time.time) //long range takes the priority against both air and ground units
		{
			CreepAI2DBase creepToAttack = null;
			creepToAttack = LookForACreepToAttackWithHeatSeeker();
			
			// The long-range cooldown only starts when a target was actually found.
			if (creepToAttack != null)
			{
				AttackCreepLongRange(creepToAttack);
			}
		}
		
		if (nextShortRangeAttackAvailableTime < Time.time)
		{
			CreepAI2DBase creepInAttackRange = null;
			if (lockedTargetRange != null)
			{				
				// The search passes the locked creep's ID (empty when nothing is locked) and half
				// the short range.
				creepInAttackRange = attackRange.GetCreepsInRangeShortRangeWeapon(lockedTargetRange.GetCreepID(), shortRangeAttackDistance * 0.5f);
			}
			else
			{
				creepInAttackRange = attackRange.GetCreepsInRangeShortRangeWeapon(string.Empty, shortRangeAttackDistance * 0.5f);
			}
			
			
			if (creepInAttackRange != null)
			{
				lockedTargetRange = creepInAttackRange;	
				
				AttackCreep();
			}
			else
			{
				// When nothing is in attackRange, the guard range is searched next; the result is
				// fired on if it is close enough, or intercepted if it sits within
				// holdingPositionRange of the guard point.
				if (lockedTargetRange != null)
				{
					creepInAttackRange = guardRangeObj.GetCreepInGuardRange(lockedTargetRange.GetCreepID(), GameManager2D.UnitMovementType.Air);
				}
				else
				{
					creepInAttackRange = guardRangeObj.GetCreepInGuardRange(string.Empty);
				}
				
				if (creepInAttackRange != null)
				{
					if (creepInAttackRange.IsAlive())
					{
						// Collider adjustment is subtracted first; e.g. distance 6, adjustment 1
						// and short range 5 gives 5 ≤ 5, so it fires.
						if (Vector3.Distance(trans.position, creepInAttackRange.GetTransform().position) - creepInAttackRange.CreepColliderAdjustment <= shortRangeAttackDistance)
						{
							lockedTargetRange = creepInAttackRange;	
							
							AttackCreep();
						}
						else if (Vector3.Distance(guardRangeObj.transform.position, creepInAttackRange.GetTransform().position) - creepInAttackRange.CreepColliderAdjustment <= holdingPositionRange)
						{
							InterceptCreepForRangeAttack(creepInAttackRange);
						}
					}
				}
				else
				{
					// The lock is cleared only when the guard range returns nothing; a dead or
					// out-of-reach result leaves it in place.
					lockedTargetRange = null;
				}
			}
		}
	}
	
	/// <summary>
	/// Air targets take priority; ground targets are only searched when no air target qualifies.
	/// </summary>
	private CreepAI2DBase LookForACreepToAttackWithHeatSeeker()
	{
		CreepAI2DBase creepToAttack = null;
		
		creepToAttack = GetAirCreepforAttack();
		if( creepToAttack == null )
		{
			creepToAttack = GetGroundCreepforAttack();
		}
		
		return ( creepToAttack );
	}
	
	/// <summary>
	/// Walks the dictionary backwards by index, and each ElementAt call enumerates from the start.
	/// Candidates must be alive, unshielded, not invincible, visible, and farther than 0.3 × long
	/// range (more than 3 units when the long range is 10). A Korishiya-affected creep is returned
	/// at once; otherwise one candidate is picked at random.
	/// </summary>
	private CreepAI2DBase GetGroundCreepforAttack()
	{
		Dictionary<string, CreepAI2DBase> playingCreeps = GameManager2D.current.GetPlayingCreepsDictionary;
		
		List<CreepAI2DBase> possibleTargets = new List<CreepAI2DBase>();
		
		CreepAI2DBase creepInDic = null;
		
		for (int creepArrayIndex = playingCreeps.Count - 1; creepArrayIndex >= 0; creepArrayIndex--)
		{
			creepInDic = playingCreeps.ElementAt(creepArrayIndex).Value;
			
			if (creepInDic != null && creepInDic.IsAlive() && !creepInDic.IsShieldActive() && !creepInDic.IsInvincible() && creepInDic.isVisible())
			{
				if (Vector3.Distance(GetCenter(), creepInDic.GetCenter()) > 0.3f * longRangeAttackDistance)
				{
					//check for ground only, movement type ground and NOTMoving
					
					if (creepInDic.creepMovement == GameManager2D.UnitMovementType.Ground || creepInDic.creepMovement == GameManager2D.UnitMovementType.NOTMoving)
					{
						if( creepInDic.IsKorishiyaEffectActive() )
						{
							return( creepInDic );
						}
						
						possibleTargets.Add(creepInDic);
					}
				}
			}
		}
		
		if (possibleTargets.Count > 0)
		{
			return( possibleTargets[UnityEngine.Random.Range(0, possibleTargets.Count)] );
		}
		else
		{
			return (null);
		}
	}
	
	/// <summary>
	/// Has fewer filters than the ground search: no shield or visibility checks. The Korishiya
	/// check comes before the movement-type check, so an affected creep of any movement type is
	/// returned here.
	/// </summary>
	private CreepAI2DBase GetAirCreepforAttack()
	{
		Dictionary<string, CreepAI2DBase> playingCreeps = GameManager2D.current.GetPlayingCreepsDictionary;
		
		List<CreepAI2DBase> possibleTargets = new List<CreepAI2DBase>();
		
		CreepAI2DBase creepInDic = null;
		
		for (int creepArrayIndex = playingCreeps.Count - 1; creepArrayIndex >= 0; creepArrayIndex--)
		{
			creepInDic = playingCreeps.ElementAt(creepArrayIndex).Value;
			if (creepInDic != null && creepInDic.IsAlive() && !creepInDic.IsInvincible())
			{
				if (Vector3.Distance(GetCenter(), creepInDic.GetCenter()) > 0.3f * longRangeAttackDistance)
				{
					if( creepInDic.IsKorishiyaEffectActive() )
					{
						return( creepInDic );
					}
					
					if (creepInDic.creepMovement == GameManager2D.UnitMovementType.Air)
					{
						possibleTargets.Add(creepInDic);
					}
				}
			}
		}
		
		if (possibleTargets.Count > 0)
		{
			return( possibleTargets[UnityEngine.Random.Range(0, possibleTargets.Count)] );
		}
		else
		{
			return (null);
		}
	}
	
	/// <summary>
	/// Any creep found here ends the interception, because AttackCreep always leaves the unit
	/// either Reloading or Idle.
	/// </summary>
	private void CheckForAttackMethodWhileIntercepting()
	{
		if (!ApplicationManager.StartLevel)
			return;
		
		if (nextShortRangeAttackAvailableTime < Time.time)
		{
			CreepAI2DBase creepInGuardRange = null;
			
			creepInGuardRange = attackRange.GetCreepsInRange(string.Empty);
			
			if (creepInGuardRange != null)
			{
				lockedTargetRange = creepInGuardRange;	
				
				AttackCreep();
			}
			else
			{
				lockedTargetRange = null;
			}
		}
	}
	
	
	
	/// <summary>
	/// Air targets fire anywhere within short range, measured from center. Other targets must lie
	/// between half and full short range, measured from trans. For example, with range 6 and
	/// adjustment 0.5, a ground creep 2.5 away gives 2.0 (too close, lock dropped), while one 5
	/// away gives 4.5 and fires.
	/// </summary>
	private void AttackCreep()
	{
		if (lockedTargetRange != null)
		{
			if (lockedTargetRange.IsAlive())
			{
				if (lockedTargetRange.creepMovement == GameManager2D.UnitMovementType.Air && Vector3.Distance(center.position, lockedTargetRange.GetCenter()) - lockedTargetRange.CreepColliderAdjustment < shortRangeAttackDistance)
				{
					currentAttackDuration = 0f;
					
					LookAtLockedTarget(lockedTargetRange);
					
					currentAction = FactoryUnitAction.Reloading;
					
					nextShortRangeAttackAvailableTime = Time.time + shortRangeAttackReloadTime;
					
					CreateWeaponOutput();
					
					AudioManager.current.AU_SwammerAttack();
				}
				else if (Vector3.Distance(trans.position, lockedTargetRange.GetCenter()) - lockedTargetRange.CreepColliderAdjustment < shortRangeAttackDistance && Vector3.Distance(trans.position, lockedTargetRange.GetCenter()) - lockedTargetRange.CreepColliderAdjustment > shortRangeAttackDistance * 0.5 )
				{
					currentAttackDuration = 0f;
					
					LookAtLockedTarget(lockedTargetRange);
					
					currentAction = FactoryUnitAction.Reloading;
					
					nextShortRangeAttackAvailableTime = Time.time + shortRangeAttackReloadTime;
					
					CreateWeaponOutput();
					
					AudioManager.current.AU_SwammerAttack();
				}
				else
				{
					lockedTargetRange = null;
					
					GoBackToIdleAfterAttack();
				}
			}
			else
			{
				lockedTargetRange = null;
				
				GoBackToIdleAfterAttack();
			}
		}
		else
		{
			GoBackToIdleAfterAttack();
		}
	}
	
	/// <summary>
	/// Firing does not change currentAction, so it can happen alongside a short-range attack or an
	/// Idle state.
	/// </summary>
	private void AttackCreepLongRange(CreepAI2DBase creep)
	{
		if (creep != null)
		{
			if (creep.IsAlive())
			{
				LookAtLockedTarget(creep);
				
				nextLongRangeAttackAvailableTime = Time.time + longRangeAttackReloadTime;
				
				CreateLongRangeOutput(creep);
				
				AudioManager.current.AU_GunShipAttackLongRange();
			}
		}
	}
	
	/// <summary>
	/// The sign of Y picks the south or north set. |X| ≥ 0.8 selects W, 0.2 ≤ |X| &lt; 0.8 selects
	/// SW or NW, and anything else selects S or N. Both X signs share the same transforms.
	/// </summary>
	private void CreateWeaponOutput()
	{
		Vector3 attackPt1 = Vector3.zero;
		
		Vector3 attackPt2 = Vector3.zero;
		
		if (currentMoveDirectionY < 0f)
		{
			if (currentMoveDirectionX >= 0.8f)
			{
				attackPt1 = attackPoint_W1.position;
				attackPt2 = attackPoint_W2.position;
			}
			else if (currentMoveDirectionX <= -0.8f)
			{
				attackPt1 = attackPoint_W1.position;
				attackPt2 = attackPoint_W2.position;
			}
			else if (currentMoveDirectionX >= 0.2 && currentMoveDirectionX < 0.8)
			{
				attackPt1 = attackPoint_SW1.position;
				attackPt2 = attackPoint_SW2.position;
			}
			else if (currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f)
			{
				attackPt1 = attackPoint_SW1.position;
				attackPt2 = attackPoint_SW2.position;
			}
			else
			{
				attackPt1 = attackPoint_S1.position;
				attackPt2 = attackPoint_S2.position;
			}
		}
		else
		{
			if (currentMoveDirectionX >= 0.8f)
			{
				attackPt1 = attackPoint_W1.position;
				attackPt2 = attackPoint_W2.position;
			}
			else if (currentMoveDirectionX <= -0.8f)
			{
				attackPt1 = attackPoint_W1.position;
				attackPt2 = attackPoint_W2.position;
			}
			else if (currentMoveDirectionX >= 0.2 && currentMoveDirectionX < 0.8)
			{			
				attackPt1 = attackPoint_NW1.position;
				attackPt2 = attackPoint_NW2.position;
			}
			else if (currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f)
			{
				attackPt1 = attackPoint_NW1.position;
				attackPt2 = attackPoint_NW2.position;
			}
			else
			{
				attackPt1 = attackPoint_N1.position;
				attackPt2 = attackPoint_N2.position;
			}
		}
		
		Vector3 targetPoint = lockedTargetRange.PointWithinCollider();
		// The second bullet flies parallel to the first for the same distance; e.g. pt1 (0,0), pt2
		// (0,1) and target (4,0) give a second target of (4,1).
		Vector3 firstBulletTargetPoint = (targetPoint - attackPt1).normalized;
		float distanceToTarget = Vector3.Distance(targetPoint, attackPt1);
		Vector3 secondBulletTargetPoint = attackPt2 + (firstBulletTargetPoint * distanceToTarget);
		
		RigRocketToPoint firstBullet = ObjectPoolManager.CreatePooled( bulletPrefab, attackPt1, Quaternion.identity ).GetComponent<RigRocketToPoint>();
		
		firstBullet.Init( targetPoint, shortRangeDamageAmount, shortRangeAreaOfEffect, damageCauserID );
		
		firstBullet = ObjectPoolManager.CreatePooled( bulletPrefab, attackPt2, Quaternion.identity ).GetComponent<RigRocketToPoint>();
		
		firstBullet.Init( secondBulletTargetPoint, shortRangeDamageAmount, shortRangeAreaOfEffect, damageCauserID );
	}
	
	/// <summary>
	/// Uses the same sector rules as CreateWeaponOutput but a single launch point. The heat seeker
	/// receives the creep itself rather than a fixed point.
	/// </summary>
	private void CreateLongRangeOutput(CreepAI2DBase creep)
	{
		Vector3 attackPt1 = Vector3.zero;
		if (currentMoveDirectionY < 0f)
		{
			if (currentMoveDirectionX >= 0.8f)
			{
				attackPt1 = attackPointHeatSeeker_W.position;
			}
			else if (currentMoveDirectionX <= -0.8f)
			{
				attackPt1 = attackPointHeatSeeker_W.position;
			}
			else if (currentMoveDirectionX >= 0.2 && currentMoveDirectionX < 0.8)
			{
				attackPt1 = attackPointHeatSeeker_SW.position;
			}
			else if (currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f)
			{
				attackPt1 = attackPointHeatSeeker_SW.position;
			}
			else
			{
				attackPt1 = attackPointHeatSeeker_S.position;
			}
		}
		else
		{
			if (currentMoveDirectionX >= 0.8f)
			{
				attackPt1 = attackPointHeatSeeker_W.position;
				
			}
			else if (currentMoveDirectionX <= -0.8f)
			{
				attackPt1 = attackPointHeatSeeker_W.position;
				
			}
			else if (currentMoveDirectionX >= 0.2 && currentMoveDirectionX < 0.8)
			{			
				attackPt1 = attackPointHeatSeeker_NW.position;
			}
			else if (currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f)
			{
				attackPt1 = attackPointHeatSeeker_NW.position;
			}
			else
			{
				attackPt1 = attackPointHeatSeeker_N.position;
			}
		}
		
		TowerHeatSeeker bullet = ObjectPoolManager.CreatePooled( heatSeekerPrefab, attackPt1, Quaternion.identity ).GetComponent<TowerHeatSeeker>();
		bullet.Init (creep, longRangeDamageAmount, longRangeAreaOfEffect, damageCauserID);		
	}
	
	/// <summary>
	/// The empty body means this slow effect has no effect on this unit.
	/// </summary>
	public override void SubBoss02Splash_MoveSpeedSlow_AddEffect(float speedSlowPercentage, ref float actualSlowedAmount)
	{
		
	}
	
	public override void SubBoss02Splash_MoveSpeedSlow_Removeffect(float actualSlowedAmount)
	{
		
	}
	
	/// <summary>
	/// The effect is refused while the unit is moving under the MahaRhiko order.
	/// </summary>
	public override bool CanApplySheharaZaneEffect()
	{
		return(!movingUnderMahaRhikoOrder);
	}
	
	/// <summary>
	/// Reload times drop by base × pct; e.g. base 1.0 with pct 0.25 leaves 0.75. Moving speed rises
	/// by movingSpeedBase × pct.
	/// </summary>
	public override void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct)
	{
		sheharaZaneEffectApplied = true;
		
		shortRangeAttackReloadTime -= (shortRangeAttackReloadTimeBase * rateOfFireIncreasePct);
		longRangeAttackReloadTime -= (longRangeAttackReloadTimeBase * rateOfFireIncreasePct);
		
		movingSpeed += (movingSpeedBase * movingSpeedIncreasePct);
	}
	
	/// <summary>
	/// The flag stops a second removal from subtracting speed again. Reload times are reset
	/// straight to their base values, while speed is reduced by the same amount that was added.
	/// </summary>
	public override void RemoveEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct)
	{
		if (sheharaZaneEffectApplied)
		{
			sheharaZaneEffectApplied = false;
			
			shortRangeAttackReloadTime = shortRangeAttackReloadTimeBase;
			longRangeAttackReloadTime = longRangeAttackReloadTimeBase;
			
			movingSpeed -= (movingSpeedBase * movingSpeedIncreasePct);
		}
	}
	
	/// <summary>
	/// Drops the scene references before the base class cleanup runs.
	/// </summary>
	public override void OnDestroy ()
	{
		lockedTargetRange = null;
		
		shadowAnimTransform = null;
		
		attackRange = null;
		
		attackRange = null;
		
		attackPoint_N1 = null;
		attackPoint_N2 = null;
		
		attackPoint_NW1 = null;
		attackPoint_NW2 = null;
		
		attackPoint_W1 = null;
		attackPoint_W2 = null;
		
		attackPoint_SW1 = null;
		attackPoint_SW2 = null;
		
		attackPoint_S1 = null;
		attackPoint_S2 = null;
		
		bulletPrefab = null;
		
		attackPointHeatSeeker_N = null;
		attackPointHeatSeeker_NW = null;
		attackPointHeatSeeker_W = null;
		attackPointHeatSeeker_SW = null;
		attackPointHeatSeeker_S = null;
		
		heatSeekerPrefab = null;
		
		shadowAnim = null;
		shadowAnimTransform = null;
		minimumRange = null;
		upgradePart = null;
		
		base.OnDestroy ();
	}
}
