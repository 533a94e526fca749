/*
 * Controls one ground unit that fights at close range with up to three melee attacks and at longer
 * range with up to two cannon attacks. It also walks to ordered positions along A* paths, and it
 * defends a guard circle by challenging creeps and moving to intercept them. FixedUpdate reads
 * currentAction and moves along a path, picks an action every actionSelectInterval seconds while
 * idle, or cleans up once after death. Animator completion events arrive through
 * AnimationCompleted, which applies melee hits, restarts cooldowns and returns the unit to Idle.
 * Melee challenges received from creeps, the list of attackers and the free slots around the unit
 * are shared state that every challenge and withdraw path must keep in step.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using Pathfinding;

public class RigShakti2D : RigBase2D
{
	/// <summary>
	/// State that FixedUpdate and CheckForAttackMethod branch on. Its integer value is also written
	/// to the animator's AnimState parameter, so the enum order decides which animation plays.
	/// </summary>
	public RigCurrentAction currentAction;
	
	public RigAttackRange rigRangeAttackArea;
	public RigAttackRange meleeAttackRange;
	
	/// <summary>
	/// Minimum seconds between two decisions while idle. nextActionSelectTime holds the earliest
	/// Time.time at which the next decision may run.
	/// </summary>
	private float actionSelectInterval = 0.2f;
	/// <summary>
	/// True when the melee target came straight from the melee reach area rather than from a
	/// challenge. GoBackToIdleAfterAttack then releases that target after a single attack.
	/// </summary>
	private bool attackingEvasiveCreep = false;
	private float nextActionSelectTime;
	
	/// <summary>
	/// Attack numbers chosen by CheckMeleeAttackTimeAvailability and
	/// CheckRangeAttackTimeAvailability. They are passed to the animator's AttackType parameter and
	/// select which damage and sound are used.
	/// </summary>
	private int meleeAttackTypeID = 1;
	private int rangeAttackTypeID = 2;
	
	/// <summary>
	/// Current targets. The range lock is passed back to the range area as a preferred id, and the
	/// melee lock persists across attacks until it dies, is withdrawn or is released.
	/// </summary>
	private CreepAI2DBase lockedTargetRange;
	private CreepAI2DBase lockedTargetMelee;
	
	public Transform backAttackPoint1;
	public Transform backAttackPoint2;
	public Transform frontAttackPoint1;
	public Transform frontAttackPoint2;
	
	private List<int> attackHolder = new List<int>();
	private Dictionary<int,float> meleeDamageHolder = new Dictionary<int,float>();
	/// <summary>
	/// Ids of creeps that reported starting a melee attack on this unit.
	/// GetUnitToAttackForAttackStartedList picks a target at random from it.
	/// </summary>
	private List<string> unitsThatAreMeleeAttackingMe;
	
	public GameObject shaktiRigEffectApplicatorPrefab;
	private RigShaktiEffectApplicator shaktiRigEffectApplicatorObject = null;
	
	/// <summary>
	/// Time.time values before which each melee attack may not start. A higher-numbered attack is
	/// preferred when ready.
	/// </summary>
	private float nextMeleeAttackAvailableTime1 = 0f;
	private float nextMeleeAttackAvailableTime2 = 0f;
	private float nextMeleeAttackAvailableTime3 = 0f;
	
	private bool meleeAttack_1_Avaliable;
	private float meleeDamageAmount1;
	private float meleeAttackReloadTime1;
	
	private bool meleeAttack_2_Avaliable;
	private float meleeDamageAmount2;
	private float meleeAttackReloadTime2;

	private bool meleeAttack_3_Avaliable;
	private float meleeDamageAmount3;
	private float meleeAttackReloadTime3;
	
	/// <summary>
	/// Unmodified reload times as parsed. The rate-of-fire effect subtracts fractions of these
	/// values, and its removal restores them.
	/// </summary>
	private float meleeAttackReloadTime1Base;
	private float meleeAttackReloadTime2Base;
	private float meleeAttackReloadTime3Base;

	/// <summary>
	/// Cooldown deadlines for the two cannon attacks. Attack 2 is preferred when both are ready.
	/// </summary>
	private float nextRangeAttackAvailableTime1 = 0f;
	private float nextRangeAttackAvailableTime2 = 0f;

	private bool rangeAttack_1_Avaliable;
	private float rangeDamageAmount1;
	private float rangeAttackReloadTime1;
	
	private bool rangeAttack_2_Avaliable;
	private float rangeDamageAmount2;
	private float rangeAttackReloadTime2;
	
	private float rangeAttackReloadTime1Base;
	private float rangeAttackReloadTime2Base;
	
	public GameObject cannonMuzzleFlash1;
	public GameObject cannonMuzzleFlash2;
	
	public GameObject cannonHitEffect1;
	public GameObject cannonHitEffect2;
	
	public GameObject meleeHitEffect;
	
	/// <summary>
	/// Parallel lists: index i holds a graph position next to this unit and the id of the creep
	/// assigned to it. An empty string marks the slot as free.
	/// </summary>
	private List<Vector3> meleeAttackPositionSlots = new List<Vector3>();
	private List<string> meleeAttackingCreepsSlots = new List<string>();
	
	public Transform meleePoint_1_1_B;
	public Transform meleePoint_1_2_B;
	public Transform meleePoint_1_1_F;
	public Transform meleePoint_1_2_F;
	
	public Transform meleePoint_2_1_B;
	public Transform meleePoint_2_2_B;
	public Transform meleePoint_2_1_F;
	public Transform meleePoint_2_2_F;
	
	public Transform meleePoint_3_B;
	public Transform meleePoint_3_F;
	
	/// <summary>
	/// A move order that could not start because the unit was attacking or its animation was busy.
	/// The Idle branch of FixedUpdate replays it, and a newer order overwrites an older one.
	/// </summary>
	private bool moveToLocationRequested = false;
	private Vector3 moveToLocationRequestedPosition = Vector3.zero;
	private bool moveToLocationRequestedShowGuardRange = false;
	
	/// <summary>
	/// Removes any applicator that already exists first, so at most one is attached. The new pooled
	/// applicator is parented to the unit and follows it.
	/// </summary>
	public override bool InformRigEffectActivated() {
		InformRigEffectDeactivated ();
		shaktiRigEffectApplicatorObject = (ObjectPoolManager.CreatePooled( shaktiRigEffectApplicatorPrefab, trans.position, Quaternion.identity)).GetComponent<RigShaktiEffectApplicator>();
		shaktiRigEffectApplicatorObject.Init( rigInfo);
		shaktiRigEffectApplicatorObject.gameObject.transform.parent = this.trans;
		effectIconPoper.RigEffectActivate ();
		return true;
	}
	
	/// <summary>
	/// Unselects towers and returns the applicator to the pool only when one is still held. After
	/// InformApplyRigEffect has handed it off, this only ends the icon.
	/// </summary>
	public override void InformRigEffectDeactivated() {
		effectIconPoper.RigEffectEnd ();
		if( shaktiRigEffectApplicatorObject != null) {
			shaktiRigEffectApplicatorObject.UnselectTowers();
			ObjectPoolManager.DestroyPooled( shaktiRigEffectApplicatorObject.gameObject);
			shaktiRigEffectApplicatorObject = null;
		}
	}
	
	/// <summary>
	/// Needs an applicator created by InformRigEffectActivated. The reference is dropped after
	/// applying, so a later deactivate does not unselect or destroy the applicator that was used.
	/// </summary>
	public bool InformApplyRigEffect( Vector3 location, GameObject obj) {
		shaktiRigEffectApplicatorObject.ApplyRigEffect( location, obj);
		shaktiRigEffectApplicatorObject = null;
		GiveExperienceToCOWhenUsingFieldEffect( teamId);
		effectIconPoper.RigEffectEnd ();
		return true;
	}
	
	/// <summary>
	/// Parameters are parsed after base initialisation, so rigInfo is set when
	/// ProcessOtherParameters reads it.
	/// </summary>
	public override void InitRig( RigInfo rigInfo, COInfo coInfo, int teamId) {
		base.InitRig(rigInfo, coInfo, teamId);
		ProcessOtherParameters();
	}
	
	/// <summary>
	/// Ranges grow by the passive-skill percentage. For example, a base of 3 with 0.1 becomes 3.3,
	/// and that value is stored as both the base and the current distance. The short range also
	/// scales the attack-range object.
	/// </summary>
	protected override void ModifyRigValuesForCustomChanges() {
		longRangeAttackDistanceBase = longRangeAttackDistanceBase + longRangeAttackDistanceBase*COPassiveSkillManager2D.current.GroundUnitRangeIncreasePercentage();
		longRangeAttackDistance = longRangeAttackDistanceBase;
		
		shortRangeAttackDistanceBase = shortRangeAttackDistanceBase + shortRangeAttackDistanceBase*COPassiveSkillManager2D.current.GroundUnitRangeIncreasePercentage();
		shortRangeAttackDistance = shortRangeAttackDistanceBase;
		rigAttackRange.transform.localScale = new Vector3( shortRangeAttackDistance, shortRangeAttackDistance, 1.0f);
		
		base.ModifyRigValuesForCustomChanges ();
	}
	
	/// <summary>
	/// Parses two strings of "damage,reload" pairs separated by '|'. attackParameters1 holds up to
	/// three melee attacks and attackParameters2 up to two cannon attacks. For example,
	/// "12,2.5|20,4" enables melee attacks 1 and 2 with damage 12 and 20 and reloads of 2.5 s and 4
	/// s. float.Parse throws on a malformed number and always uses '.' as the decimal
	/// separator.
	/// </summary>
	private void ProcessOtherParameters() {
		char[] delimiters = new char[] {'|'};
		string[] columns = rigInfo.attackParameters1.Split(delimiters);
		char[] delimiters2 = new char[] {','};
		string[] subProperties;
		
		meleeAttack_1_Avaliable = false;
		meleeAttack_2_Avaliable = false;
		meleeAttack_3_Avaliable = false;
		
		// For any non-null string, Split returns at least one element, so melee attack 1 is
		// enabled whenever attackParameters1 is present. Each extra '|' column enables the next
		// attack, up to three.
		if( columns.Length > 2) {
			meleeAttack_1_Avaliable = true;
			meleeAttack_2_Avaliable = true;
			meleeAttack_3_Avaliable = true;
		} else if( columns.Length > 1) {
			meleeAttack_1_Avaliable = true;
			meleeAttack_2_Avaliable = true;
		} else if( columns.Length == 1) {
			meleeAttack_1_Avaliable = true;
		}
		
		if( meleeAttack_1_Avaliable) {
			subProperties = columns[0].Split (delimiters2);
			meleeDamageAmount1 = float.Parse( subProperties[0], CultureInfo.InvariantCulture);
			meleeAttackReloadTime1 = float.Parse( subProperties[1], CultureInfo.InvariantCulture);
			meleeDamageHolder[ 1] = meleeDamageAmount1;
			meleeAttackReloadTime1Base = meleeAttackReloadTime1;
		}
		
		if( meleeAttack_2_Avaliable) {
			subProperties = columns[1].Split (delimiters2);
			meleeDamageAmount2 = float.Parse( subProperties[0], CultureInfo.InvariantCulture);
			meleeAttackReloadTime2 = float.Parse( subProperties[1], CultureInfo.InvariantCulture);
			meleeDamageHolder[ 2] = meleeDamageAmount2;
			meleeAttackReloadTime2Base = meleeAttackReloadTime2;
		}
		
		if( meleeAttack_3_Avaliable) {
			subProperties = columns[2].Split (delimiters2);
			meleeDamageAmount3 = float.Parse( subProperties[0], CultureInfo.InvariantCulture);
			meleeAttackReloadTime3 = float.Parse( subProperties[1], CultureInfo.InvariantCulture);
			meleeDamageHolder[ 3] = meleeDamageAmount3;
			meleeAttackReloadTime3Base = meleeAttackReloadTime3;
		}
		
		columns = rigInfo.attackParameters2.Split(delimiters);
		
		rangeAttack_1_Avaliable = false;
		rangeAttack_2_Avaliable = false;
		// Same rule for the cannon: one column enables cannon 1, and two or more also enable
		// cannon 2.
		if( columns.Length > 1) {
			rangeAttack_1_Avaliable = true;
			rangeAttack_2_Avaliable = true;
		} else if( columns.Length == 1) {
			rangeAttack_1_Avaliable = true;
		}
		
		if( rangeAttack_1_Avaliable) {
			subProperties = columns[0].Split (delimiters2);
			rangeDamageAmount1 = float.Parse( subProperties[0], CultureInfo.InvariantCulture);
			rangeAttackReloadTime1 = float.Parse( subProperties[1], CultureInfo.InvariantCulture);
			rangeAttackReloadTime1Base = rangeAttackReloadTime1;
		}
		
		if( rangeAttack_2_Avaliable) {
			subProperties = columns[1].Split (delimiters2);
			rangeDamageAmount2 = float.Parse( subProperties[0], CultureInfo.InvariantCulture);
			rangeAttackReloadTime2 = float.Parse( subProperties[1], CultureInfo.InvariantCulture);
			rangeAttackReloadTime2Base = rangeAttackReloadTime2;
		}
	}

	/// <summary>
	/// A negative x faces left, and zero or positive x faces right. The sprite is mirrored through
	/// its x scale and shifted 0.2 to that side. currentMoveDirectionX keeps the signed scale,
	/// which InitShortRangeAttack reads to choose the flash rotation.
	/// </summary>
	protected override void Flip (Vector3 direction)
	{
		if( direction.x < 0) {
			currentMoveDirectionX = -1.0f * animOriginalXScale;
			animTransform.localScale = new Vector3 ( -1.0f * animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
			animTransform.localPosition = new Vector3( -0.2f, 0.53f, 0f);
		} else if( direction.x >= 0) {
			currentMoveDirectionX = 1.0f * animOriginalXScale;
			animTransform.localScale = new Vector3 ( 1.0f * animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
			animTransform.localPosition = new Vector3( 0.2f, 0.53f, 0f);
		}
	}

	protected override void Start ()
	{
		meleeChallangesReceived = new List<string>();
		unitsThatAreMeleeAttackingMe = new List<string>();
		// Adds a random suffix from 1000 to 9999, because Random.Range with ints excludes the
		// upper bound. Several units of this kind then get distinct ids for challenge and damage
		// bookkeeping.
		towerID = "Shakti_"+towerID+"_" + Random.Range ( 1000, 10000).ToString();
		currentAction = RigCurrentAction.Idle;
		
		// These speeds and the melee reach are assigned before base.Start runs.
		initialWalkingAnimationSpeed = 1.5f;
		initialMovingSpeed = 1.6f;
		unitsMeleeAttackReach = 1.0f;
		
		base.Start ();
		
		ToggleUnitSelectEffect( false);
		SetRangeAttackRange();
		SetGuardRangeRange();
		
		unitStarted = true;
		
		// Starting every cooldown here means no melee or cannon attack is ready the moment the
		// unit spawns. Code 3 covers all melee slots and code 2 covers both cannons.
		ResetMeleeAttackTimes(3);
		ResetRangeAttackTimes(2);
		
		RigHealthChanged();
	}
	
	/// <summary>
	/// Restarts all cooldowns from the moment the game starts, with the same codes as Start.
	/// </summary>
	public override void GameHasStarted ()
	{
		ResetMeleeAttackTimes(3);
		ResetRangeAttackTimes(2);
	}
	
	protected override void FixedUpdate ()
	{
		if( isAlive)
		{
			CheckToDisplayAttackRange();
			
			// Walking an ordered move: each physics step moves at most movingSpeed*fixedDeltaTime
			// toward nextMovePoint. When the unit is within distanceToChangeToNextPathPoint it
			// advances to the next waypoint, and after the last waypoint it calls
			// MoveToLocationDone.
			if( currentAction == RigCurrentAction.MovingToLocation) {
				// Nothing happens until a path has been assigned, because the seeker request is
				// started elsewhere and its result is not yet in path.
				if (path == null) {
					return;
				}
				
				if (currentWaypoint >= path.vectorPath.Count) {
					return;
				}
				
				Vector3 direction = (nextMovePoint-trans.position).normalized;
				Flip( direction);
				SelectWalkAnimation( direction);
				trans.position = Vector3.MoveTowards( trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				
				if( Vector3.Distance (trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint ) {
					currentWaypoint++;
					
					if( currentWaypoint >= path.vectorPath.Count) {
						MoveToLocationDone();
						return;
					} else {
						nextMovePoint = path.vectorPath[currentWaypoint];
					}
				}
			} else if( currentAction == RigCurrentAction.Intercepting) {
				if (path == null) {
					return;
				}
				
				if (currentWaypoint >= path.vectorPath.Count) {
					return;
				}
				
				Vector3 direction = (nextMovePoint-trans.position).normalized;
				Flip( direction);
				SelectWalkAnimation( direction);
				trans.position = Vector3.MoveTowards( trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				
				if( Vector3.Distance (trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint ) {
					currentWaypoint++;
					
					if( currentWaypoint >= path.vectorPath.Count) {
						ReachedMeleeFightPoint();
						return;
					} else {
						nextMovePoint = path.vectorPath[currentWaypoint];
					}
				}
			} else if( currentAction == RigCurrentAction.Idle) {
				RegenerateHealth();
				
				// A pending move order takes priority over attacking. Both kinds of decision share
				// the same throttle, so at most one runs every 0.2 s by default.
				if( moveToLocationRequested && nextActionSelectTime < Time.time) {
					nextActionSelectTime = Time.time+actionSelectInterval;
					MoveToLocation( moveToLocationRequestedPosition, moveToLocationRequestedShowGuardRange);
				} else {
					if( nextActionSelectTime < Time.time) {
						nextActionSelectTime = Time.time+actionSelectInterval;
						CheckForAttackMethod();
					} else {
						// Between decision ticks, with no targets and no accepted challenge, the
						// unit may drift back toward its position.
						if( lockedTargetMelee == null && lockedTargetRange == null && !meleeChallangeAccepted) {
							CheckToMoveToCenter();
						}
					}
				}
			}
		} else {
			// Death is handled over two steps. Whatever marks the unit Dead leaves the cleanup to
			// this branch, which switches to DeadStateProcessed first so that the cleanup runs
			// exactly once.
			if( currentAction == RigCurrentAction.Dead) {
				currentAction = RigCurrentAction.DeadStateProcessed;
				
				ToggleUnitSelectEffect( false);
				RemoveGuardRangeGroundEffect();
				InformRigEffectDeactivated();
				CleanUpAfterDeath();
				
				HandleHeath();
			} else {
				if( currentAction != RigCurrentAction.Dead && currentAction != RigCurrentAction.DeadStateProcessed) {
					currentAction = RigCurrentAction.Dead;
				}
			}
		}
	}
	
	/// <summary>
	/// A group move shows no guard-range marker. A single selection shows the destination marker
	/// while moving, or the current guard circle otherwise.
	/// </summary>
	public override void UserSelectedTower( bool forGroupMovement )
	{
		if( isAlive) {
			ToggleUnitSelectEffect ( true);
			
			if( forGroupMovement == false) {
				if( currentAction == RigCurrentAction.MovingToLocation) {
					ShowGuardRangeGroundEffectForMoving ();
				} else {
					ShowGuardRangeGroundEffectAtCurrentGuardRangePosition();
				}
			}
		}
	}
	
	public override void UnselectUnit()
	{
		ToggleUnitSelectEffect(false);
		// During a move the destination marker stays visible after deselection. MoveToLocationDone
		// removes it.
		if( currentAction != RigCurrentAction.MovingToLocation) {
			RemoveGuardRangeGroundEffect();
		}
	}
	
	/// <summary>
	/// Ignores hits before Start has finished and while the theft-field immunity flag is set.
	/// Damage is scaled by damageReceivedReducePercentage, for example 50 * 0.8 = 40 health lost.
	/// </summary>
	public override void TakeDamage( string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
	{
		if( isAlive && unitStarted) {
			if( takeNoDamageMorbiusTheftFieldEffect == false) {
				towerHealth -= damageAmount*damageReceivedReducePercentage;
				RigHealthChanged();
				
				AudioManager.current.AU_ShaktiTakeDamage();
				
				// At zero or below the unit only flags death here. FixedUpdate performs the
				// cleanup on later steps.
				if( towerHealth <= 0) {
					StopShowingInformation_On_HUD();
					
					isAlive = false;
					currentAction = RigCurrentAction.Dead;
				}
			}
		}
	}
	
	private void SetRangeAttackRange()
	{
		rigRangeAttackArea.SetAttackRange( shortRangeAttackDistance);
	}
	
	/// <summary>
	/// The guard circle is a separate instantiated object, and its centre becomes holdingPosition.
	/// Melee range checks measure from this object, so moving it moves the area the unit defends.
	/// </summary>
	private void SetGuardRangeRange()
	{
		guardRangeObj = ((GameObject) UnityEngine.Object.Instantiate( guardRangePrefab, trans.position, Quaternion.identity)).GetComponent<RigGuardRange>();
		guardRangeObj.SetGuardRange( holdingPositionRange, this);
		
		holdingPosition = guardRangeObj.transform.position;
	}
	
	/// <summary>
	/// Runs only after the level has started and only while the animator is in an Idle- or
	/// Walk-tagged state, so a decision never cuts an attack animation short. The melee choice is
	/// made first, and the cannon fires only if no melee action was started on this tick.
	/// </summary>
	private void CheckForAttackMethod()
	{
		if( !ApplicationManager.StartLevel) {
			return;
		}
		
		AnimatorStateInfo stateInfo = anim.GetCurrentAnimatorStateInfo(0);
		
		if( stateInfo.IsTag( "tag_Idle") || stateInfo.IsTag("tag_Walk")) {
			if( currentAction == RigCurrentAction.MovingToLocation || currentAction == RigCurrentAction.Intercepting || currentAction == RigCurrentAction.Idle) {
				
				bool meleeActionActivated = false;
				
				// Besides answering yes or no, this call sets meleeAttackTypeID and
				// meleeDamageAmount, which DoMeleeAttack and CauseDamageToCreep then use.
				if( CheckMeleeAttackTimeAvailability()) {
					
					// With accepted challenges the order is: the locked target, any creep inside
					// melee reach, and then a random creep from the list of attackers.
					if( meleeChallangeAccepted) {
						// Dead locks are dropped here, so the next branch can search again on the
						// same tick.
						if( lockedTargetMelee != null && !lockedTargetMelee.IsAlive()) {
							lockedTargetMelee = null;
						}
						
						if( lockedTargetMelee != null) {
							// Continue the one was already selected
							meleeActionActivated = true;
							DoMeleeAttack();
						} else {
							CreepAI2DBase foundCreep = meleeAttackRange.GetCreepsInRangeForMeleeAttack();
							
							if( foundCreep != null) {
								meleeActionActivated = true;
								attackingEvasiveCreep = true;
								lockedTargetMelee = foundCreep;
								
								DoMeleeAttack();
							} else {
								meleeActionActivated = GetUnitToAttackForAttackStartedList();
							}
						}
					} else {
						if( lockedTargetMelee != null) {
							// Continue the one was already selected
							meleeActionActivated = true;
							DoMeleeAttack();
						} else {
							CreepAI2DBase foundCreep = null;
							
							foundCreep = meleeAttackRange.GetCreepsInRangeForMeleeAttack();
							if( foundCreep != null) {
								meleeActionActivated = true;
								attackingEvasiveCreep = true;
								lockedTargetMelee = foundCreep;
								
								DoMeleeAttack();
							} else {
								// Without challenges the unit looks for a creep in the guard
								// circle, with enemy towers first. A tower creep is measured at
								// its transform, and any other creep at its ground position. It is
								// challenged only if its distance from the guard centre, minus its
								// collider allowance, is within holdingPositionRange.
								foundCreep = guardRangeObj.GetCreepsInRangeWithPriorityOnEnemyTowers();
								
								Vector3 foundCreepPosition = Vector3.zero;
								if( foundCreep != null && foundCreep.IsAlive()) {
									if( foundCreep.GetCreepType() == CreepAI2DBase.CreepType.TowerCreep) {
										foundCreepPosition = foundCreep.GetTransform().position;
									} else {
										foundCreepPosition = (foundCreep.GetTransform().gameObject.GetComponent("CreepAI2DFixed") as CreepAI2DFixed).groundPosition;
									}
									
									if( Vector3.Distance( guardRangeObj.transform.position, foundCreepPosition)-foundCreep.CreepColliderAdjustment <= holdingPositionRange) {
										meleeActionActivated = true;
										IssueMeleeChallenge( foundCreep);
									}
								}
							}
						}
					}
				}
				
				// Like the melee check, this call also picks rangeAttackTypeID and
				// longRangeDamageAmount.
				if( CheckRangeAttackTimeAvailability()) {
					if( !meleeActionActivated) {
						CreepAI2DBase foundCreep = null;
						// The locked target's id is passed to the range area when one exists, and
						// string.Empty otherwise. The lock is cleared when nothing is returned.
						if( lockedTargetRange != null) {
							foundCreep = rigRangeAttackArea.GetCreepsInRange( lockedTargetRange.GetCreepID());
						} else {
							foundCreep = rigRangeAttackArea.GetCreepsInRange( string.Empty);
						}
						
						if( foundCreep != null) {
							ProcessCreepForRangeAttack( foundCreep);
						} else {
							lockedTargetRange = null;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Finishing cannon 2 also restarts cannon 1, so the lighter shot cannot follow the heavy one
	/// immediately. Finishing cannon 1 restarts only its own timer.
	/// </summary>
	private void ResetRangeAttackTimes( int finishedAttack) {
		switch( finishedAttack) {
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
	/// Prefers cannon 2 whenever it is enabled and its deadline has passed, and falls back to
	/// cannon 1.
	/// </summary>
	private bool CheckRangeAttackTimeAvailability() {
		if( rangeAttack_2_Avaliable && nextRangeAttackAvailableTime2 < Time.time) {
			rangeAttackTypeID = 2;
			longRangeDamageAmount = rangeDamageAmount2;
			return true;
		} else if( rangeAttack_1_Avaliable && nextRangeAttackAvailableTime1 < Time.time) {
			rangeAttackTypeID = 1;
			longRangeDamageAmount = rangeDamageAmount1;
			return true;
		}
		
		return false;
	}
	
	private void ProcessCreepForRangeAttack( CreepAI2DBase creep) {
		if( creep.IsAlive()) {
			lockedTargetRange = creep;
			
			InitShortRangeAttack();
		} else {
			lockedTargetRange = null;
		}
	}
	
	/// <summary>
	/// Damage is dealt as soon as the shot starts, but the cooldown restarts only when
	/// AnimationCompleted reports the end of the shot. Until then the state stays LongRange, so
	/// FixedUpdate makes no new decision.
	/// </summary>
	private void InitShortRangeAttack()
	{
		Vector3 muzzlePosition = Vector3.zero;
		Vector3 muzzlePosition2 = Vector3.zero;
		Quaternion rotation = Quaternion.identity;
		
		LookAtLockedTarget( lockedTargetRange);
		currentAction = RigCurrentAction.LongRange;
		
		anim.SetInteger("AnimState", (int) currentAction);
		anim.SetInteger("AttackType", rangeAttackTypeID);
		anim.speed = otherAnimationsSpeed;
		
		// A negative currentMoveDirectionY uses the front muzzle points, and otherwise the back
		// ones. The horizontal facing then picks one of two fixed flash rotations.
		if( currentMoveDirectionY < 0) {
			muzzlePosition = frontAttackPoint1.position;
			muzzlePosition2 = frontAttackPoint2.position;
			
			if( currentMoveDirectionX > 0) {
				rotation = Quaternion.Euler( 0, 0, 333);
			} else {
				rotation = Quaternion.Euler( 0, 0, 210);
			}
		} else {
			muzzlePosition = backAttackPoint1.position;
			muzzlePosition2 = backAttackPoint2.position;
			
			if( currentMoveDirectionX > 0) {
				rotation = Quaternion.Euler( 0, 0, 27);
			} else {
				rotation = Quaternion.Euler( 0, 0, 150);
			}
		}
		
		// Both muzzles flash, but one damage call is made. Experience is based on the unscaled
		// damage, not on the value after the critical factor.
		if( rangeAttackTypeID == 1) {
			ObjectPoolManager.CreatePooled( cannonMuzzleFlash1, muzzlePosition, rotation);
			ObjectPoolManager.CreatePooled( cannonMuzzleFlash1, muzzlePosition2, rotation);
			
			if( lockedTargetRange != null) {
				Vector3 attackPoint = lockedTargetRange.PointWithinCollider();
				float calculatedDamage = rangeDamageAmount1*GameManager2D.current.DamageFactorForARigCriticalAttack( attackPoint, criticalAttackDamageFactor, criticalAttackProbability, teamId);
				lockedTargetRange.TakeDamage( "Shakti|"+towerID, calculatedDamage, GameManager2D.UsedWeapon.ShortRange);
				
				ObjectPoolManager.CreatePooled( cannonHitEffect1,  attackPoint, Quaternion.identity);
				
				AudioManager.current.AU_ShaktiShortRange();
				GiveExperienceToCOWhenAttacking( teamId, lockedTargetRange.KilledKaAmount, lockedTargetRange.LivesTaken, rangeDamageAmount1);
			}
		} else {
			ObjectPoolManager.CreatePooled( cannonMuzzleFlash2, muzzlePosition, rotation);
			ObjectPoolManager.CreatePooled( cannonMuzzleFlash2, muzzlePosition2, rotation);
			
			if( lockedTargetRange != null) {
				Vector3 attackPoint = lockedTargetRange.PointWithinCollider();
				float calculatedDamage = rangeDamageAmount2*GameManager2D.current.DamageFactorForARigCriticalAttack( attackPoint, criticalAttackDamageFactor, criticalAttackProbability, teamId);
				lockedTargetRange.TakeDamage( "Shakti|"+towerID, calculatedDamage, GameManager2D.UsedWeapon.ShortRange);
				
				ObjectPoolManager.CreatePooled( cannonHitEffect2,  attackPoint, Quaternion.identity);
				
				AudioManager.current.AU_ShaktiCannon();
				GiveExperienceToCOWhenAttacking( teamId, lockedTargetRange.KilledKaAmount, lockedTargetRange.LivesTaken, rangeDamageAmount2);
			}
		}
	}
	
	/// <summary>
	/// While the theft-field effect is on, attacks aim at that effect's point. Otherwise a uniform
	/// random point inside the box is used: for a 2 by 1 box, x lies within ±1 and y within ±0.5 of
	/// the centre.
	/// </summary>
	public override Vector3 GetPointInsideTower()
	{
		if( takeNoDamageMorbiusTheftFieldEffect) {
			return gameObject.GetComponentInChildren<COMorbiusTheftEffect>().GetAttackPoint();
		} else {
			Vector2 boxDimension = GetTowerBoxColliderSize();
			float checkAreaWidth = boxDimension.x/2.0f;
			float checkAreaHeight = boxDimension.y/2.0f;
			
			return GetCenter() + new Vector3( Random.Range( -checkAreaWidth, checkAreaWidth), Random.Range( -checkAreaHeight, checkAreaHeight), 0.0f);
		}
	}
	
	/// <summary>
	/// Detaches the guard circle, which was parented during the move, and re-centres it where the
	/// unit stopped. After a teleport the flag keeps the old centre instead. The flag is cleared so
	/// that only that one arrival is affected.
	/// </summary>
	private void MoveToLocationDone()
	{
		interceptMovementHappend = true;
		RemoveGuardRangeGroundEffect();
		
		canAttackTower = true;
		unitCanBeTeleported = true;
		
		guardRangeObj.gameObject.transform.parent = null;
		
		if( dontAdjustGuardRangeAfterMovingBack == false) {
			guardRangeObj.transform.position = trans.position;
			holdingPosition = guardRangeObj.transform.position;
		}
		
		dontAdjustGuardRangeAfterMovingBack = false;
		
		currentAction = RigCurrentAction.Idle;
		anim.speed = otherAnimationsSpeed;
		anim.SetInteger("AnimState", (int) currentAction);
		
		AudioManager.current.AU_ShaktiMove( false, this);
	}
	
	/// <summary>
	/// Player orders clear the teleport flag, so the guard circle moves with the unit again.
	/// </summary>
	public override void MoveToLocationByUserInput( Vector3 location, bool showGuardRange)
	{
		if( inTeleportedState) {
			return;
		}
		
		dontAdjustGuardRangeAfterMovingBack = false;
		MoveToLocation( location, showGuardRange);
	}
	
	/// <summary>
	/// A move starts at once only when the animator is idle or walking and the unit is not in an
	/// attack state. Otherwise the order is stored and replayed from FixedUpdate's Idle branch.
	/// Teleport and tower attacks stay disabled while the order is pending.
	/// </summary>
	public override void MoveToLocation( Vector3 location, bool showGuardRange) {
		if( inTeleportedState) {
			return;
		}
		
		AnimatorStateInfo stateInfo = anim.GetCurrentAnimatorStateInfo(0);
		
		if( stateInfo.IsTag( "tag_Idle") || stateInfo.IsTag("tag_Walk")) {
			if( currentAction != RigCurrentAction.LongRange && currentAction != RigCurrentAction.Melee) {
				moveToLocationRequested = false;
				ActualMoveToLocation( location, showGuardRange);
			} else {
				unitCanBeTeleported = false;
				canAttackTower = false;
				moveToLocationRequested = true;
				moveToLocationRequestedPosition = location;
				moveToLocationRequestedShowGuardRange = showGuardRange;
			}
		} else {
			unitCanBeTeleported = false;
			canAttackTower = false;
			moveToLocationRequested = true;
			moveToLocationRequestedPosition = location;
			moveToLocationRequestedShowGuardRange = showGuardRange;
		}
	}
	
	/// <summary>
	/// Every melee commitment is dropped before leaving, so creeps do not keep waiting on this
	/// unit. Unless the teleport flag is set, the guard circle is parented at the unit's origin and
	/// travels with it until MoveToLocationDone.
	/// </summary>
	private void ActualMoveToLocation( Vector3 location, bool showGuardRange) {
		interceptMovementHappend = false;
		
		locationToRigMoving = location;
		
		if( showGuardRange) {
			ShowGuardRangeGroundEffectForMoving();
		}
		
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
		
		currentAction = RigCurrentAction.MovingToLocation;
		
		anim.SetInteger("AnimState", (int) currentAction);
		anim.speed = walkingAnimationSpeed;
		
		unitCanBeTeleported = false;
		canAttackTower = false;
		
		if( dontAdjustGuardRangeAfterMovingBack == false) {
			guardRangeObj.gameObject.transform.parent = this.trans;
			guardRangeObj.gameObject.transform.localPosition = Vector3.zero;
		}
		
		seeker.StartPath( trans.position, location);
		
		AudioManager.current.AU_ShaktiMove( true, this);
	}
	
	public override bool IsMovingToLocation() {
		return currentAction == RigCurrentAction.MovingToLocation;
	}
	
	private void LookAtLockedTarget( CreepAI2DBase target) {
		Vector3 direction = (target.GetTransform().position-trans.position).normalized;
		Flip( direction);
		SelectWalkAnimation( direction);
	}
	
	private void LookAtLockedPosition( Vector3 target) {
		Vector3 direction = (target-trans.position).normalized;
		Flip( direction);
		SelectWalkAnimation( direction);
	}
	
	/// <summary>
	/// A creep picked straight from melee reach is released after one attack, while a challenged
	/// target stays locked. The next decision is delayed by one interval.
	/// </summary>
	private void GoBackToIdleAfterAttack() {
		if( attackingEvasiveCreep) {
			attackingEvasiveCreep = false;
			lockedTargetMelee = null;
		}
		
		nextActionSelectTime = Time.time + actionSelectInterval;
		currentAction = RigCurrentAction.Idle;
		
		anim.SetInteger("AnimState", (int) currentAction);
		anim.speed = otherAnimationsSpeed;
	}
	
	/// <summary>
	/// Uses meleeDamageAmount, the value chosen for the current attack type, scaled by the critical
	/// factor at the hit point. A target that died mid-swing takes nothing.
	/// </summary>
	private void CauseDamageToCreep( Vector3 attackPoint) {
		if( lockedTargetMelee != null && lockedTargetMelee.IsAlive()) {
			lockedTargetMelee.TakeDamage( "Shakti|"+towerID, meleeDamageAmount*GameManager2D.current.DamageFactorForARigCriticalAttack( attackPoint, criticalAttackDamageFactor, criticalAttackProbability, teamId), GameManager2D.UsedWeapon.Melee);
		}
	}
	
	public override void AnimationCompleted(int animID)
	{
		if( isAlive) {
			// Any completion event during a cannon shot returns the unit to Idle. Only ids 101 and
			// 102 restart a cannon cooldown.
			if( currentAction == RigCurrentAction.LongRange) {
				if( animID == 101) {
					ResetRangeAttackTimes(1);
				} else if( animID == 102) {
					ResetRangeAttackTimes(2);
				}
				
				GoBackToIdleAfterAttack();
			} else if( currentAction == RigCurrentAction.Melee) {
				// Hit ids deal damage at the front or back point for that swing, and ids 201 to
				// 203 close the attack and restart its cooldown. These are separate events, so an
				// unlisted id changes nothing and the unit stays in Melee.
				Vector3 position = Vector3.zero;
				if( animID == 8011 ) {
					if( currentMoveDirectionY < 0) {
						position = meleePoint_1_1_F.position;
					} else {
						position = meleePoint_1_1_B.position;
					}
					
					ObjectPoolManager.CreatePooled( meleeHitEffect, position, Quaternion.identity);
					CauseDamageToCreep( position);
				} else if( animID == 8012 ) {
					if( currentMoveDirectionY < 0) {
						position = meleePoint_1_2_F.position;
					} else {
						position = meleePoint_1_2_B.position;
					}
					
					ObjectPoolManager.CreatePooled( meleeHitEffect, position, Quaternion.identity);
					CauseDamageToCreep( position);
				} else if( animID == 8021 ) {
					if( currentMoveDirectionY < 0) {
						position = meleePoint_2_1_F.position;
					} else {
						position = meleePoint_2_1_B.position;
					}
					
					ObjectPoolManager.CreatePooled( meleeHitEffect, position, Quaternion.identity);
					CauseDamageToCreep( position);
				} else if( animID == 8022 ) {
					if( currentMoveDirectionY < 0) {
						position = meleePoint_2_2_F.position;
					} else {
						position = meleePoint_2_2_B.position;
					}
					
					ObjectPoolManager.CreatePooled( meleeHitEffect, position, Quaternion.identity);
					CauseDamageToCreep( position);
				} else if( animID == 803 ) {
					if( currentMoveDirectionY < 0) {
						position = meleePoint_3_F.position;
					} else {
						position = meleePoint_3_B.position;
					}
					
					ObjectPoolManager.CreatePooled( meleeHitEffect, position, Quaternion.identity);
					CauseDamageToCreep( position);
				}
				
				if( animID == 201) {
					ResetMeleeAttackTimes(1);
					GoBackToIdleAfterAttack();
				} else if( animID == 202) {
					ResetMeleeAttackTimes(2);
					GoBackToIdleAfterAttack();
				} else if( animID == 203) {
					ResetMeleeAttackTimes(3);
					GoBackToIdleAfterAttack();
				}
			}
		} else {
			// A completion event that arrives after death only marks the unit Dead, so FixedUpdate
			// runs the death cleanup, unless that cleanup has already run.
			if( currentAction != RigCurrentAction.DeadStateProcessed) {
				currentAction = RigCurrentAction.Dead;
			}
		}
	}
	
	/// <summary>
	/// Finishing attack 3 restarts all three cooldowns, and attack 2 restarts 2 and 1. For reloads
	/// of 2.5, 4 and 6 s finishing attack 3 at time 10 gives deadlines of 12.5, 14 and 16.
	/// </summary>
	private void ResetMeleeAttackTimes( int finishedAttack) {
		switch( finishedAttack) {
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
	/// Picks the highest-numbered enabled attack whose deadline has passed. With the deadlines
	/// above, at time 13 only attack 1 is ready; at 14.5 attack 2 wins.
	/// </summary>
	private bool CheckMeleeAttackTimeAvailability() {
		if( meleeAttack_3_Avaliable && nextMeleeAttackAvailableTime3 < Time.time) {
			meleeAttackTypeID = 3;
			meleeDamageAmount = meleeDamageAmount3;
			return true;
		} else if( meleeAttack_2_Avaliable && nextMeleeAttackAvailableTime2 < Time.time) {
			meleeAttackTypeID = 2;
			meleeDamageAmount = meleeDamageAmount2;
			return true;
		} else if( meleeAttack_1_Avaliable && nextMeleeAttackAvailableTime1 < Time.time) {
			meleeAttackTypeID = 1;
			meleeDamageAmount = meleeDamageAmount1;
			return true;
		}
		
		return false;
	}
	
	private void CleanMeleeAttackPoints() {
		meleeAttackPositionSlots.Clear();
		meleeAttackingCreepsSlots.Clear();
	}
	
	/// <summary>
	/// Each neighbour of the graph node nearest to the unit becomes one free slot. When no node is
	/// found the lists stay empty and every challenge is refused, so the neighbour count limits how
	/// many challengers are accepted at once.
	/// </summary>
	private void SetupMeleeAttackPoints() {
		NNInfo nearestInfo = AstarPath.active.GetNearest (transform.position);
		List<Node> connectionList=new List<Node>();
		
		CleanMeleeAttackPoints();
		
		if( nearestInfo.node != null) {
			Node currNode = nearestInfo.node;
			currNode.GetConnections(new NodeDelegate(connectionList.Add));
			
			for( int i=0;i<connectionList.Count;i++) {
				meleeAttackPositionSlots.Add( (Vector3)connectionList[i].position);
				meleeAttackingCreepsSlots.Add( string.Empty);
			}
		}
	}
	
	/// <summary>
	/// Chooses a random free slot, marks it with the creep's id and returns its position through
	/// foundPos. Returns false and leaves foundPos unchanged when every slot is taken.
	/// </summary>
	private bool GetAvailableMeleeAttackPosition( ref Vector3 foundPos, string creepID) {
		List<int> freeSlot = new List<int>();
		for( int i=0; i<meleeAttackingCreepsSlots.Count; i++) {
			if( meleeAttackingCreepsSlots[i].Length == 0) {
				freeSlot.Add (i);
			}
		}
		
		if( freeSlot.Count > 0) {
			int index = Random.Range( 0, freeSlot.Count);
			foundPos = meleeAttackPositionSlots[freeSlot[index]];
			meleeAttackingCreepsSlots[freeSlot[index]] = creepID;
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns the slot nearest to the creep whether or not it is taken; the caller overwrites its
	/// id. Index 0 is returned when no slot is closer than 10000.
	/// </summary>
	private int AllocateAttackPointForThisCreep( CreepAI2DBase creep) {
		float minDistance = 10000;
		int foundIndex = 0;
		for( int i = 0; i < meleeAttackPositionSlots.Count; i++) {
			float dist = Vector3.Distance( creep.GetTransform().position, meleeAttackPositionSlots[i]);
			if( dist < minDistance) {
				minDistance = dist;
				foundIndex = i;
			}
		}
		
		return foundIndex;
	}
	
	/// <summary>
	/// Refuses while the unit is intercepting or computing a path. Slots are rebuilt only for the
	/// first accepted challenge, so positions already given to earlier challengers stay valid.
	/// </summary>
	public override bool MeleeChallengeReceived( string creepID, CreepAI2DBase creep, ref Vector3 attackPosition)
	{
		if( currentAction == RigCurrentAction.Intercepting || currentAction == RigCurrentAction.CalculatingPathToMove) {
			return false;
		}
		
		if( meleeChallangeAccepted == false) {
			SetupMeleeAttackPoints();
		}
		
		if( GetAvailableMeleeAttackPosition( ref attackPosition, creepID)) {
			meleeChallangesReceived.Add( creepID);
			meleeChallangeAccepted = true;
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// The unit only moves to intercept after the creep accepts the challenge.
	/// </summary>
	public override void IssueMeleeChallenge( CreepAI2DBase creep)
	{
		if( creep.MeleeChallengeReceived( towerID, this)) {
			InterceptCreepForMeleeAttack( creep);
		}
	}
	
	/// <summary>
	/// For a tower creep, the destination is the entry of the creep's own position array that lies
	/// nearest the holding position, snapped to the nearest graph node. In every other case it is
	/// the neighbour of the enemy's node that lies nearest the holding position.
	/// </summary>
	private void InterceptCreepForMeleeAttack( CreepAI2DBase creepInRange) {
		Vector3 enemyPos = Vector3.zero;
		
		if( creepInRange.GetCreepType() == CreepAI2DBase.CreepType.TowerCreep) {
			enemyPos = creepInRange.GetTransform().position;
		} else {
			CreepAI2DFixed groundCreep = creepInRange.GetTransform().gameObject.GetComponent("CreepAI2DFixed") as CreepAI2DFixed;
			enemyPos = groundCreep.groundPosition;
		}
		
		// If creep is already in melee position attack right away
		if( Vector3.Distance( trans.position, enemyPos) < unitsMeleeAttackReach) {
			lockedTargetMelee = creepInRange;
			ReachedMeleeFightPoint();
		} else {
			// If not locate a free point to intercept the charger
			Vector3 movePoint = Vector3.zero;
			if( creepInRange.GetCreepType() == CreepAI2DBase.CreepType.TowerCreep) {
				CreepAI2DFixed creep = creepInRange.GetTransform().gameObject.GetComponent("CreepAI2DFixed") as CreepAI2DFixed;
				Transform[] attackPositionsArray = creep.PositionsArrayForRig;
				if( attackPositionsArray.Length > 0) {
					// Select a near position from array
					float nearest = 100000;
					int nearestIndex = -1;
					
					for( int i=0;i<attackPositionsArray.Length;i++) {
						if( attackPositionsArray[i] != null) {
							float dist = Vector3.Distance( attackPositionsArray[i].position, holdingPosition);
							if( dist < nearest) {
								nearest = dist;
								nearestIndex = i;
							}
						}
					}
					
					// If we can find a position from the array use it
					// Otherwise use pick a scheme based method
					if( nearestIndex != -1) {
						NNInfo nearestInfo = AstarPath.active.GetNearest( attackPositionsArray[nearestIndex].position);
						if( nearestInfo.node != null) {
							movePoint = (Vector3)nearestInfo.node.position;
						} else {
							movePoint = PickNearMeleeAttackPointAgainstMovingCreep( enemyPos);
						}
					} else {
						movePoint = PickNearMeleeAttackPointAgainstMovingCreep( enemyPos);
					}
				} else {
					movePoint = PickNearMeleeAttackPointAgainstMovingCreep( enemyPos);
				}
			} else {
				movePoint = PickNearMeleeAttackPointAgainstMovingCreep( enemyPos);
			}
			
			// The creep is chased only while it stays within the guard circle, measured from
			// holdingPosition minus its collider allowance. Otherwise the challenge is withdrawn
			// and the unit stays put.
			if( Vector3.Distance( holdingPosition, enemyPos) - (creepInRange.CreepColliderAdjustment) < holdingPositionRange) {
				currentAction = RigCurrentAction.Intercepting;
				lockedTargetMelee = creepInRange;
				
				anim.SetInteger("AnimState", 1);
				anim.speed = walkingAnimationSpeed;
				
				// Clearing path makes FixedUpdate wait for the new intercept path instead of
				// following the previous one.
				path = null;
				interceptMovementHappend = false;
				seeker.StartPath( trans.position, movePoint);
			} else {
				creepInRange.MeleeChallengerWithdrawChallenge( towerID);
			}
		}
	}
	
	/// <summary>
	/// Throws when the enemy is not near a graph node or that node has no connections. Callers do
	/// not catch the exception.
	/// </summary>
	private Vector3 PickNearMeleeAttackPointAgainstMovingCreep( Vector3 enemyPos) {
		NNInfo nearestInfo = AstarPath.active.GetNearest (enemyPos);
		List<Node> connectionList=new List<Node>();
		if( nearestInfo.node != null) {
			Node currNode = nearestInfo.node;
			currNode.GetConnections(new NodeDelegate(connectionList.Add));
			
			// This will find the connection points of the destination point of path finding
			float nearest = 100000;
			int nearestIndex = -1;
			
			for( int i=0;i<connectionList.Count;i++) {
				float dist = Vector3.Distance( (Vector3)connectionList[i].position, holdingPosition);
				if( dist < nearest) {
					nearest = dist;
					nearestIndex = i;
				}
			}
			
			if( nearestIndex != -1) {
				return (Vector3) connectionList[nearestIndex].position;
			} else {
				throw new System.Exception("Melee fight position not found");
			}
		} else {
			throw new System.Exception("Melee fight position not found for Dozer");
		}
	}
	
	/// <summary>
	/// Tells the target the attack has begun, then rebuilds the slots around the unit's new
	/// position. Rebuilding clears earlier slot assignments before the target claims the slot
	/// nearest to it.
	/// </summary>
	private void ReachedMeleeFightPoint() {
		interceptMovementHappend = true;
		
		if( lockedTargetMelee != null) {
			lockedTargetMelee.MeleeAttackByGroundUnitStarted( towerID);
			
			SetupMeleeAttackPoints();
			meleeChallangeAccepted = true;
			
			int attackPointIndex = AllocateAttackPointForThisCreep( lockedTargetMelee);
			meleeAttackingCreepsSlots[attackPointIndex] = lockedTargetMelee.GetCreepID();
			
			DoMeleeAttack();
		} else {
			GoBackToIdleAfterAttack();
		}
	}
	
	/// <summary>
	/// Swings only if the enemy is inside the guard circle, measured from the guard object's
	/// centre, or within unitsMeleeAttackReach of the unit itself. Otherwise, or when the target is
	/// dead or missing, the unit goes back to Idle.
	/// </summary>
	private void DoMeleeAttack() {
		if( lockedTargetMelee != null && lockedTargetMelee.IsAlive()) {
			Vector3 enemyPos = Vector3.zero;
		
			if( lockedTargetMelee.GetCreepType() == CreepAI2DBase.CreepType.TowerCreep) {
				enemyPos = lockedTargetMelee.GetTransform().position;
			} else {
				CreepAI2DFixed groundCreep = lockedTargetMelee.GetTransform().gameObject.GetComponent("CreepAI2DFixed") as CreepAI2DFixed;
				enemyPos = groundCreep.groundPosition;
			}
			
			if( Vector3.Distance( guardRangeObj.transform.position, enemyPos) - (lockedTargetMelee.CreepColliderAdjustment) < holdingPositionRange ||  Vector3.Distance( trans.position, enemyPos) < unitsMeleeAttackReach) {
				LookAtLockedPosition( enemyPos);
				currentAction = RigCurrentAction.Melee;
				
				anim.SetInteger("AnimState", (int) currentAction);
				anim.SetInteger("AttackType", meleeAttackTypeID);
				anim.speed = otherAnimationsSpeed;
				
				anim.SetInteger("AnimState", (int) currentAction);
				
				// Experience uses the base damage of the chosen attack type, not the
				// critical-scaled amount.
				float unitsExp = 0.0f;
				if( meleeAttackTypeID == 1) {
					unitsExp = meleeDamageAmount1;
					AudioManager.current.AU_ShaktiMelee_1();
				}
				if( meleeAttackTypeID == 2) {
					unitsExp = meleeDamageAmount2;
					AudioManager.current.AU_ShaktiMelee_2();
				}
				if( meleeAttackTypeID == 3) {
					unitsExp = meleeDamageAmount3;
					AudioManager.current.AU_ShaktiMelee_3();
				}
				GiveExperienceToCOWhenAttacking( teamId, lockedTargetMelee.KilledKaAmount, lockedTargetMelee.LivesTaken, unitsExp);
			} else {
				GoBackToIdleAfterAttack();
			}
		} else {
			GoBackToIdleAfterAttack();
		}
	}
	
	/// <summary>
	/// The first block withdraws from a target this unit challenged itself, which is one not in the
	/// received list. The loop then releases every living challenger. A target that is still locked
	/// is withdrawn last, and the accepted flag and slots are reset.
	/// </summary>
	protected override void RejectAllMeleeChallengesAndIssuesForMovingOrDying()
	{
		if( lockedTargetMelee != null && meleeChallangesReceived.Contains( lockedTargetMelee.GetCreepID()) == false) {
			lockedTargetMelee.MeleeChallengerWithdrawChallenge( towerID);
			lockedTargetMelee = null;
		}
		
		if( meleeChallangesReceived.Count > 0) {
			for( int i=0;i<meleeChallangesReceived.Count;i++) {
				CreepAI2DBase tempCreep = GameManager2D.current.GetCreepByID( meleeChallangesReceived[i]) as CreepAI2DBase;
				if( tempCreep != null && tempCreep.IsAlive()) {
					tempCreep.MeleeChallengerWithdrawChallenge( towerID);
				}
			}
			meleeChallangesReceived.Clear();
			unitsThatAreMeleeAttackingMe.Clear();
		}
		
		if( lockedTargetMelee != null && lockedTargetMelee.IsAlive()) {
			lockedTargetMelee.MeleeChallengerWithdrawChallenge( towerID);
			lockedTargetMelee = null;
		}
		
		meleeChallangeAccepted = false;
		CleanMeleeAttackPoints();
	}
	
	// This is for other ground units that is in range at checking etc.
	public override void MeleeAttackByCreepStarted( string creepID)
	{
		if( unitsThatAreMeleeAttackingMe.Contains( creepID) == false) {
			unitsThatAreMeleeAttackingMe.Add( creepID);
		}
	}
	
	/// <summary>
	/// Returns true only after locking a living attacker. The swing itself starts on a later
	/// decision tick through the locked-target branch. If no attacker is usable, the accepted flag
	/// is cleared once no received challenger is still alive.
	/// </summary>
	private bool GetUnitToAttackForAttackStartedList() {
		if( unitsThatAreMeleeAttackingMe.Count > 0) {
			int randIndex = Random.Range( 0, unitsThatAreMeleeAttackingMe.Count);
			CreepAI2DBase foundCreep = GameManager2D.current.GetCreepByID( unitsThatAreMeleeAttackingMe[randIndex]) as CreepAI2DBase;
			
			if( foundCreep != null) {
				if( foundCreep.IsAlive()) {
					lockedTargetMelee = foundCreep;
					return true;
				}
			}
		}
		
		if( meleeChallangeAccepted) {
			if( meleeChallangesReceived.Count > 0) {
				for( int i=0;i<meleeChallangesReceived.Count;i++) {
					CreepAI2DBase tempCreep = GameManager2D.current.GetCreepByID( meleeChallangesReceived[i]) as CreepAI2DBase;
					if( tempCreep != null) {
						if( tempCreep.IsAlive()) {
							return false;
						}
					}
				}
				
				meleeChallangeAccepted = false;
			} else {
				meleeChallangeAccepted = false;
			}
		} else {
			return false;
		}
		
		return false;
	}
	
	public override void CreepIChallengedForMeleeIsDead()
	{
		lockedTargetMelee = null;
	}
	
	/// <summary>
	/// Removes the creep from every record: the received challenges, the attacker list, its slot
	/// and the lock. The accepted flag drops when the last received challenger leaves.
	/// </summary>
	public override void MeleeChallengerWithdrawChallenge(string creepID)
	{
		if( meleeChallangesReceived.Contains( creepID)) {
			meleeChallangesReceived.Remove( creepID);
			if( meleeChallangesReceived.Count == 0) {
				meleeChallangeAccepted = false;
			}
		}
		
		if( unitsThatAreMeleeAttackingMe.Contains( creepID)) {
			unitsThatAreMeleeAttackingMe.Remove( creepID);
		}
		
		if( meleeAttackingCreepsSlots.Contains( creepID)) {
			meleeAttackingCreepsSlots[meleeAttackingCreepsSlots.IndexOf( creepID)] = string.Empty;
		}
		
		if( lockedTargetMelee != null && lockedTargetMelee.GetCreepID().Equals( creepID)) {
			lockedTargetMelee = null;
		}
	}
	
	/// <summary>
	/// A pending move order also blocks teleporting, because the order would be replayed at the old
	/// destination afterwards.
	/// </summary>
	public override bool CanBeTeleported() {
		return unitCanBeTeleported && !moveToLocationRequested && !inTeleportedState;
	}
	
	/// <summary>
	/// Setting inTeleportedState makes MoveToLocation ignore orders until SubBoss03Teleport clears
	/// it.
	/// </summary>
	public override void SubBoss03TeleportInitProcess() {
		inTeleportedState = true;
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
	}
	
	/// <summary>
	/// After the jump the unit walks back to its guard circle's centre. The flag keeps
	/// MoveToLocationDone from re-centring the circle on arrival.
	/// </summary>
	public override void SubBoss03Teleport( Vector3 teleportPosition) {
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
		
		currentAction = RigCurrentAction.MovingToLocation;
		anim.SetInteger("AnimState", (int) currentAction);
		anim.speed = walkingAnimationSpeed;
		
		canAttackTower = false;
		unitCanBeTeleported = false;
		dontAdjustGuardRangeAfterMovingBack = true;
		
		inTeleportedState = false;
		
		trans.position = teleportPosition;
		
		seeker.StartPath( trans.position, guardRangeObj.transform.position);
	}
	
	/// <summary>
	/// The range area learns about every new creep, and the guard circle only about ground-moving
	/// ones, so melee challenges are aimed at ground creeps.
	/// </summary>
	public override void DropInCreepEnterScene( CreepAI2DBase newCreep, GameManager2D.UnitMovementType creepMovement) {
		rigRangeAttackArea.DropInCreepEnterScene( newCreep);
		
		if( creepMovement == GameManager2D.UnitMovementType.Ground) {
			guardRangeObj.DropInCreepEnterScene( newCreep);
		}
	}

	/// <summary>
	/// Each reload shrinks by a fraction of its base value. For example, base 4 with 0.25 becomes
	/// 3. The speed of non-walking animations rises at once, while a walk in progress keeps its
	/// speed.
	/// </summary>
	public override void AddEffect_SheharaZane_IncreaseRateOfFire( float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct) {
		sheharaZaneEffectApplied = true;
		
		meleeAttackReloadTime1 -= meleeAttackReloadTime1Base*rateOfFireIncreasePct;
		meleeAttackReloadTime2 -= meleeAttackReloadTime2Base*rateOfFireIncreasePct;
		meleeAttackReloadTime3 -= meleeAttackReloadTime3Base*rateOfFireIncreasePct;
		
		rangeAttackReloadTime1 -= rangeAttackReloadTime1Base*rateOfFireIncreasePct;
		rangeAttackReloadTime2 -= rangeAttackReloadTime2Base*rateOfFireIncreasePct;
		
		otherAnimationsSpeed += 1.0f*animationSpeedIncreasePct;
		
		if( !anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk")) {
			anim.speed = otherAnimationsSpeed;
		}
		
		movingSpeed += movingSpeedBase*movingSpeedIncreasePct;
	}
	
	/// <summary>
	/// Reload times return to their bases and non-walking animation speed returns to 1.0, rather
	/// than subtracting the increases. Moving speed is undone by subtraction, so the same
	/// percentages must be passed as when the effect was added.
	/// </summary>
	public override void RemoveEffect_SheharaZane_IncreaseRateOfFire( float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct) {
		sheharaZaneEffectApplied = false;
		
		meleeAttackReloadTime1 = meleeAttackReloadTime1Base;
		meleeAttackReloadTime2 = meleeAttackReloadTime2Base;
		meleeAttackReloadTime3 = meleeAttackReloadTime3Base;
		
		rangeAttackReloadTime1 = rangeAttackReloadTime1Base;
		rangeAttackReloadTime2 = rangeAttackReloadTime2Base;
		
		otherAnimationsSpeed = 1.0f;
		
		if( !anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk")) {
			anim.speed = otherAnimationsSpeed;
		}
		
		movingSpeed -= movingSpeedBase*movingSpeedIncreasePct;
	}
	
	protected override string Get_Rig_Name() {
		return "SHAKTHI";
	}
	
	/// <summary>
	/// Drops references and empties collections before base cleanup.
	/// </summary>
	public override void OnDestroy()
	{
		rigRangeAttackArea = null;
		meleeAttackRange = null;
		lockedTargetRange = null;
		lockedTargetMelee = null;
		backAttackPoint1 = null;
		backAttackPoint2 = null;
		frontAttackPoint1 = null;
		frontAttackPoint2 = null;
		
		if( unitsThatAreMeleeAttackingMe != null) {
			unitsThatAreMeleeAttackingMe.Clear();
			unitsThatAreMeleeAttackingMe = null;
		}
		
		shaktiRigEffectApplicatorPrefab= null;
		shaktiRigEffectApplicatorObject = null;
		cannonMuzzleFlash1 = null;
		cannonMuzzleFlash2 = null;
		cannonHitEffect1 = null;
		cannonHitEffect2 = null;
		meleeHitEffect = null;
		meleePoint_1_1_B = null;
		meleePoint_1_2_B = null;
		meleePoint_1_1_F = null;
		meleePoint_1_2_F = null;
		meleePoint_2_1_B = null;
		meleePoint_2_2_B = null;
		meleePoint_2_1_F = null;
		meleePoint_2_2_F = null;
		meleePoint_3_B = null;
		meleePoint_3_F = null;
		
		attackHolder.Clear();
		attackHolder = null;
		meleeDamageHolder.Clear();
		meleeDamageHolder = null;
		
		meleeAttackPositionSlots.Clear();
		meleeAttackPositionSlots = null;
		meleeAttackingCreepsSlots.Clear();
		meleeAttackingCreepsSlots = null;
		
		base.OnDestroy();
	}
	
	/// <summary>
	/// Casts of these values are sent to the animator's AnimState parameter, and
	/// InterceptCreepForMeleeAttack writes 1, the value of MovingToLocation, directly. Reordering
	/// the members changes which animation each state plays.
	/// </summary>
	public enum RigCurrentAction {
		Idle,
		MovingToLocation,
		LongRange,
		Melee,
		Reloading,
		Intercepting,
		MeleeWating,
		CalculatingPathToMove,
		Dead,
		DeadStateProcessed
	};
}
