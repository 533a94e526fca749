/*
 * Drives a ground combat rig as a state machine on currentAction, switching between tiered melee
 * strikes, tiered rocket attacks, a player-targeted field effect and ordered movement. FixedUpdate
 * walks A* paths for MovingToLocation and Intercepting. While Idle, it retries deferred
 * field-effect or move requests before choosing an attack every actionSelectInterval seconds
 * through CheckForAttackMethod. Starting an attack mostly sets animator parameters; the rocket,
 * melee hits, applicator spawn, cooldown reset and return to Idle happen later in
 * AnimationCompleted, keyed by event IDs. Melee engagement runs both ways: the rig challenges
 * creeps in its guard range and paths to them, and creeps challenge the rig and receive
 * neighbouring pathfinding nodes as slots, with withdrawals and deaths clearing those records.
 */
using UnityEngine;
using System.Collections.Generic;
using Pathfinding;
using System.Globalization;

public class RigDozer2D : RigBase2D
{
	/// <summary>
	/// The integer value of a member is sent to the animator as AnimState for Idle,
	/// MovingToLocation, LongRange and Melee, so reordering or inserting members changes which
	/// animation plays. Dead is set first, and FixedUpdate then moves it to DeadStateProcessed once
	/// cleanup has run, so cleanup happens once.
	/// </summary>
	public enum RigCurrentAction
	{
		Idle,
		MovingToLocation,
		LongRange,
		Melee,
		Reloading,
		Intercepting,
		MeleeWating,
		CalculatingPathToMove,
		Dead,
		DeadStateProcessed,
		ApplyingFieldEffect
	}
	
	/// <summary>
	/// FixedUpdate, CheckForAttackMethod, MoveToLocation and AnimationCompleted all branch on this
	/// value, and most transitions also push it to the animator.
	/// </summary>
	public RigCurrentAction currentAction;
	
	/// <summary>
	/// The range area supplies rocket targets, while the melee range supplies creeps already close
	/// enough to hit without pathing.
	/// </summary>
	public RigAttackRange rigRangeAttackArea;
	public RigAttackRange meleeAttackRange;
	
	/// <summary>
	/// Set when a creep is taken straight from meleeAttackRange rather than through a challenge;
	/// GoBackToIdleAfterAttack then drops lockedTargetMelee so the next selection picks afresh.
	/// </summary>
	private bool attackingEvasiveCreep;
	
	/// <summary>
	/// Minimum time in seconds between decisions in the Idle branch of FixedUpdate;
	/// nextActionSelectTime holds the earliest next decision, and GoBackToIdleAfterAttack also
	/// pushes it forward.
	/// </summary>
	private float actionSelectInterval = 0.2f;
	private float nextActionSelectTime;
	
	/// <summary>
	/// Kept between volleys, and its ID is handed to rigRangeAttackArea.GetCreepsInRange; cleared
	/// when the query finds nothing or the creep is dead.
	/// </summary>
	private CreepAI2DBase lockedTargetRange;
	
	private CreepAI2DBase lockedTargetMelee;
	
	/// <summary>
	/// Toggles between 1 and -1 on each launch, so consecutive rockets and field-effect launches
	/// alternate between the two points of the front or back pair; both launch paths share it.
	/// </summary>
	private int currentAttackPoint = 1;
	public GameObject rocket;
	public Transform backAttackPoint1;
	public Transform backAttackPoint2;
	public Transform frontAttackPoint1;
	public Transform frontAttackPoint2;

	/// <summary>
	/// IDs of creeps that reported they started hitting this rig, each stored once; a random living
	/// one becomes the melee target when a challenge is accepted and no other target is at hand.
	/// </summary>
	private List<string> unitsThatAreMeleeAttackingMe;

	public GameObject dozerRigEffectApplicatorPrefab;
	
	//Melee (Tower Melee)
	private List<Vector3> meleeAttackPositionSlots = new List<Vector3>();
	/// <summary>
	/// Parallel to meleeAttackPositionSlots: index i holds the ID of the creep assigned to position
	/// i, or an empty string when that slot is free.
	/// </summary>
	private List<string> meleeAttackingCreepsSlots = new List<string>();
	
	private int meleeAttackTypeID = 1;
	/// <summary>
	/// Earliest Time.time at which each melee tier may be used again; ResetMeleeAttackTimes sets
	/// them and CheckMeleeAttackTimeAvailability compares them.
	/// </summary>
	private float nextMeleeAttackAvailableTime1;
	private float nextMeleeAttackAvailableTime2;
	private float nextMeleeAttackAvailableTime3;
	private float nextMeleeAttackAvailableTime4;
	
	/// <summary>
	/// Tier flags come from how many '|' entries attackParameters1 holds; a tier whose flag is
	/// false is never selected.
	/// </summary>
	private bool meleeAttack_1_Avaliable;
	private float meleeDamageAmount1;
	private float meleeAttackReloadTime1;
	
	private bool meleeAttack_2_Avaliable;
	private float meleeDamageAmount2;
	private float meleeAttackReloadTime2;
	
	private bool meleeAttack_3_Avaliable;
	private float meleeDamageAmount3;
	private float meleeAttackReloadTime3;
	
	private bool meleeAttack_4_Avaliable;
	private float meleeDamageAmount4;
	private float meleeAttackReloadTime4;
	
	//SheharaZane Skill
	private float meleeAttackReloadTime1Base = 0;
	/// <summary>
	/// These bases, together with the tier 1 base, keep the parsed reload times so the rate-of-fire
	/// effect can subtract a share of them and its removal can restore the exact values.
	/// </summary>
	private float meleeAttackReloadTime2Base = 0;
	private float meleeAttackReloadTime3Base = 0;
	private float meleeAttackReloadTime4Base = 0;
	
	//Ranged (Long)
	private Vector3 filedEffectRequestedLocation = Vector3.zero;
	/// <summary>
	/// Destination held while a move order is deferred; FixedUpdate's Idle branch replays it
	/// together with moveToLocationRequestedShowGuardRange.
	/// </summary>
	private Vector3 moveToLocationRequestedPosition = Vector3.zero;
	
	/// <summary>
	/// Rocket tier chosen by CheckRangeAttackTimeAvailability; it is sent to the animator as
	/// AttackType and picks the firing sound.
	/// </summary>
	private int rangeAttackTypeID = 2;
	
	/// <summary>
	/// Earliest Time.time for each rocket tier; ResetRangeAttackTimes sets them when a volley's end
	/// event arrives.
	/// </summary>
	private float nextRangeAttackAvailableTime1;
	private float nextRangeAttackAvailableTime2;

	private bool rangeAttack_1_Avaliable;
	private float rangeDamageAmount1;
	private float rangeAttackReloadTime1;
	/// <summary>
	/// Splash size handed to the rocket through longRangeAreaOfEffect when this tier is chosen.
	/// </summary>
	private float areaOfEffect1;
	
	private bool rangeAttack_2_Avaliable;
	private float rangeDamageAmount2;
	private float rangeAttackReloadTime2;
	private float areaOfEffect2;
	
	//SheharaZane Skill
	private float rangeAttackReloadTime1Base = 0;
	/// <summary>
	/// Parsed rocket reload times kept for the rate-of-fire effect, alongside the tier 1 value.
	/// </summary>
	private float rangeAttackReloadTime2Base = 0;

	public GameObject meleeHitEffect;
	
	/// <summary>
	/// Hit points for each melee animation event; AnimationCompleted uses the _F transform when
	/// currentMoveDirectionY is below zero and the _B transform otherwise.
	/// </summary>
	public Transform meleePoint_1_1_B;
	public Transform meleePoint_1_1_F;
	public Transform meleePoint_1_2_B;
	public Transform meleePoint_1_2_F;
	
	public Transform meleePoint_2_1_B;
	public Transform meleePoint_2_1_F;
	public Transform meleePoint_2_2_B;
	public Transform meleePoint_2_2_F;
	
	public Transform meleePoint_3_B;
	public Transform meleePoint_3_F;
	
	public Transform meleePoint_4_1_B;
	public Transform meleePoint_4_1_F;
	public Transform meleePoint_4_2_B;
	public Transform meleePoint_4_2_F;
	public Transform meleePoint_4_3_B;
	public Transform meleePoint_4_3_F;

	/// <summary>
	/// Pending-request flags are set when an order arrives while the rig is busy or mid-animation,
	/// and consumed in FixedUpdate's Idle branch, field effect first.
	/// </summary>
	private bool filedEffectRequested = false;
	private bool moveToLocationRequested = false;
	private bool moveToLocationRequestedShowGuardRange = false;
	
	
	//------------------------------------------------------------------------------------------
	//Interface methods
	//------------------------------------------------------------------------------------------

	public override bool InformRigEffectActivated ()
	{
		// Only updates the icon popper, and returns true unconditionally.
		effectIconPoper.RigEffectActivate();
		return true;
	}

	public override void InformRigEffectDeactivated ()
	{
		effectIconPoper.RigEffectEnd();
	}
	
	/// <summary>
	/// Applies the field effect at once only when the animator is in an idle or walk tagged state
	/// and the rig is not in LongRange or Melee. Otherwise it stores the location, and FixedUpdate
	/// retries once the rig is Idle. The icon ends in both cases.
	/// </summary>
	public bool InformApplyRigEffect(Vector3 location)
	{

		AnimatorStateInfo asi = anim.GetCurrentAnimatorStateInfo(0);
		
		if(asi.IsTag("tag_Idle") || asi.IsTag("tag_Walk"))
		{
			if(currentAction != RigCurrentAction.LongRange && currentAction != RigCurrentAction.Melee)
			{
				filedEffectRequested = false;
				ActualApplyFieldEffect(location);
			}
			else
			{
				filedEffectRequested = true;
				filedEffectRequestedLocation = location;
			}
		}
		else
		{
			filedEffectRequested = true;
			filedEffectRequestedLocation = location;
		}

		effectIconPoper.RigEffectEnd();
		
		return true;
	}

	/// <summary>
	/// Only turns the rig toward the target and starts the animation. The applicator is spawned
	/// later, when AnimationCompleted receives event 4444, and event 400 returns the rig to Idle.
	/// The stored location is what CreateWeaponOutputForFieldEffect reads.
	/// </summary>
	private void ActualApplyFieldEffect(Vector3 location)
	{
		filedEffectRequestedLocation = location;

		currentAction = RigCurrentAction.ApplyingFieldEffect;
		
		Vector3 lookingAtPosition = Vector3.zero;
		
		Vector3 direction = (location - trans.position).normalized;
		Flip(direction);
		SelectWalkAnimation(direction);

		
		anim.SetInteger("AnimState",4);
		rangeAttackTypeID = 2;
		
		anim.speed = otherAnimationsSpeed;
	}

	/// <summary>
	/// Picks the launch point by the same rule as rockets, initialises a pooled
	/// RigDozerEffectApplicator with the rig's info, a 'Dozer|towerID' causer string and the
	/// requested location, then grants the CO experience.
	/// </summary>
	private void CreateWeaponOutputForFieldEffect()
	{
		Vector3 aoePosition = Vector3.zero;
		
		// A currentMoveDirectionY below zero selects the front pair; zero or above selects the
		// back pair. With currentAttackPoint at 1, this launch uses point 1 and sets it to -1, so
		// the next launch uses point 2 and sets it back to 1.
		if(currentMoveDirectionY < 0f)
		{
			if(currentAttackPoint == 1)
			{
				currentAttackPoint = -1;
				aoePosition = frontAttackPoint1.position;
			}
			else
			{
				currentAttackPoint = 1;
				aoePosition = frontAttackPoint2.position;
			}
		}
		else
		{
			if(currentAttackPoint == 1)
			{
				currentAttackPoint = -1;
				aoePosition = backAttackPoint1.position;
			}
			else
			{
				currentAttackPoint = 1;
				aoePosition = backAttackPoint2.position;
			}
		}
		
		RigDozerEffectApplicator rigDozerEffectApplicator = ObjectPoolManager.CreatePooled(dozerRigEffectApplicatorPrefab,aoePosition,Quaternion.identity).GetComponent<RigDozerEffectApplicator>();
		rigDozerEffectApplicator.Init(
			rigInfo,
			"Dozer" + "|" + towerID,
			filedEffectRequestedLocation
		);
		
		GiveExperienceToCOWhenUsingFieldEffect(teamId);
	}
	
	/// <summary>
	/// Tier damage and reload values are parsed after the base initialisation, from the rigInfo
	/// field.
	/// </summary>
	public override void InitRig (RigInfo rigInfo, COInfo coInfo, int teamId)
	{
		base.InitRig (rigInfo, coInfo, teamId);
		ProcessOtherParameters();
	}
	
	/// <summary>
	/// Both range bases grow by the passive skill percentage, and then the working values are reset
	/// to them: a base of 4 with 0.25 becomes 5. The visible attack range object is scaled to the
	/// long range on x and y.
	/// </summary>
	protected override void ModifyRigValuesForCustomChanges ()
	{
		longRangeAttackDistanceBase = longRangeAttackDistanceBase + (longRangeAttackDistanceBase * COPassiveSkillManager2D.current.GroundUnitRangeIncreasePercentage());
		longRangeAttackDistance = longRangeAttackDistanceBase;
		
		shortRangeAttackDistanceBase = shortRangeAttackDistanceBase + (shortRangeAttackDistanceBase * COPassiveSkillManager2D.current.GroundUnitRangeIncreasePercentage());
		shortRangeAttackDistance = shortRangeAttackDistanceBase;

		rigAttackRange.transform.localScale = new Vector3(longRangeAttackDistance,longRangeAttackDistance,1f);
		
		base.ModifyRigValuesForCustomChanges ();
	}
	
	/// <summary>
	/// attackParameters1 holds up to four '|'-separated melee tiers, each 'damage,reload', and
	/// attackParameters2 holds up to two rocket tiers. The entry count decides which tiers are
	/// enabled, and entries beyond four or two are ignored. Example: '10,2|25,5' enables melee
	/// tiers 1 and 2 with damages 10 and 25 and reloads of 2 and 5 seconds. An empty string leaves
	/// every tier disabled.
	/// </summary>
	private void ProcessOtherParameters()
	{
		char[] splitter1 = new char[]{'|'};
		char[] splitter2 = new char[]{','};
		
		//Melee
		meleeAttack_1_Avaliable = false;
		meleeAttack_2_Avaliable = false;
		meleeAttack_3_Avaliable = false;
		meleeAttack_4_Avaliable = false;
		if(rigInfo.attackParameters1.Length > 0)
		{
			string[] parameterL_1 = rigInfo.attackParameters1.Split(splitter1);
			
			if(parameterL_1.Length > 3)
			{
				meleeAttack_1_Avaliable = true;
				meleeAttack_2_Avaliable = true;
				meleeAttack_3_Avaliable = true;
				meleeAttack_4_Avaliable = true;
			}
			else if(parameterL_1.Length > 2)
			{
				meleeAttack_1_Avaliable = true;
				meleeAttack_2_Avaliable = true;
				meleeAttack_3_Avaliable = true;
			}
			else if(parameterL_1.Length > 1)
			{
				meleeAttack_1_Avaliable = true;
				meleeAttack_2_Avaliable = true;
			}
			else if(parameterL_1.Length == 1)
			{
				meleeAttack_1_Avaliable = true;
			}
			
			if(meleeAttack_1_Avaliable)
			{
				string[] parameterL_2 = parameterL_1[0].Split(splitter2);
				// The invariant culture keeps '.' as the decimal separator whatever the device
				// locale; a missing or non-numeric field makes float.Parse throw and stops the
				// remaining parsing.
				meleeDamageAmount1 = float.Parse(parameterL_2[0], CultureInfo.InvariantCulture);
				meleeAttackReloadTime1 = float.Parse(parameterL_2[1], CultureInfo.InvariantCulture);
				
				// This base copy is what the rate-of-fire effect scales and what its removal
				// restores.
				meleeAttackReloadTime1Base = meleeAttackReloadTime1;
			}
			if(meleeAttack_2_Avaliable)
			{
				string[] parameterL_2 = parameterL_1[1].Split(splitter2);
				meleeDamageAmount2 = float.Parse(parameterL_2[0], CultureInfo.InvariantCulture);
				meleeAttackReloadTime2 = float.Parse(parameterL_2[1], CultureInfo.InvariantCulture);
				
				meleeAttackReloadTime2Base = meleeAttackReloadTime2;
			}
			if(meleeAttack_3_Avaliable)
			{
				string[] parameterL_2 = parameterL_1[2].Split(splitter2);
				meleeDamageAmount3 = float.Parse(parameterL_2[0], CultureInfo.InvariantCulture);
				meleeAttackReloadTime3 = float.Parse(parameterL_2[1], CultureInfo.InvariantCulture);
				
				meleeAttackReloadTime3Base = meleeAttackReloadTime3;
			}
			if(meleeAttack_4_Avaliable)
			{
				string[] parameterL_2 = parameterL_1[3].Split(splitter2);
				meleeDamageAmount4 = float.Parse(parameterL_2[0], CultureInfo.InvariantCulture);
				meleeAttackReloadTime4 = float.Parse(parameterL_2[1], CultureInfo.InvariantCulture);
				
				meleeAttackReloadTime4Base = meleeAttackReloadTime4;
			}
		}
		
		//Range
		rangeAttack_1_Avaliable = false;
		rangeAttack_2_Avaliable = false;
		// Same scheme for rockets, but with three numbers per entry: '40,1.5,3' gives tier 1 a
		// damage of 40, an area of 1.5 and a 3 second reload.
		if(rigInfo.attackParameters2.Length > 0)
		{
			string[] parameterL_1 = rigInfo.attackParameters2.Split(splitter1);
			
			if(parameterL_1.Length > 1)
			{
				rangeAttack_1_Avaliable = true;
				rangeAttack_2_Avaliable = true;
			}
			else if(parameterL_1.Length == 1)
			{
				rangeAttack_1_Avaliable = true;
			}
			
			if(rangeAttack_1_Avaliable)
			{
				string[] parameterL_2 = parameterL_1[0].Split(splitter2);
				rangeDamageAmount1 = float.Parse(parameterL_2[0], CultureInfo.InvariantCulture);
				areaOfEffect1 = float.Parse(parameterL_2[1], CultureInfo.InvariantCulture);
				rangeAttackReloadTime1 = float.Parse(parameterL_2[2], CultureInfo.InvariantCulture);
				
				rangeAttackReloadTime1Base = rangeAttackReloadTime1;
			}
			if(rangeAttack_2_Avaliable)
			{
				string[] parameterL_2 = parameterL_1[1].Split(splitter2);
				rangeDamageAmount2 = float.Parse(parameterL_2[0], CultureInfo.InvariantCulture);
				areaOfEffect2 = float.Parse(parameterL_2[1], CultureInfo.InvariantCulture);
				rangeAttackReloadTime2 = float.Parse(parameterL_2[2], CultureInfo.InvariantCulture);
				
				rangeAttackReloadTime2Base = rangeAttackReloadTime2;
			}
		}
	}
	
	/// <summary>
	/// Mirrors the animation child by setting its x scale to plus or minus animOriginalXScale and
	/// its local x to plus or minus 0.19, and records the same sign in currentMoveDirectionX. A
	/// direction whose x is exactly zero counts as facing positive x.
	/// </summary>
	protected override void Flip(Vector3 direction)
	{
		
		if(direction.x < 0f)
		{
			currentMoveDirectionX = -1f * animOriginalXScale;
			
			animTransform.localScale = new Vector3(-1f * animOriginalXScale, animTransform.localScale.y,animTransform.localScale.z);
			animTransform.localPosition = new Vector3(-0.19f, animTransform.localPosition.y, 0f);
		}
		else if( direction.x >= 0f)
		{
			currentMoveDirectionX = animOriginalXScale;
			
			animTransform.localScale = new Vector3(animOriginalXScale, animTransform.localScale.y,animTransform.localScale.z);
			animTransform.localPosition = new Vector3(0.19f, animTransform.localPosition.y, 0f);
		}

	}
	
	/// <summary>
	/// Lists are created before base.Start. The ID gets a 'Dozer_' prefix plus a random suffix from
	/// 1000 to 9999, which makes a clash between rigs in challenge lists and causer strings
	/// unlikely. Cooldowns start from now, so no tier fires until its reload time has passed.
	/// </summary>
	protected override void Start ()
	{
		meleeChallangesReceived = new List<string>();
		unitsThatAreMeleeAttackingMe = new List<string>();
		towerID = "Dozer_" + towerID + "_" + Random.Range(1000,10000).ToString();
		currentAction = RigCurrentAction.Idle;
		initialWalkingAnimationSpeed = 1f;
		initialMovingSpeed = 1.2f;
		unitsMeleeAttackReach = 1f;
		base.Start();
		ToggleUnitSelectEffect(false);
		SetRangeAttackRange();
		SetGuardRangeRange();
		unitStarted = true;
		
		ResetMeleeAttackTimes(4);
		ResetRangeAttackTimes(2);
		RigHealthChanged();
	}
	
	/// <summary>
	/// Restarts every tier's cooldown from the moment play begins, so time spent before the start
	/// does not count toward reloads.
	/// </summary>
	public override void GameHasStarted ()
	{
		ResetMeleeAttackTimes(4);
		ResetRangeAttackTimes(2);
	}
	
	protected override void FixedUpdate()
	{
		if(isAlive)
		{
			CheckToDisplayAttackRange();
			
			// Each physics step moves at most movingSpeed times the fixed step toward
			// nextMovePoint: a speed of 1.2 with a 0.02 s step moves 0.024 units. Within
			// distanceToChangeToNextPathPoint, the waypoint advances, and passing the last one
			// calls MoveToLocationDone.
			if(currentAction == RigCurrentAction.MovingToLocation)
			{
				// path stays null until the seeker's result arrives, so the rig waits in place.
				if(path == null)
				{
					//We have no path to move
					return;
				}
				
				if (currentWaypoint >= path.vectorPath.Count)//Actual destination reached 
				{
					return;
				}
				
				Vector3 direction = (nextMovePoint - trans.position).normalized;
				
				Flip(direction);
				SelectWalkAnimation(direction);
				
				trans.position = Vector3.MoveTowards(trans.position,nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				
				if (Vector3.Distance (trans.position,nextMovePoint) <= distanceToChangeToNextPathPoint) {
						currentWaypoint++;
						
						if (currentWaypoint >= path.vectorPath.Count) {
								MoveToLocationDone ();
								return;
							//We reached the destination
						}
						// Select a new waypoint to move towards
						
						nextMovePoint = path.vectorPath [currentWaypoint];
				}
			}
			else if(currentAction == RigCurrentAction.Intercepting)
			{
				// Uses the same stepping as a move order, but the end of the path calls
				// ReachedMeleeFightPoint instead.
				if(path == null)
				{
					//We have no path to move
					return;
				}
				
				if (currentWaypoint >= path.vectorPath.Count)//Actual destination reached , path completed
				{
					return;
				}
				
				Vector3 direction = (nextMovePoint - trans.position).normalized;
				Flip(direction);
				SelectWalkAnimation(direction);
					
				trans.position = Vector3.MoveTowards(trans.position,nextMovePoint, movingSpeed * Time.fixedDeltaTime);
					
				if (Vector3.Distance (trans.position,nextMovePoint) <= distanceToChangeToNextPathPoint) 
				{
					currentWaypoint++;
					
					if(currentWaypoint >= path.vectorPath.Count)
					{
						ReachedMeleeFightPoint();
						return;
					} 
						
					nextMovePoint = path.vectorPath[currentWaypoint];
					
				}
			}
			else if(currentAction == RigCurrentAction.Idle)
			{
				// Health regenerates only in this branch. Decisions are made at most once per
				// actionSelectInterval, in priority order: deferred field effect, deferred move,
				// then attack selection.
				RegenerateHealth();
				
				// If the animator is still in a non-idle, non-walk state, the request stays
				// pending and is retried after the next interval; the return still blocks moves
				// and attacks meanwhile.
				if(filedEffectRequested && nextActionSelectTime < Time.time)
				{
					
					nextActionSelectTime = Time.time + actionSelectInterval;
					
					AnimatorStateInfo asi = anim.GetCurrentAnimatorStateInfo(0);
					
					if(asi.IsTag("tag_Idle") || asi.IsTag("tag_Walk"))
					{
						filedEffectRequested = false;
						ActualApplyFieldEffect(filedEffectRequestedLocation);
					}

					return;
				}
				
				if(moveToLocationRequested && nextActionSelectTime < Time.time)
				{
					nextActionSelectTime = Time.time + actionSelectInterval;
					// MoveToLocation clears moveToLocationRequested when it can run, and stores
					// the request again if it is still blocked.
					MoveToLocation(moveToLocationRequestedPosition,moveToLocationRequestedShowGuardRange);
					return;
				}
				
				if(nextActionSelectTime < Time.time)
				{
					nextActionSelectTime = Time.time + actionSelectInterval;
					CheckForAttackMethod();
				} 
				else 
				{
					//Idle handling
					if(!filedEffectRequested && !moveToLocationRequested && lockedTargetMelee == null && lockedTargetRange == null && !meleeChallangeAccepted)
						CheckToMoveToCenter();
				}
			}
		}
		else
		{
			// Death is processed in two steps. Whatever marks the rig Dead, the next FixedUpdate
			// runs cleanup once and moves to DeadStateProcessed so it never repeats; any other
			// state of a dead rig is first turned into Dead.
			if(currentAction == RigCurrentAction.Dead)
			{
				currentAction = RigCurrentAction.DeadStateProcessed;
				ToggleUnitSelectEffect(false);
				RemoveGuardRangeGroundEffect();
				
				CleanUpAfterDeath();

				HandleHeath();
			}
			else if(currentAction != RigCurrentAction.Dead && currentAction != RigCurrentAction.DeadStateProcessed)
			{
				currentAction = RigCurrentAction.Dead;
			}
		}
	}
	
	/// <summary>
	/// Group selections only light the selection effect. A single selection also shows the guard
	/// range, at the travel destination while moving and at the current guard position otherwise.
	/// </summary>
	public override void UserSelectedTower(bool forGroupMovement)
	{
		if(isAlive)
		{
			ToggleUnitSelectEffect(true);
			
			if(!forGroupMovement)
			{
				if(currentAction == RigCurrentAction.MovingToLocation)
				{
					ShowGuardRangeGroundEffectForMoving();
				}
				else
				{
					ShowGuardRangeGroundEffectAtCurrentGuardRangePosition();
				}
			}
		}
	}
	
	/// <summary>
	/// The guard range marker stays visible during a move; MoveToLocationDone removes it on
	/// arrival.
	/// </summary>
	public override void UnselectUnit ()
	{
		ToggleUnitSelectEffect(false);
		
		if(currentAction != RigCurrentAction.MovingToLocation)
		{
			RemoveGuardRangeGroundEffect();
		}
	}
	
	/// <summary>
	/// Damage is scaled by damageReceivedReducePercentage, so 50 incoming with 0.8 removes 40
	/// health. Hits are ignored while the rig is dead, not yet started or under the no-damage flag.
	/// Reaching zero or below only flags death; FixedUpdate does the cleanup.
	/// </summary>
	public override void TakeDamage (string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
	{
		if(isAlive && unitStarted && !takeNoDamageMorbiusTheftFieldEffect)
		{
			towerHealth -= damageAmount * damageReceivedReducePercentage;
			RigHealthChanged();
			AudioManager.current.AU_DozerTakeDamage();
			
			if(towerHealth <= 0f)
			{
				StopShowingInformation_On_HUD();
				isAlive = false;
				currentAction = RigCurrentAction.Dead;
			}
		}
	}
	
	//------------------------------------------------------------------------------------------
	//Assigning RigParameters
	//------------------------------------------------------------------------------------------
	
	private void SetRangeAttackRange()
	{
		rigRangeAttackArea.SetAttackRange(longRangeAttackDistance);
	}
	
	/// <summary>
	/// Creates a separate guard range object at the rig's position, and holdingPosition starts
	/// there; MoveToLocationDone moves both after a finished move.
	/// </summary>
	private void SetGuardRangeRange()
	{
		guardRangeObj = ((GameObject) Instantiate(guardRangePrefab,trans.position,Quaternion.identity)).GetComponent<RigGuardRange>();
		guardRangeObj.SetGuardRange(holdingPositionRange,this);
		holdingPosition = guardRangeObj.transform.position;
	}
	
	//------------------------------------------------------------------------------------------
	//Info/Update related
	//------------------------------------------------------------------------------------------
	
	private void CheckForAttackMethod()
	{
		// Nothing is chosen before the level has started. Melee is tried first, and rockets only
		// when no melee began. With a challenge accepted, the rig hits a living locked target,
		// else a creep inside meleeAttackRange, else a creep that reported attacking. Without a
		// challenge, it hits the locked target, else a creep in melee range, else it challenges
		// the guard range's pick if that lies within holdingPositionRange of the guard centre.
		if(ApplicationManager.StartLevel == false)
		{
			return;
		}
		
		// Attacks start only from an idle or walk tagged animator state, so a running attack
		// animation is not replaced by a new choice.
		AnimatorStateInfo asi = anim.GetCurrentAnimatorStateInfo(0);
		if(asi.IsTag("tag_Idle") || asi.IsTag("tag_Walk"))
		{
			if((currentAction == RigCurrentAction.MovingToLocation || currentAction == RigCurrentAction.Intercepting || currentAction == RigCurrentAction.Idle))
			{
				bool meleeInitiated = false;
				if(CheckMeleeAttackTimeAvailability())
				{
					//Stop and Melee
					if(meleeChallangeAccepted)
					{
						//Move to the challanged position
						if(lockedTargetMelee != null)
						if(!lockedTargetMelee.IsAlive())
							lockedTargetMelee = null;
						
						if(lockedTargetMelee != null)
						{
							meleeInitiated = true;
							DoMeleeAttack();
						}
						else
						{
							CreepAI2DBase creepInRange = meleeAttackRange.GetCreepsInRangeForMeleeAttack();
							
							if(creepInRange != null)
							{
								meleeInitiated = true;
								attackingEvasiveCreep = true;
								lockedTargetMelee = creepInRange;
								DoMeleeAttack();
							}
							else
							{
								meleeInitiated = GetUnitToAttackForAttackStartedList();
							}
						}
					}
					else if(lockedTargetMelee != null)
					{
						meleeInitiated = true;
						DoMeleeAttack();
					}
					else
					{
						CreepAI2DBase creepInRange = null;
						
						creepInRange = meleeAttackRange.GetCreepsInRangeForMeleeAttack();
						
						if(creepInRange != null)
						{
							meleeInitiated = true;
							attackingEvasiveCreep = true;
							lockedTargetMelee = creepInRange;
							DoMeleeAttack();
						}
						else
						{
							creepInRange = guardRangeObj.GetCreepsInRangeWithPriorityOnEnemyTowers();
							
							Vector3 melleAttackPosition = Vector3.zero;
							
							if(creepInRange != null)
							if(creepInRange.IsAlive())
							{
								if(creepInRange.GetCreepType() == CreepAI2DBase.CreepType.MovingCreep)
								{
									melleAttackPosition = creepInRange.GetTransform().position;
								}
								else
								{
									melleAttackPosition = creepInRange.GetComponent<CreepAI2DFixed>().groundPosition;
								}
								
								// The collider adjustment is subtracted so that large creeps whose
								// edge is inside the guard circle still count: a centre 5.5 away
								// with an adjustment of 1 and a range of 5 gives 4.5, which
								// qualifies.
								float distance = Vector3.Distance(guardRangeObj.transform.position,melleAttackPosition) - creepInRange.CreepColliderAdjustment;
								
								if(distance <= holdingPositionRange)
								{
									meleeInitiated = true;
									IssueMeleeChallenge(creepInRange);
								}
							}
						}
					}
				}
				
				// A rocket is considered only if no melee began this tick. The locked target's ID
				// is passed to the range query, or an empty string when there is none.
				if(CheckRangeAttackTimeAvailability() && !meleeInitiated)
				{
					CreepAI2DBase creepInRange = null;
					if(lockedTargetRange != null)
					{
						creepInRange = rigRangeAttackArea.GetCreepsInRange(lockedTargetRange.GetCreepID());
					} 
					else
					{
						creepInRange = rigRangeAttackArea.GetCreepsInRange(string.Empty);
					}
					
					if(creepInRange != null)
					{
						ProcessCreepForRangeAttack(creepInRange);
					} 
					else
					{
						lockedTargetRange = null;
					}
				}
			}
		}
	}

	
	//------------------------------------------------------------------------------------------
	//Range Attack related
	//------------------------------------------------------------------------------------------
	private void ResetRangeAttackTimes(int finishedAttack)
	{
		// Finishing tier 2 restarts both tiers, while finishing tier 1 restarts only tier 1; any
		// other value changes nothing.
		switch(finishedAttack)
		{
			case 2:
			nextRangeAttackAvailableTime2 = Time.time + rangeAttackReloadTime2;
			nextRangeAttackAvailableTime1 = Time.time + rangeAttackReloadTime1;
			break;
			case 1:
			nextRangeAttackAvailableTime1 = Time.time + rangeAttackReloadTime1;
			break;
		}
	}
	
	/// <summary>
	/// Tier 2 is preferred whenever it is off cooldown. The chosen tier's damage and area are
	/// copied into longRangeDamageAmount and longRangeAreaOfEffect, which the rocket reads when the
	/// fire event arrives. With reloads of 3 and 8, after a tier 2 volley at time 10, tier 1 is
	/// ready at 13 and tier 2 at 18.
	/// </summary>
	private bool CheckRangeAttackTimeAvailability()
	{
		if(		rangeAttack_2_Avaliable && 
		   		nextRangeAttackAvailableTime2 < Time.time)
		{
			rangeAttackTypeID = 2;
			longRangeDamageAmount = rangeDamageAmount2;
			longRangeAreaOfEffect = areaOfEffect2;
			return true;
		}	
		else if(rangeAttack_1_Avaliable && 
		   		nextRangeAttackAvailableTime1 < Time.time)
		{
			rangeAttackTypeID = 1;
			longRangeDamageAmount = rangeDamageAmount1;
			longRangeAreaOfEffect = areaOfEffect1;
			return true;
		}
		
	
		
		return false;
	}
	
	/// <summary>
	/// A dead creep clears the lock instead of starting an attack.
	/// </summary>
	private void ProcessCreepForRangeAttack(CreepAI2DBase creep)
	{
		if(creep.IsAlive())
		{
			lockedTargetRange = creep;
			InitLongRangeAttack();
		}
		else
		{
			lockedTargetRange = null;
		}
	}
	
	/// <summary>
	/// Sets AnimState to LongRange and AttackType to the chosen tier. The rocket launches at event
	/// 1111, and the cooldown reset and return to Idle follow at event 102 or 103.
	/// </summary>
	private void InitLongRangeAttack()
	{
		Vector3 lookingAtPosition = Vector3.zero;
		
		LookAtLockedTarget(lockedTargetRange);

		currentAction = RigCurrentAction.LongRange;
		anim.SetInteger("AnimState",(int)currentAction);
		anim.SetInteger("AttackType", 	rangeAttackTypeID);
		
		anim.speed = otherAnimationsSpeed;
	}
	
	/// <summary>
	/// If the target died during the wind-up, no rocket is launched, but the later end event still
	/// resets the cooldown. The rocket aims at a point inside the target's collider, and the CO
	/// gains experience from the target's values and the tier damage.
	/// </summary>
	private void CreateWeaponOutputForLongRangeAttack()
	{
		if(lockedTargetRange != null)
		if(lockedTargetRange.IsAlive())
		{
			LookAtLockedTarget(lockedTargetRange);
			//Creat EffectApplyPrefab
			
			Vector3 aoePosition = Vector3.zero;
			
			if(rangeAttackTypeID == 1)
			{
				AudioManager.current.AU_DozerRange_1();
			}
			if(rangeAttackTypeID == 2)
			{
				AudioManager.current.AU_DozerRange_2();
			}
			
			// Uses the same alternation as the field effect. Both share currentAttackPoint, so a
			// field effect between rockets shifts which point the next rocket uses.
			if(currentMoveDirectionY < 0f)
			{
				if(currentAttackPoint == 1)
				{
					currentAttackPoint = -1;
					aoePosition = frontAttackPoint1.position;
				}
				else
				{
					currentAttackPoint = 1;
					aoePosition = frontAttackPoint2.position;
				}
			}
			else
			{
				if(currentAttackPoint == 1)
				{
					currentAttackPoint = -1;
					aoePosition = backAttackPoint1.position;
				}
				else
				{
					currentAttackPoint = 1;
					aoePosition = backAttackPoint2.position;
				}
			}
			
			TowerWeaponBase tw = ObjectPoolManager.CreatePooled(rocket,aoePosition,Quaternion.identity).GetComponent<TowerWeaponBase>();
			tw.Init(
					lockedTargetRange.PointWithinCollider(),
					longRangeDamageAmount,
					longRangeAreaOfEffect,
					"Dozer" + "|" + towerID);
			
			GiveExperienceToCOWhenAttacking(
											teamId,
											lockedTargetRange.KilledKaAmount,
											lockedTargetRange.LivesTaken,
											longRangeDamageAmount);
			
		}
	}
	
	/// <summary>
	/// While the no-damage flag is set, attackers aim at the point given by the
	/// COMorbiusTheftEffect child. Otherwise the result is a random point in the collider box
	/// around the centre: a 2 by 1 box gives x offsets in -1..1 and y offsets in -0.5..0.5.
	/// </summary>
	public override Vector3 GetPointInsideTower()
	{
		
		if(takeNoDamageMorbiusTheftFieldEffect)
		{
			COMorbiusTheftEffect effect = this.gameObject.GetComponentInChildren<COMorbiusTheftEffect>();
			return effect.GetAttackPoint();
		}
		
		Vector2 towerColliderAreaSize = GetTowerBoxColliderSize();
		float halfWidth = towerColliderAreaSize.x / 2f;
		float halfHeight = towerColliderAreaSize.y / 2f;
		
		return GetCenter() + new Vector3(Random.Range(-halfWidth,halfWidth),Random.Range(-halfHeight,halfHeight),0f);
	}
	
	//------------------------------------------------------------------------------------------
	//Movement Related
	//------------------------------------------------------------------------------------------
	
	private void MoveToLocationDone()
	{
		// Arrival re-enables teleport and tower attacks and detaches the guard range from the rig.
		// Unless the flag set by a teleport return is on, it moves the guard range and
		// holdingPosition to where the rig stopped. The flag is then cleared, so it affects one
		// arrival.
		interceptMovementHappend = true;
		RemoveGuardRangeGroundEffect();
		
		canAttackTower = true;
		unitCanBeTeleported = true;
		
		guardRangeObj.gameObject.transform.parent = null;
		
		if(!dontAdjustGuardRangeAfterMovingBack)
		{
			guardRangeObj.transform.position = trans.position;
			holdingPosition = trans.position;
		}
		
		dontAdjustGuardRangeAfterMovingBack = false;
			
		
		currentAction = RigCurrentAction.Idle;
		anim.speed = otherAnimationsSpeed;
		anim.SetInteger("AnimState",(int)currentAction);
		AudioManager.current.AU_DozerMove(false,this);
	}
	
	/// <summary>
	/// A player order clears the keep-guard-range flag, so after a teleport return a new order
	/// makes the guard range follow the rig again.
	/// </summary>
	public override void MoveToLocationByUserInput (Vector3 location, bool showGuardRange)
	{
		if(inTeleportedState)
		{
			return;
		}
		
		dontAdjustGuardRangeAfterMovingBack = false;
		MoveToLocation(location, showGuardRange);
	}
	
	/// <summary>
	/// Starts at once only from an idle or walk tagged state when no field effect is pending and no
	/// attack is running. Otherwise the latest order overwrites any earlier pending one, and
	/// teleport and tower attacks are disabled until it runs. Orders are ignored while a teleport
	/// is in progress.
	/// </summary>
	public override void MoveToLocation (Vector3 location, bool showGuardRange)
	{
		if(inTeleportedState)
		{
			return;
		}
		
		AnimatorStateInfo asi = anim.GetCurrentAnimatorStateInfo(0);
		
		if(asi.IsTag("tag_Idle") || asi.IsTag("tag_Walk"))
		{
			if(!filedEffectRequested && currentAction != RigCurrentAction.Melee && currentAction != RigCurrentAction.LongRange)
			{
				moveToLocationRequested = false;
				ActualMoveToLocation(location, showGuardRange);
			}
			else
			{
				unitCanBeTeleported = false;
				canAttackTower = false;
				moveToLocationRequested = true;
				moveToLocationRequestedPosition = location;
				moveToLocationRequestedShowGuardRange = showGuardRange;
			}
		}
		else
		{
			unitCanBeTeleported = false;
			canAttackTower = false;
			moveToLocationRequested = true;
			moveToLocationRequestedPosition = location;
			moveToLocationRequestedShowGuardRange = showGuardRange;
		}
	}
	
	/// <summary>
	/// Any melee engagement is dropped before moving. The guard range is parented to the rig at
	/// zero offset so it travels along and is detached on arrival; after a teleport it is left
	/// where it is.
	/// </summary>
	private void ActualMoveToLocation(Vector3 location, bool showGuardRange)
	{
		currentAction = RigCurrentAction.MovingToLocation;
		interceptMovementHappend = false;
		
		locationToRigMoving = location;
		
		if(showGuardRange)
			ShowGuardRangeGroundEffectForMoving();
		
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
		anim.SetInteger("AnimState",(int)currentAction);
		anim.speed = walkingAnimationSpeed;
		
		unitCanBeTeleported = false;
		canAttackTower = false;
		
		
		
		if(!dontAdjustGuardRangeAfterMovingBack)
		{
			guardRangeObj.gameObject.transform.parent = trans;
			guardRangeObj.gameObject.transform.localPosition = Vector3.zero;
		}
		
		// The seeker returns the path later, and FixedUpdate does nothing until path is set.
		seeker.StartPath (trans.position, location);
		AudioManager.current.AU_DozerMove(true,this);
	}
	
	public override bool IsMovingToLocation ()
	{
		return currentAction == RigCurrentAction.MovingToLocation;
	}
	
	private void LookAtLockedTarget(CreepAI2DBase target)
	{
		Vector3 direction = (target.GetTransform().position - trans.position).normalized;
		
		Flip(direction);
		SelectWalkAnimation(direction);
	}
	
	private void LookAtLockedPosition(Vector3 target)
	{
		Vector3 direction = (target - trans.position).normalized;
		
		Flip(direction);
		SelectWalkAnimation(direction);
	}
	
	/// <summary>
	/// Common exit from every attack and from failed engagements. It also delays the next decision
	/// by one actionSelectInterval.
	/// </summary>
	private void GoBackToIdleAfterAttack()
	{
		if(attackingEvasiveCreep)
		{
			attackingEvasiveCreep = false;
			lockedTargetMelee = null;
		}
		
		nextActionSelectTime = Time.time + actionSelectInterval;
		
		currentAction = RigCurrentAction.Idle;
		anim.SetInteger("AnimState",(int)currentAction);
		anim.speed = otherAnimationsSpeed;
	}
	
	//------------------------------------------------------------------------------------------
	//Animation Events
	//------------------------------------------------------------------------------------------
	
	private void CauseDamageToCreep(Vector3 attackPoint)
	{
		// Uses the meleeDamageAmount picked for the current tier, multiplied by the factor
		// GameManager2D returns for this hit point, critical factor and probability. A target that
		// died or was released since the swing started takes nothing.
		if(lockedTargetMelee != null)
		{
			if(lockedTargetMelee.IsAlive())
			{
				lockedTargetMelee.TakeDamage("Dozer" + "|" + towerID,meleeDamageAmount * GameManager2D.current.DamageFactorForARigCriticalAttack(attackPoint,criticalAttackDamageFactor,criticalAttackProbability,teamId),GameManager2D.UsedWeapon.Melee);
			}
		}
	}
	
	/// <summary>
	/// Animation events arrive here by ID. Events 4444 and 400 are handled whatever the state;
	/// rocket, range-end, melee-hit and melee-end IDs are acted on only in the matching LongRange
	/// or Melee state, so an event that arrives after the state changed is ignored. For a dead rig,
	/// events only ensure the death is processed.
	/// </summary>
	public override void AnimationCompleted (int animID)
	{
		if(isAlive)
		{
			if(animID == 4444)
			{
				CreateWeaponOutputForFieldEffect();
			}
			else if(animID == 400)
			{
				GoBackToIdleAfterAttack();
			}
			else if(currentAction == RigCurrentAction.LongRange)
			{
				if(animID == 1111)
				{
					CreateWeaponOutputForLongRangeAttack();
				}
				else if(animID == 102)
				{
					ResetRangeAttackTimes(1);
					GoBackToIdleAfterAttack();
				}
				else if(animID == 103)
				{
					ResetRangeAttackTimes(2);
					GoBackToIdleAfterAttack();
				}
				
			}
			else if(currentAction == RigCurrentAction.Melee)
			{
				
				// Each hit ID picks its own front or back point, shows the hit effect there and
				// damages the locked target; one swing can raise several hits, all at the same
				// tier damage.
				Vector3 aoePosition = Vector3.zero;
				//Cause Damage to Creep ID
				if(animID == 8011)
				{
					if(currentMoveDirectionY < 0f)
					{
						aoePosition = meleePoint_1_1_F.position;
					}
					else
					{
						aoePosition = meleePoint_1_1_B.position;
					}
					
					ObjectPoolManager.CreatePooled(meleeHitEffect,aoePosition,Quaternion.identity);
					CauseDamageToCreep(aoePosition);
				}
				else if(animID == 8012)
				{
					if(currentMoveDirectionY < 0f)
					{
						aoePosition = meleePoint_1_2_F.position;
					}
					else
					{
						aoePosition = meleePoint_1_2_B.position;
					}
					
					ObjectPoolManager.CreatePooled(meleeHitEffect,aoePosition,Quaternion.identity);
					CauseDamageToCreep(aoePosition);
				}
				else if(animID == 8021)
				{
					if(currentMoveDirectionY < 0f)
					{
						aoePosition = meleePoint_2_1_F.position;
					}
					else
					{
						aoePosition = meleePoint_2_1_B.position;
					}
					
					ObjectPoolManager.CreatePooled(meleeHitEffect,aoePosition,Quaternion.identity);
					CauseDamageToCreep(aoePosition);
				}
				else if(animID == 8022)
				{
					if(currentMoveDirectionY < 0f)
					{
						aoePosition = meleePoint_2_2_F.position;
					}
					else
					{
						aoePosition = meleePoint_2_2_B.position;
					}
					
					ObjectPoolManager.CreatePooled(meleeHitEffect,aoePosition,Quaternion.identity);
					CauseDamageToCreep(aoePosition);
				}
				else if(animID == 803)
				{
					if(currentMoveDirectionY < 0f)
					{
						aoePosition = meleePoint_3_F.position;
					}
					else
					{
						aoePosition = meleePoint_3_B.position;
					}
					
					ObjectPoolManager.CreatePooled(meleeHitEffect,aoePosition,Quaternion.identity);
					CauseDamageToCreep(aoePosition);
				}
				else if(animID == 8041)
				{
					if(currentMoveDirectionY < 0f)
					{
						aoePosition = meleePoint_4_1_F.position;
					}
					else
					{
						aoePosition = meleePoint_4_1_B.position;
					}
					
					ObjectPoolManager.CreatePooled(meleeHitEffect,aoePosition,Quaternion.identity);
					CauseDamageToCreep(aoePosition);
				}
				else if(animID == 8042)
				{
					if(currentMoveDirectionY < 0f)
					{
						aoePosition = meleePoint_4_2_F.position;
					}
					else
					{
						aoePosition = meleePoint_4_2_B.position;
					}
					
					ObjectPoolManager.CreatePooled(meleeHitEffect,aoePosition,Quaternion.identity);
					CauseDamageToCreep(aoePosition);
				}
				else if(animID == 8043)
				{
					if(currentMoveDirectionY < 0f)
					{
						aoePosition = meleePoint_4_3_F.position;
					}
					else
					{
						aoePosition = meleePoint_4_3_B.position;
					}
					
					ObjectPoolManager.CreatePooled(meleeHitEffect,aoePosition,Quaternion.identity);
					CauseDamageToCreep(aoePosition);
				}
				
				
				
				//Select the next situation
				//Select animation state based on melee attack
				
				if(animID == 201)
				{
					// End IDs 201 to 204 restart the cooldown of that tier and every lower one,
					// then return the rig to Idle.
					ResetMeleeAttackTimes(1);
					GoBackToIdleAfterAttack();
				}
				else if(animID == 202)
				{
					ResetMeleeAttackTimes(2);
					GoBackToIdleAfterAttack();
				}
				else if(animID == 203)
				{
					ResetMeleeAttackTimes(3);
					GoBackToIdleAfterAttack();
				}
				else if(animID == 204)
				{
					ResetMeleeAttackTimes(4);
					GoBackToIdleAfterAttack();
				}
			}
		}
		else
		{
			if(currentAction != RigCurrentAction.DeadStateProcessed)
				currentAction = RigCurrentAction.Dead;
		}
	}
	
	
	//------------------------------------------------------------------------------------------
	//Melee Methods
	//------------------------------------------------------------------------------------------

	private void ResetMeleeAttackTimes(int finishedAttack)
	{
		// Finishing tier k restarts tiers k down to 1. At time 10 with reloads of 1, 2, 3 and 4,
		// finishing tier 3 makes tiers 1, 2 and 3 ready at 11, 12 and 13, while tier 4 keeps its
		// own timer.
		switch(finishedAttack)
		{
				
			case 4:
				nextMeleeAttackAvailableTime4 = Time.time + meleeAttackReloadTime4;
				nextMeleeAttackAvailableTime3 = Time.time + meleeAttackReloadTime3;
				nextMeleeAttackAvailableTime2 = Time.time + meleeAttackReloadTime2;
				nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime1;
				break;
			case 3:
				nextMeleeAttackAvailableTime3 = Time.time + meleeAttackReloadTime3;
				nextMeleeAttackAvailableTime2 = Time.time + meleeAttackReloadTime2;
				nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime1;
				break;
			case 2:
				nextMeleeAttackAvailableTime2 = Time.time + meleeAttackReloadTime2;
				nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime1;
				break;
			case 1:
				nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime1;
				break;
		}
	}
	
	/// <summary>
	/// The highest ready tier wins, so tier 4 is used whenever it is off cooldown, and
	/// meleeDamageAmount is set for CauseDamageToCreep. Returning true does not start an attack by
	/// itself.
	/// </summary>
	private bool CheckMeleeAttackTimeAvailability()
	{
		if(	meleeAttack_4_Avaliable && 
			nextMeleeAttackAvailableTime4 < Time.time)
		{
			meleeAttackTypeID = 4;
			meleeDamageAmount = meleeDamageAmount4;
			return true;
		}
		else if(meleeAttack_3_Avaliable && 
			nextMeleeAttackAvailableTime3 < Time.time)
		{
			meleeAttackTypeID = 3;
			meleeDamageAmount = meleeDamageAmount3;
			return true;
		}
		else if(meleeAttack_2_Avaliable && 
			nextMeleeAttackAvailableTime2 < Time.time)
		{
			meleeAttackTypeID = 2;
			meleeDamageAmount = meleeDamageAmount2;
			return true;
		}
		else if(meleeAttack_1_Avaliable && 
			nextMeleeAttackAvailableTime1 < Time.time)
		{
			meleeAttackTypeID = 1;
			meleeDamageAmount = meleeDamageAmount1;
			return true;
		}
		
		
		
		return false;
	}
	
	//------------------------------------------------------------------------------------------
	//Melee Attack Slot management related
	//------------------------------------------------------------------------------------------
	
	private void CleanMeleeAttackPoints()
	{
		meleeAttackPositionSlots.Clear ();
		meleeAttackingCreepsSlots.Clear ();
	}
	
	/// <summary>
	/// The slots are the nodes connected to the A* node nearest the rig, all marked free; if no
	/// node is found, both lists stay empty. Rebuilding wipes every existing assignment.
	/// </summary>
	private void SetupMeleeAttackPoints()
	{
		Pathfinding.NNInfo nodeInfo = AstarPath.active.GetNearest (this.transform.position);
		List<Pathfinding.Node> connections = new List<Pathfinding.Node> ();
		
		CleanMeleeAttackPoints ();
		
		if (nodeInfo.node != null) {
			Pathfinding.Node node = nodeInfo.node;
			
			node.GetConnections( new Pathfinding.NodeDelegate(connections.Add));
			
			for(int i = 0; i < connections.Count;i++)
			{
				meleeAttackPositionSlots.Add((Vector3)connections[i].position);
				meleeAttackingCreepsSlots.Add(string.Empty);
			}
		} 
	}
	
	/// <summary>
	/// Picks a random free slot, writes its position into foundPos and reserves it for creepID.
	/// With no free slot, foundPos is left untouched and false is returned.
	/// </summary>
	private bool GetAvailableMeleeAttackPosition(ref Vector3 foundPos, string creepID)
	{
		List<int> availableIndexes = new List<int>();
		
		for(int i = 0;i<meleeAttackingCreepsSlots.Count;i++)
		{
			if(meleeAttackingCreepsSlots[i].Length == 0)
			{
				availableIndexes.Add(i);
			}
		}
		
		if(availableIndexes.Count > 0)
		{
			int randomOneOfAvailable = Random.Range(0,availableIndexes.Count);
			foundPos = meleeAttackPositionSlots[availableIndexes[randomOneOfAvailable]];
			meleeAttackingCreepsSlots[availableIndexes[randomOneOfAvailable]] = creepID;
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns the slot nearest the creep's current position, or index 0 when the list is empty or
	/// every slot is farther than 10000.
	/// </summary>
	private int AllocateAttackPointForThisCreep(CreepAI2DBase creep)
	{
		float nearestPointDist = 10000;
		int nearestSlotIndex = 0;
		
		for(int i = 0;i<	meleeAttackPositionSlots.Count;i++)
		{
			float dist = Vector3.Distance(creep.GetTransform().position, meleeAttackPositionSlots[i]);
			
			if(dist < nearestPointDist)
			{
				nearestPointDist = dist;
				nearestSlotIndex = i;
			}
		}
		
		return nearestSlotIndex;
	}
	
	//------------------------------------------------------------------------------------------
	//Interface methods - Melee
	//------------------------------------------------------------------------------------------
	
	public override bool MeleeChallengeReceived(string creepID,CreepAI2DBase creep,ref Vector3 attackPosition)
	{
		// Refused while intercepting or calculating a path. Slots are rebuilt only when no
		// challenge is accepted, so creeps already placed keep their positions. The creep is
		// accepted only when a free slot remains, and attackPosition then holds its assigned spot.
		if(currentAction == RigCurrentAction.Intercepting || currentAction == RigCurrentAction.CalculatingPathToMove)
		{
			return false;
		}
		
		bool processed = false;
		
		if(!meleeChallangeAccepted)
		{
			SetupMeleeAttackPoints();
		}
		
		if(GetAvailableMeleeAttackPosition(ref attackPosition, creepID))
		{
			meleeChallangesReceived.Add(creepID);
			meleeChallangeAccepted = true;
			processed = true;
		}
		
		return processed;
	}
	
	/// <summary>
	/// The rig moves in only when the creep accepts the challenge.
	/// </summary>
	public override void IssueMeleeChallenge (CreepAI2DBase creep)
	{
		if(creep.MeleeChallengeReceived(towerID,this))
		{
			InterceptCreepForMeleeAttack(creep);
		}
	}
	
	private void InterceptCreepForMeleeAttack(CreepAI2DBase creepInRange)
	{
		// Already within unitsMeleeAttackReach, the fight starts on the spot. Otherwise, for tower
		// creeps, the destination is the node nearest whichever rig position lies closest to
		// holdingPosition. For other creeps, or when that fails, it is the neighbour of the
		// creep's node nearest holdingPosition.
		Vector3 enemyPos = Vector3.zero;
		
		if(creepInRange.GetCreepType() == CreepAI2DBase.CreepType.MovingCreep)
		{
			enemyPos = creepInRange.GetTransform().position;
		}
		else
		{
			enemyPos = creepInRange.GetComponent<CreepAI2DFixed>().groundPosition;
		}
		
		if(Vector3.Distance(this.transform.position,enemyPos) < unitsMeleeAttackReach)
		{
			lockedTargetMelee = creepInRange;
			ReachedMeleeFightPoint();
			return;
		}
		
		Vector3 destination = Vector3.zero;
		
		if(creepInRange.GetCreepType() == CreepAI2DBase.CreepType.TowerCreep)
		{
			CreepAI2DFixed fixedTowerCreep = creepInRange.GetComponent<CreepAI2DFixed>();
			
			Transform[] positionsArrayForRig = fixedTowerCreep.PositionsArrayForRig;
			
			if(positionsArrayForRig.Length > 0)
			{
				float nearestDist = 100000;
				int nearestIndex = -1;
				
				for(int i =0;i<positionsArrayForRig.Length;i++)
				{
					if(positionsArrayForRig[i] != null)
					{
						float distanceTemp = Vector3.Distance(positionsArrayForRig[i].position,holdingPosition);
						if(distanceTemp < nearestDist)
						{
							nearestDist = distanceTemp;
							nearestIndex = i;
						}
					}
				}
				
				if(nearestIndex != -1)
				{
					Pathfinding.NNInfo nodeInfoForCalculation = AstarPath.active.GetNearest (positionsArrayForRig[nearestIndex].position);
					
					if (nodeInfoForCalculation.node != null) 
					{
						destination = (Vector3)nodeInfoForCalculation.node.position;
					}
					else
					{//Attackable point is no longer avaliable
						destination = PickNearMeleeAttackPointAgainstMovingCreep(enemyPos);
					}
				}
				else
				{
					destination = PickNearMeleeAttackPointAgainstMovingCreep(enemyPos);
				}
			}
			else
			{
				destination = PickNearMeleeAttackPointAgainstMovingCreep(enemyPos);
			}
		}
		else
		{
			destination = PickNearMeleeAttackPointAgainstMovingCreep(enemyPos);
		}
		
		//Check if the nearest melee position is inside guard area
		float distnaceBetweenGuardPositionAndCreep = Vector3.Distance(holdingPosition, enemyPos);
		
		
		// The rig sets off only if the creep is inside the guard range; otherwise the challenge is
		// withdrawn. A holding range of 5 with the creep 5.8 away and an adjustment of 1 gives
		// 4.8, so the rig intercepts.
		if(distnaceBetweenGuardPositionAndCreep - creepInRange.CreepColliderAdjustment < holdingPositionRange)
		{
			currentAction = RigCurrentAction.Intercepting;
			lockedTargetMelee = creepInRange;
			
			// The walk animation is driven by the MovingToLocation value, since the Intercepting
			// value is not used for AnimState.
			anim.SetInteger("AnimState",(int)RigCurrentAction.MovingToLocation);
			anim.speed = walkingAnimationSpeed;
			
			// Clearing path stops FixedUpdate from following the previous route until the new one
			// arrives.
			path = null;
			interceptMovementHappend = false;
			seeker.StartPath (trans.position, destination);
		}
		else
		{
			//Creep will continue its otherway
			creepInRange.MeleeChallengerWithdrawChallenge(towerID);
		}
	}
	
	/// <summary>
	/// Among the creep node's connected neighbours, chooses the one closest to holdingPosition, so
	/// the rig fights from the side facing its guard post. Throws when there is no node or it has
	/// no connections, which aborts the calling engagement.
	/// </summary>
	private Vector3 PickNearMeleeAttackPointAgainstMovingCreep(Vector3 enemyPos)
	{
		Pathfinding.NNInfo nodeInfoForCalculation = AstarPath.active.GetNearest (enemyPos);
		List<Pathfinding.Node> connectionsForCalculation = new List<Pathfinding.Node> ();
		
		if (nodeInfoForCalculation.node != null) 
		{
			Pathfinding.Node node = nodeInfoForCalculation.node;
			
			node.GetConnections( new Pathfinding.NodeDelegate(connectionsForCalculation.Add));
			
			float nearestDist = 100000;
			int nearestIndex = -1;
			
			for(int i =0;i<connectionsForCalculation.Count;i++)
			{
				float distanceTemp = Vector3.Distance((Vector3)connectionsForCalculation[i].position,holdingPosition);
				if(distanceTemp < nearestDist)
				{
					nearestDist = distanceTemp;
					nearestIndex = i;
				}
			}
			
			if(nearestIndex != -1)
			return (Vector3)connectionsForCalculation[nearestIndex].position;
			
			throw new System.Exception("Melee fight position not found");
		} 
		
		throw new System.Exception("Melee fight position not found for Dozer");
	}
	
	private void ReachedMeleeFightPoint()
	{
		// Tells the creep the fight began, rebuilds the slots around the new position, puts the
		// target in the slot nearest it and swings. With no target left, the rig simply returns to
		// Idle.
		interceptMovementHappend = true;
		
		if(lockedTargetMelee != null)
		{
			//Tell creep start attack
			lockedTargetMelee.MeleeAttackByGroundUnitStarted(towerID);
			
			SetupMeleeAttackPoints();
			
			meleeChallangeAccepted = true;
			
			int attackPos = AllocateAttackPointForThisCreep(lockedTargetMelee);
			meleeAttackingCreepsSlots[attackPos] = lockedTargetMelee.GetCreepID();
			
			DoMeleeAttack();
		}
		else
		{
			GoBackToIdleAfterAttack();
		}
	}
	
	/// <summary>
	/// Final check before swinging. The target must be alive and either within holdingPositionRange
	/// of the guard centre after the collider adjustment, or within unitsMeleeAttackReach of the
	/// rig; otherwise it is dropped and the rig returns to Idle. Experience is credited at the
	/// start of the swing from the tier damage, not from damage dealt.
	/// </summary>
	private void DoMeleeAttack()
	{
		//Do a final Check to see if the nearest attackPoint is within the gurant area, otherwise reject from the challenge
		if(lockedTargetMelee != null)
		{
			if(lockedTargetMelee.IsAlive())
			{
				Vector3 newPos = Vector3.zero;
				if(lockedTargetMelee.GetCreepType() == CreepAI2DBase.CreepType.MovingCreep)
				{
					newPos = lockedTargetMelee.GetTransform().position;
				}
				else
				{
					newPos = lockedTargetMelee.GetComponent<CreepAI2DFixed>().groundPosition;
				}

				float distanceToGuardRange = Vector3.Distance(guardRangeObj.transform.position,newPos) - lockedTargetMelee.CreepColliderAdjustment;
				float distanceUnitToCreep = Vector3.Distance(trans.position,newPos);
				
				if(distanceToGuardRange < holdingPositionRange || distanceUnitToCreep < unitsMeleeAttackReach)				
				{
					LookAtLockedPosition(newPos);
					currentAction = RigCurrentAction.Melee;
					anim.SetInteger("AnimState",(int)currentAction);
					anim.SetInteger("AttackType", 	meleeAttackTypeID);
					
					anim.speed = otherAnimationsSpeed;
					anim.SetInteger("AnimState",(int)currentAction);
					
					float damageAmountForExperience = 0f;
					
					if(meleeAttackTypeID == 1)
					{
						damageAmountForExperience = meleeDamageAmount1;
						AudioManager.current.AU_DozerMelee_1();
					}
					if(meleeAttackTypeID == 2)
					{
						damageAmountForExperience = meleeDamageAmount2;
						AudioManager.current.AU_DozerMelee_2();
					}
					if(meleeAttackTypeID == 3)
					{
						damageAmountForExperience = meleeDamageAmount3;
						AudioManager.current.AU_DozerMelee_3();
					}
					if(meleeAttackTypeID == 4)
					{
						damageAmountForExperience = meleeDamageAmount4;
						AudioManager.current.AU_DozerMelee_4();
					}
					
					GiveExperienceToCOWhenAttacking(
													teamId,
													lockedTargetMelee.KilledKaAmount,
													lockedTargetMelee.LivesTaken,
													damageAmountForExperience);
				}
				else
				{
					lockedTargetMelee = null;
					GoBackToIdleAfterAttack();
				}
			}
			else
			{
				lockedTargetMelee = null;
				GoBackToIdleAfterAttack();
			}
		}
		else
		{
			lockedTargetMelee = null;
			GoBackToIdleAfterAttack();
		}
	}
	
	/// <summary>
	/// Runs before moving, teleporting or dying. A locked target the rig challenged itself is told
	/// to withdraw first. Then every living challenger is told, the challenger and attacker lists
	/// are emptied, any remaining living locked target is released and all slots are cleared.
	/// </summary>
	protected override void RejectAllMeleeChallengesAndIssuesForMovingOrDying ()
	{
		if(lockedTargetMelee != null)
		{
			if(!meleeChallangesReceived.Contains(lockedTargetMelee.GetCreepID()))
			{
				lockedTargetMelee.MeleeChallengerWithdrawChallenge(towerID);
				lockedTargetMelee = null;
			}
		}
		
		if(meleeChallangesReceived.Count > 0)
		{
			for(int i = 0;i < meleeChallangesReceived.Count;i++)
			{
				CreepAI2DBase creep = GameManager2D.current.GetCreepByID(meleeChallangesReceived[i]);

				if(creep != null)
				{
					if(creep.IsAlive())
					{
						creep.MeleeChallengerWithdrawChallenge(towerID);
					}
				}
			}
			
			meleeChallangesReceived.Clear();
			unitsThatAreMeleeAttackingMe.Clear ();
		}
		
		//Tell Locked Target to Stop attacking this
		if(lockedTargetMelee != null)
		{
			if(lockedTargetMelee.IsAlive())
			{
				lockedTargetMelee.MeleeChallengerWithdrawChallenge(towerID);
				lockedTargetMelee = null;
			}
		}
		
		meleeChallangeAccepted = false;
		
		CleanMeleeAttackPoints();
	}
	
	/// <summary>
	/// Duplicates are ignored, so each attacker has one entry in the random pick.
	/// </summary>
	public override void MeleeAttackByCreepStarted(string creepID)
	{
		if(!unitsThatAreMeleeAttackingMe.Contains(creepID))
		{
			unitsThatAreMeleeAttackingMe.Add(creepID);
		}
	}
	
	/// <summary>
	/// Only locks a target; the swing comes from a later selection tick. It prefers a random living
	/// attacker. Otherwise, if no challenger is recorded or none is alive, the accepted flag is
	/// dropped so the rig can go back to challenging creeps itself. Returns true only when a target
	/// was locked.
	/// </summary>
	private bool GetUnitToAttackForAttackStartedList()
	{
		if(unitsThatAreMeleeAttackingMe.Count > 0)
		{
			CreepAI2DBase creepInRange = GameManager2D.current.GetCreepByID(unitsThatAreMeleeAttackingMe[Random.Range(0,unitsThatAreMeleeAttackingMe.Count)]);
			//Creep could be killed and returned to pool
			if(creepInRange != null && creepInRange.IsAlive())
			{
				lockedTargetMelee = creepInRange;
				return true;
			}
		}
		
		if(meleeChallangeAccepted)
		{
			if(meleeChallangesReceived.Count > 0)
			{
				bool dodAttackableCreepExists = false;
				for(int i = 0;i < meleeChallangesReceived.Count;i++)
				{
					CreepAI2DBase creepInRange = GameManager2D.current.GetCreepByID(meleeChallangesReceived[i]);
					
					if(creepInRange != null)
					{
						if(creepInRange.IsAlive())
						{
							dodAttackableCreepExists = true;
							break;
						}
					}
				}
				
				if(!dodAttackableCreepExists)
				{
					meleeChallangeAccepted = false;
				}
				
				return false;
			}
			
			meleeChallangeAccepted = false;
		}
		
		return false;
	}
	
	public override void CreepIChallengedForMeleeIsDead()
	{
		lockedTargetMelee = null;
	}
	
	/// <summary>
	/// Removes the creep from every record: the challenger list, the attacker list, its slot and
	/// the lock. When the last challenger leaves, the accepted flag is cleared.
	/// </summary>
	public override void MeleeChallengerWithdrawChallenge (string creepID)
	{
		if(meleeChallangesReceived.Contains(creepID))
		{
			meleeChallangesReceived.Remove(creepID);
			
			if(meleeChallangesReceived.Count == 0)
			{
				meleeChallangeAccepted = false;
			}
		}
		
		if(unitsThatAreMeleeAttackingMe.Contains(creepID))
		{
			unitsThatAreMeleeAttackingMe.Remove(creepID);
		}
			
		if(meleeAttackingCreepsSlots.Contains(creepID))
		{
			meleeAttackingCreepsSlots[meleeAttackingCreepsSlots.IndexOf(creepID)] = string.Empty;
		}

		if(lockedTargetMelee != null)
		if(lockedTargetMelee.GetCreepID().Equals(creepID))
		{
			lockedTargetMelee = null;
		}
	}
	
	//------------------------------------------------------------------------------------------
	//SubBoss03 Teleport implementation
	//------------------------------------------------------------------------------------------
	
	public override bool CanBeTeleported ()
	{
		// A pending move order blocks teleport, as do the explicit flag and a teleport already in
		// progress.
		return unitCanBeTeleported && !moveToLocationRequested && !inTeleportedState;
	}
	
	/// <summary>
	/// Marks the rig as in transit, which makes MoveToLocation ignore orders, and drops every melee
	/// engagement.
	/// </summary>
	public override void SubBoss03TeleportInitProcess()
	{
		inTeleportedState = true;
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
	}
	
	/// <summary>
	/// Places the rig at the new spot and walks it back to its guard range. The flag set here keeps
	/// the guard range where it was on arrival; the guard range is not parented to the rig on this
	/// route, so it stays put during the walk.
	/// </summary>
	public override void SubBoss03Teleport (Vector3 teleportPosition)
	{
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
		currentAction = RigCurrentAction.MovingToLocation;
		anim.SetInteger("AnimState",(int)currentAction);
		anim.speed = walkingAnimationSpeed;
		
		
		trans.position = teleportPosition;

		canAttackTower = false;
		unitCanBeTeleported = false;
		dontAdjustGuardRangeAfterMovingBack = true;
		inTeleportedState = false;
		
		seeker.StartPath (trans.position, guardRangeObj.transform.position);
	}

	///----------------------------------------------------------------------------------------
	///Scene initiated creep enterance related
	///----------------------------------------------------------------------------------------
	
	public override void DropInCreepEnterScene (CreepAI2DBase newCreep, GameManager2D.UnitMovementType creepMovement)
	{
		// Every new creep is offered to the rocket range, but only ground creeps go to the guard
		// range, so only those can be challenged from there.
		rigRangeAttackArea.DropInCreepEnterScene(newCreep);
		
		if(creepMovement == GameManager2D.UnitMovementType.Ground)
		{
			guardRangeObj.DropInCreepEnterScene(newCreep);
		}
	}
	
	///----------------------------------------------------------------------------------------
	///Shehara Zane Skill Execution
	///----------------------------------------------------------------------------------------
	
	public override void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct)
	{
		// Reloads shrink by a share of their parsed base, not of the current value: a base of 2
		// with 0.25 goes from 2 to 1.5, and a second application takes it to 1.0. The animation
		// speed is applied at once only outside walk states, and moving speed grows by a share of
		// movingSpeedBase.
		sheharaZaneEffectApplied = true;
		
		meleeAttackReloadTime1 = meleeAttackReloadTime1 - meleeAttackReloadTime1Base * rateOfFireIncreasePct;
		meleeAttackReloadTime2 = meleeAttackReloadTime2 - meleeAttackReloadTime2Base * rateOfFireIncreasePct;
		meleeAttackReloadTime3 = meleeAttackReloadTime3 - meleeAttackReloadTime3Base * rateOfFireIncreasePct;
		meleeAttackReloadTime4 = meleeAttackReloadTime4 - meleeAttackReloadTime4Base * rateOfFireIncreasePct;
		rangeAttackReloadTime1 = rangeAttackReloadTime1 - rangeAttackReloadTime1Base * rateOfFireIncreasePct;
		rangeAttackReloadTime2 = rangeAttackReloadTime2 - rangeAttackReloadTime2Base * rateOfFireIncreasePct;
		
		otherAnimationsSpeed = otherAnimationsSpeed + 1f * animationSpeedIncreasePct;
		
		//Change the rate of attack animation speed by animation speed by the given factor
		
		if(!anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk"))
		{
			anim.speed = otherAnimationsSpeed;
		}
		
		movingSpeed = movingSpeed + movingSpeedBase * movingSpeedIncreasePct;
	}
	
	/// <summary>
	/// Reloads return to the parsed bases and otherAnimationsSpeed returns to 1, however many
	/// applications were stacked, while moving speed drops by one share of movingSpeedBase.
	/// </summary>
	public override void RemoveEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct)
	{
		sheharaZaneEffectApplied = false;
		
		meleeAttackReloadTime1 = meleeAttackReloadTime1Base;
		meleeAttackReloadTime2 = meleeAttackReloadTime2Base;
		meleeAttackReloadTime3 = meleeAttackReloadTime3Base;
		meleeAttackReloadTime4 = meleeAttackReloadTime4Base;
		rangeAttackReloadTime1 = rangeAttackReloadTime1Base;
		rangeAttackReloadTime2 = rangeAttackReloadTime2Base;
		
		otherAnimationsSpeed = 1f;
		
		//Change the rate of attack animation speed by animation speed by the given factor
		if(!anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk"))
		{
			anim.speed = otherAnimationsSpeed;
		}
		
		movingSpeed = movingSpeed - movingSpeedBase * movingSpeedIncreasePct;
	}
	
	public override void PrintTowerInfo ()
	{
		Debug.Log("Tower Info ----------------------");
		Debug.Log("Name:" + towerID);
		Debug.Log("Health:" + towerHealth);
		
		Debug.Log("Action:" + currentAction);
	}

	protected override string Get_Rig_Name ()
	{
		return "DOZER";
	}
	
	///----------------------------------------------------------------------------------------
	///Memory Optimization
	///----------------------------------------------------------------------------------------
	
	public override void OnDestroy ()
	{
		// Drops references to scene objects, prefabs and targets and empties the owned lists
		// before the base teardown; the null check on the attacker list covers a rig destroyed
		// before Start created it.
		rigRangeAttackArea = null;
		meleeAttackRange = null;
		
		lockedTargetRange = null;
		lockedTargetMelee = null;
		
		rocket = null;
		backAttackPoint1 = null;
		backAttackPoint2 = null;
		frontAttackPoint1 = null;
		frontAttackPoint2 = null;
		
		if(unitsThatAreMeleeAttackingMe != null)
		{
			unitsThatAreMeleeAttackingMe.Clear();
			unitsThatAreMeleeAttackingMe = null;
		}
		
		dozerRigEffectApplicatorPrefab = null;
		
		meleeHitEffect = null;

		meleePoint_1_1_B = null;
		meleePoint_1_1_F = null;
		meleePoint_1_2_B = null;
		meleePoint_1_2_F = null;
		
		meleePoint_2_1_B = null;
		meleePoint_2_1_F = null;
		meleePoint_2_2_B = null;
		meleePoint_2_2_F = null;
		
		meleePoint_3_B = null;
		meleePoint_3_F = null;
		
		meleePoint_4_1_B = null;
		meleePoint_4_1_F = null;
		meleePoint_4_2_B = null;
		meleePoint_4_2_F = null;
		meleePoint_4_3_B = null;
		meleePoint_4_3_F = null;

		if(meleeAttackPositionSlots != null)
		{
			meleeAttackPositionSlots.Clear();
			meleeAttackPositionSlots = null;
		}
		
		if(meleeAttackingCreepsSlots != null)
		{
			meleeAttackingCreepsSlots.Clear();
			meleeAttackingCreepsSlots = null;
		}

		base.OnDestroy ();
	}
}
