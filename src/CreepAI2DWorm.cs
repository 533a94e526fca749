/*
 * Drives a creep that travels hidden underground along its path and surfaces to fight. While
 * hidden it reports itself invisible and not alive, and it ignores damage and melee challenges.
 * Every half to one second it checks its melee sight for a live tower to tunnel to; on reaching
 * that tower it erupts with an area blast, and otherwise it surfaces once its underground timer
 * runs out. Animation events passed to AnimationCompleted move it between surfacing, idling, the
 * two ranged attacks and going back under. The Moving, Intercepting and Idle values of
 * currentAction decide what FixedUpdate does on each physics step.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class CreepAI2DWorm : CreepAI2DMoving {

    private const float lookForTowerIntervalMin = 0.5f;
    private const float lookForTowerIntervalMax = 1f;

	/// <summary>
	/// Trigger circle sized to meleeSightRange; while the worm is hidden and walking, a live tower
	/// found here is tunnelled to and swallowed.
	/// </summary>
	public CreepAttackRange creepMeleeSightRange;
	/// <summary>
	/// Trigger circle sized to rangeAttackDistance; while the worm is surfaced and idle, a tower
	/// found here becomes the ranged target.
	/// </summary>
	public CreepAttackRange creepRangeAttackSight;
    /// <summary>
    /// Earliest Time.time at which LookForTowerToAttack runs its checks again; each pass pushes it
    /// 0.5 to 1 second ahead.
    /// </summary>
    private float lookForTowerToAttackTime;
    
    private List<string> unitsThatAreMeleeAttackingMe;
    /// <summary>
    /// Tower being tunnelled to, set when interception starts and cleared on surfacing or going
    /// under; unlike lockedTargetRange it never registers attack weight.
    /// </summary>
    private Tower2D lockedTargetMelee;
    /// <summary>
    /// Ranged target whose attack weight is registered through SetLockedTarget; CleanupBeforeDeath,
    /// the melee cleanup and the range-attack checks call ResetLockedTarget before clearing it, so
    /// the weight is released.
    /// </summary>
    private Tower2D lockedTargetRange;
    private Tower2D tempRangeAttackTower;
    /// <summary>
    /// Type 1 values (the ground smash), read from the first segment of otherParameters and copied
    /// into the inherited rangeDamageAmount and areaOfEffect whenever type 1 is chosen.
    /// </summary>
    private float rangeDamageAmount1;
    private float rangeAttackReloadTime1;
    private float areaOfEffect1;
    /// <summary>
    /// Selected attack: 1 for the smash, 2 for the mortar. The same number is written to the
    /// AnimState animator parameter, so the animator's two attack states must sit at those values.
    /// </summary>
    private int rangeAttackTypeID = 2;
    /// <summary>
    /// Type 2 values, from the second segment; they feed the mortar and also the blast dealt when
    /// surfacing under a tower.
    /// </summary>
    private float rangeDamageAmount2;
    private float rangeAttackReloadTime2;
    private float areaOfEffect2;
    /// <summary>
    /// Time.time after which each attack type may be used again; both start at zero, so both are
    /// ready on the first check.
    /// </summary>
    private float nextRangeAttackAvailableTime1;
    private float nextRangeAttackAvailableTime2;

    /// <summary>
    /// True only while surfaced; it gates damage, melee challenges, IsAlive and which branch
    /// LookForTowerToAttack takes.
    /// </summary>
    private bool visibleState;
    public GameObject healthBarObj;
    public Transform AttackPontFire_B;
    public Transform AttackPontFire_F;
    public Transform AttackPontSmash_B;
    public Transform AttackPontSmash_F;
    public GameObject fireBall;
    public GameObject wormSmash;
    public GameObject comeUpToGroundAreaOfEffectDamage;
    public GameObject wromOutBreak;

    /// <summary>
    /// Seconds to stay hidden after going under, parsed from the third segment of otherParameters.
    /// </summary>
    private float timeSpentUnderground;
    /// <summary>
    /// Time.time after which a hidden, walking worm may surface without a target; it starts at
    /// zero, so the first check after spawning surfaces at once.
    /// </summary>
    private float goAboveGroundTime;

    //since change to worm means we cant use rangeAttackDistance for mortar since it may go out over
    private float rangeAttackDistanceTester;


    /// <summary>
    /// Ground crack sprite that is shown at the feet while idle or surfacing and hidden while
    /// walking.
    /// </summary>
    public SpriteRenderer wormGroundBreak;
    public Transform groundBreakTrans;

    //************** START ******************//

    public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint,string idForCreep,string creepMakerId) {
	
        // Base setup runs first. The worm's own parameters are parsed next, path finding is set up
        // before the first path request, and both sight circles are sized before travel begins.
        base.DoInitWithPosition(targetPosition, exitPoint,idForCreep,creepMakerId);
        ProcessOtherParameters();

        InitPathFinding();
		SetCreepAttackRadius();
		SeekerStartPath(trans.position,movingFinalDestination);
	}

    /// <summary>
    /// The worm begins invincible; within this class only StopInvincibility clears it, and Start
    /// calls that when removeInvincibility is set.
    /// </summary>
    protected override void InitInvincibility() {
        invincible = true;
    }

    protected override void ToggleSpriteInvincibility() {
        //worm does not change any sprites and the state is remained as hidden
        //worm remain hidden all the time
    }

    public override void StopInvincibility() {
		invincible = false;
	}

	protected override void Start()
	{
        //set walking
        currentAction = Creep2DCurrentAction.Moving;
        // The animator is put straight into the walk state so the first FixedUpdate can move the
        // worm.
        anim.SetInteger("AnimState", (int)currentAction);
        anim.speed = moingAnimationSpeed;

        this.gameObject.name = "Creep_22_" + creepID;
        meleeChallangesReceived = new List<string>();
        unitsThatAreMeleeAttackingMe = new List<string>();
		base.Start();
        if(removeInvincibility)
        {
            StopInvincibility();
        }
        // The worm starts hidden: not visible, not counted alive by IsAlive, no health bar, and
        // both sight lists cleared.
        visibleState = false;
        creepMeleeSightRange.ClearAll();
        creepRangeAttackSight.ClearAll();

        healthBarObj.SetActive(false);
	}


    /// <summary>
    /// Splits otherParameters into three '|' segments; the first two hold damage, area and reload
    /// separated by commas, and the third holds the underground time. For example
    /// "10,1.5,3|20,2,5|4" gives type 1 damage 10, area 1.5 and reload 3 s, type 2 damage 20, area
    /// 2 and reload 5 s, and 4 s underground. Fewer segments or fields throw
    /// IndexOutOfRangeException, and a non-numeric field throws FormatException.
    /// </summary>
    private void ProcessOtherParameters() {
        //split by |
        char[] mySplitter1 = { '|' };
        //split by ,
        char[] mySplitter2 = { ',' };

        string[] stringArray = otherParameters.Split(mySplitter1);
        string[] stringArray_1 = stringArray[0].Split(mySplitter2);

        // float.Parse uses the invariant culture, so a decimal point is read the same on every
        // system.
        rangeDamageAmount1 = float.Parse(stringArray_1[0], CultureInfo.InvariantCulture);
        areaOfEffect1 = float.Parse(stringArray_1[1], CultureInfo.InvariantCulture);
        rangeAttackReloadTime1 = float.Parse(stringArray_1[2], CultureInfo.InvariantCulture);


        stringArray_1 = stringArray[1].Split(mySplitter2);
        rangeDamageAmount2 = float.Parse(stringArray_1[0], CultureInfo.InvariantCulture);
        areaOfEffect2 = float.Parse(stringArray_1[1], CultureInfo.InvariantCulture);
        rangeAttackReloadTime2 = float.Parse(stringArray_1[2], CultureInfo.InvariantCulture);

        stringArray_1 = stringArray[2].Split(mySplitter2);
        timeSpentUnderground = float.Parse(stringArray_1[0], CultureInfo.InvariantCulture);
    }


    /// <summary>
    /// A worm underground reports itself as not visible.
    /// </summary>
    public override bool isVisible() {
        return visibleState;
    }

    /// <summary>
    /// A hidden worm answers false even with health left, so any check through IsAlive sees it as
    /// not alive.
    /// </summary>
    public override bool IsAlive() {
        if(!visibleState) {
            return false;
        } else {
            return isAlive;
        }
    }

    /// <summary>
    /// Runs from animation event 9. The worm settles into Idle with its health bar shown and is
    /// passed to GameManager2D as a ground unit entering the scene; visibleState was already set
    /// true by the surfacing method.
    /// </summary>
    private void ComeUpToGround() {
        //no need to Remove meleeChallangesReceived when coming back since it could be forever, cleanup will be done when dying.
        GoBackToIdleFromAttack();
        healthBarObj.SetActive(true);
        AudioManager.current.AU_CR_22_appear();
        GameManager2D.current.DropInCreepEnterScene(this, GameManager2D.UnitMovementType.Ground);
    }

    /// <summary>
    /// Hides the worm: it stops counting as visible, notifies its melee challengers, releases the
    /// melee target and starts the underground timer. currentAction becomes Attacking, which
    /// neither FixedUpdate's movement branches nor LookForTowerToAttack act on, so the worm stays
    /// put until an animation event returns it to Moving.
    /// </summary>
    private void GoUnderGround() {
        currentAction = Creep2DCurrentAction.Attacking;
        visibleState = false;
        CleanUpMeleeChallengeReceivedWhenDying();
        healthBarObj.SetActive(false);
        anim.SetInteger("AnimState", -1);
        anim.SetBool("Swallow", false);
        anim.SetBool("GoUnder", true);
        anim.speed = otherAnimationSpeed;
        lockedTargetMelee = null;
        // Example: at Time.time 30 with 4 s underground, surfacing without a target is allowed
        // after 34.
        goAboveGroundTime = Time.time + timeSpentUnderground;
        AudioManager.current.AU_CR_22_hide();
    }

    /// <summary>
    /// Surfaces under the tower the worm tunnelled to, so lockedTargetMelee must be set;
    /// ReachedSwallowPoint checks this before calling. The blast uses the type 2 damage and area
    /// and is centred on the worm. Both targets are then cleared so the next idle check starts
    /// fresh.
    /// </summary>
    private void ComeUpToGroundToSwallowTower() {
        //for swallow only
        //no need to Remove meleeChallangesReceived when coming back since it could be forever, cleanup will be done when dying.
        visibleState = true;

        //make sure looking at the tower
        LookAtLockedTarget(lockedTargetMelee);

        currentAction = Creep2DCurrentAction.Attacking;
        
        anim.SetInteger("AnimState", -1);
        anim.SetBool("Swallow", true);
        anim.SetBool("GoUnder", false);
        anim.speed = otherAnimationSpeed;
        
        // The blast comes from the object pool and carries the worm's ID as the source of its
        // damage.
        CreepGroundBlastEffect creepOut = ObjectPoolManager.CreatePooled(comeUpToGroundAreaOfEffectDamage, this.trans.position, Quaternion.identity).GetComponent<CreepGroundBlastEffect>();
        creepOut.Init(areaOfEffect2, rangeDamageAmount2, GetCreepID());

        //side effect
        ObjectPoolManager.CreatePooled(wromOutBreak, pointAtTheFeet.position, Quaternion.identity);
        wormGroundBreak.enabled = true;
        groundBreakTrans.position = pointAtTheFeet.position;
        
        lockedTargetMelee = null;
        lockedTargetRange = null;
    }

    /// <summary>
    /// Does the same surfacing as ComeUpToGroundToSwallowTower, but without facing a tower or
    /// dealing the blast; it runs when the underground timer has run out.
    /// </summary>
    private void ComeUpToGroundRandom() {
        //for invisible after time is up
        //no need to Remove meleeChallangesReceived when coming back since it could be forever, cleanup will be done when dying.
        visibleState = true;

        currentAction = Creep2DCurrentAction.Attacking;

        anim.SetInteger("AnimState", -1);
        anim.SetBool("Swallow", true);
        anim.SetBool("GoUnder", false);
        anim.speed = otherAnimationSpeed;

        //side effect
        ObjectPoolManager.CreatePooled(wromOutBreak, pointAtTheFeet.position, Quaternion.identity);
        wormGroundBreak.enabled = true;
        groundBreakTrans.position = pointAtTheFeet.position;

        lockedTargetMelee = null;
        lockedTargetRange = null;
    }

    /// <summary>
    /// Reached only while the worm is walking hidden with no live tower in melee sight.
    /// </summary>
    private void CheckToGoAboveGround() {
        if(goAboveGroundTime < Time.time) {
            ComeUpToGroundRandom();
        }
    }

	/// <summary>
	/// An alive worm acts according to currentAction; Attacking and the other states do nothing
	/// here and wait for animation events. Death takes two steps. A step that finds isAlive false
	/// outside Dead sets Dead. A step that finds Dead runs the cleanup and death sequence and moves
	/// on to DeadStateProcessed, so that work runs only once.
	/// </summary>
	protected override void FixedUpdate() {
		
		if(isAlive) {

            HandleInvincibility();

			if(currentAction == Creep2DCurrentAction.Moving) {

                // The crack sprite stays hidden while travelling underground.
                wormGroundBreak.enabled = false;
				
				// Until the seeker supplies a path, or once the last waypoint is passed, the worm
				// stays where it is.
				if(path == null) 
					return;	
				
				if(currentWaypoint >= path.vectorPath.Count) 
					return;

			
				Vector3 direction = (nextMovePoint-transform.position).normalized;
				Flip(direction);
				SelectWalkAnimation(direction);
				
				// MoveTowards never overshoots: with speed 2 and a fixed step of 0.02 s, the worm
				// moves at most 0.04 units toward the point.
				trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);

				//controlling waypoint
				if (Vector3.Distance(transform.position, nextMovePoint) <= distanceToChangeToNextPathPoint) {
					currentWaypoint++;
					if(currentWaypoint >= path.vectorPath.Count) 
						return;
					nextMovePoint = path.vectorPath[currentWaypoint];
				}
                
				//check to see if theres an enemy ground unit in melee range to disrupt the worm state
				LookForTowerToAttack();

			}
			else if(currentAction == Creep2DCurrentAction.Intercepting) {
				
				if(path == null) 
					return;
				
				if(currentWaypoint >= path.vectorPath.Count) 
					return;
				
				Vector3 direction = (nextMovePoint-trans.position).normalized;
				Flip(direction);
				SelectWalkAnimation(direction);
				
				trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				
				//controlling waypoint
				if (Vector3.Distance(trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint) {
					currentWaypoint++;
					// The end of the path, not the tower's own position, triggers the swallow
					// check, because the path ends on the graph node nearest the tower.
					if(currentWaypoint >= path.vectorPath.Count) {
						//reached last point, Start Attacking
						ReachedSwallowPoint();
						return;
					}
					nextMovePoint = path.vectorPath[currentWaypoint];
				}
				
			}
            else if(currentAction == Creep2DCurrentAction.Idle) {
                
                // While idle, the crack sprite is kept under the feet.
                wormGroundBreak.enabled = true;
                groundBreakTrans.position = pointAtTheFeet.position;

                LookForTowerToAttack();
            }

		} else {
			//patch to remove melee Cleanup  from ontriggerenter2d+ notifyplayer causes call to this function twice 
			if(currentAction == Creep2DCurrentAction.Dead) {
				currentAction = Creep2DCurrentAction.DeadStateProcessed;
				CleanUpMeleeChallengeReceivedWhenDying();
            	CleanupBeforeDeath();
				StartDeathSequence();
			}else if(currentAction != Creep2DCurrentAction.Dead && currentAction != Creep2DCurrentAction.DeadStateProcessed) {
				currentAction = Creep2DCurrentAction.Dead;
			}
		}
	}

    /// <summary>
    /// Mirrors the sprite by the sign of direction.x and shifts it 0.17 units toward that side. A
    /// zero x counts as facing right, so a purely vertical move faces right.
    /// </summary>
    protected override void Flip(Vector3 direction) {

        if (direction.x < 0) {
            animTransform.localScale = new Vector3(-1 * animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
            animTransform.localPosition = new Vector3(-0.17f, animTransform.localPosition.y, 0);
        } else if (direction.x >= 0) {
            animTransform.localScale = new Vector3(animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
            animTransform.localPosition = new Vector3(0.17f, animTransform.localPosition.y, 0);
        }
    }

    /// <summary>
    /// Sizes both trigger circles from the inherited distances. The range check allows 1.5 times
    /// the attack distance, so a distance of 4 gives 6.
    /// </summary>
    private void SetCreepAttackRadius() {
        CircleCollider2D myCircle = creepMeleeSightRange.gameObject.GetComponent<CircleCollider2D>();
        myCircle.radius = meleeSightRange;
        myCircle = creepRangeAttackSight.gameObject.GetComponent<CircleCollider2D>();
        myCircle.radius = rangeAttackDistance;
        rangeAttackDistanceTester = rangeAttackDistance * 1.5f;
    }


	//called from object that handles this script
	protected override void SetLockedTarget(Tower2D newTower) {
		// Only registers the lock's weight with GameManager2D; the caller stores the tower itself.
		if(newTower != null) {
			GameManager2D.current.CreepLockedOnToTower(newTower.towerID, weight);
		}
	}

	/// <summary>
	/// Releases weight registered by SetLockedTarget; a null tower is ignored, so callers may pass
	/// a target that is already cleared.
	/// </summary>
	protected void ResetLockedTarget(Tower2D lockedTw) {
		if(lockedTw != null) {
			GameManager2D.current.CreepLockedOffTower(lockedTw.towerID, weight);
		}
	}

    //**************THE CREEPS AI_PART_2 DYING *******************//
    public override void CleanupBeforeDeath() {

		// The ranged lock's weight is released before the base cleanup runs.
		if(lockedTargetRange != null) {
			ResetLockedTarget(lockedTargetRange);
            lockedTargetRange = null;
		}

		base.CleanupBeforeDeath();
	}

    /// <summary>
    /// Handles animation events only while the worm is alive. Event 9 finishes surfacing, 100 and
    /// 200 end attacks 1 and 2 and start that type's cooldown, 101 and 201 release the projectile
    /// at lockedTargetRange, and 300 resumes walking. Other IDs are ignored.
    /// </summary>
    public override void AnimationCompleted(int animID) {
        if(isAlive) {
            if(animID == 9) {
                ComeUpToGround();
            }else if(animID == 100) {
                // The cooldown starts when the attack animation ends: with a 3 s reload ending at
                // Time.time 12, type 1 is ready again after 15.
                nextRangeAttackAvailableTime1 = Time.time + rangeAttackReloadTime1;
                GoBackToIdleFromAttack();
            }else if(animID == 200) {
                nextRangeAttackAvailableTime2 = Time.time + rangeAttackReloadTime2;
                GoBackToIdleFromAttack();
            }else if(animID == 101 || animID == 201) {
                //fire off the rangeWeapon;
                CreateRangeWeaponOutput(lockedTargetRange);
            }else if(animID == 300) {
                GoBackToWalkFromReload();
            }
        }
    }

    /// <summary>
    /// Turns the sprite toward the tower's centre; the tower must be non-null.
    /// </summary>
    private void LookAtLockedTarget(Tower2D tw) {
        Vector3 direction = (tw.GetCenter()-GetCenter()).normalized;
        Flip(direction);
        SelectWalkAnimation(direction);
    }

    /// <summary>
    /// Idle is the only state in which LookForTowerToAttack starts ranged attacks or sends the worm
    /// under.
    /// </summary>
    private void GoBackToIdleFromAttack() {
        currentAction = Creep2DCurrentAction.Idle;
        anim.SetInteger("AnimState", 0);
        anim.SetBool("Swallow", false);
        anim.SetBool("GoUnder", false);
        anim.speed = otherAnimationSpeed;
    }
	
    /// <summary>
    /// Removes effects applied to the creep and restores base speeds, then requests a fresh path
    /// from the current position to the final destination.
    /// </summary>
    private void GoBackToWalkFromReload() {
		
		RemoveFeectsAppliedOnCreep();
		
		//revert back to the original settings
        movingSpeed = movingSpeedBase;
        SetWalkingAnimationSpeed();
        otherAnimationSpeed = 1.0f;
        
        if(anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk")) {
            anim.speed = moingAnimationSpeed;
        }else {
            anim.speed = otherAnimationSpeed;
        }
        currentAction = Creep2DCurrentAction.Moving;
        anim.SetInteger("AnimState", (int)currentAction);
        anim.SetBool("Swallow", false);
        anim.SetBool("GoUnder", false);
        anim.speed = moingAnimationSpeed;
        
        SeekerStartPath(trans.position,movingFinalDestination);
    }
    
    
    //********************OVERRIDES IMPORTANT*********************//

	public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon) {
        // A hidden or invincible worm takes no damage. Reaching zero health only marks the worm
        // Dead, and FixedUpdate runs the cleanup on a later step.
        if(!invincible && isAlive && visibleState) {
            AudioManager.current.AU_CreepTakeDamage();

            CalculateDamage(damageAmount, weapon);

			if(currentHealth <= 0f) {
                deathCauser = damageCauser;
                AudioManager.current.AU_CreepDestroyed();
                isAlive = false;
                currentAction = Creep2DCurrentAction.Dead;
            }
		}
	}

    private void UpdateLookForTowerToAttackTime() {
        lookForTowerToAttackTime = Time.time + Random.Range(0.5f, 1f);
    }

    //updates both the rangeDamageAmount and the areaOfEffect as well
    private bool CheckRangeAttackTimeAvailability() {
        // With both types ready, Random.Range(0, 100) gives 0 to 99, so 0 to 49 picks the mortar
        // (type 2) and 50 to 99 picks the smash, an even split. If neither type is ready, it
        // returns false and changes nothing.
        if(nextRangeAttackAvailableTime2 < Time.time && nextRangeAttackAvailableTime1 < Time.time) {
            //pick one randomly
            if(Random.Range(0, 100) < 50) {
                rangeAttackTypeID = 2;
                rangeDamageAmount = rangeDamageAmount2;
                areaOfEffect = areaOfEffect2;
                return true;
            } else {
                rangeAttackTypeID = 1;
                rangeDamageAmount = rangeDamageAmount1;
                areaOfEffect = areaOfEffect1;
                return true;
            }

        }else if(nextRangeAttackAvailableTime2 < Time.time) {
            //attack type 2
            rangeAttackTypeID = 2;
            rangeDamageAmount = rangeDamageAmount2;
            areaOfEffect = areaOfEffect2;
            return true;
        } else if(nextRangeAttackAvailableTime1 < Time.time) {
            //attack type 1
            rangeAttackTypeID = 1;
            rangeDamageAmount = rangeDamageAmount1;
            areaOfEffect = areaOfEffect1;
            return true;
        } else {
            return false;
        }

    }

    /// <summary>
    /// Runs at most once every 0.5 to 1 s, and the timer advances even while frozen. A surfaced,
    /// idle worm attacks when a cooldown allows; with no locked target and no tower in range, it
    /// goes back under. A hidden, walking worm tunnels to a live tower in melee sight, or else
    /// checks the underground timer. The animator tag and currentAction must agree, so a pass that
    /// runs during a transition does nothing.
    /// </summary>
    private void LookForTowerToAttack() {
        if (lookForTowerToAttackTime < Time.time) {
            UpdateLookForTowerToAttackTime();

            if(isFrozen) {
                //cant attack stop attack
                return;
            }

            AnimatorStateInfo animInfo = anim.GetCurrentAnimatorStateInfo(0);
            //make sure it is idle, these IF statements serves as a lock to moving away during attacking or reloading
            //attack
            if(animInfo.IsTag("tag_Idle") && currentAction == Creep2DCurrentAction.Idle) {

                //if visible
                if(visibleState) {
                    
                    //check for cooldown
                    if(CheckRangeAttackTimeAvailability()) {

                        if(lockedTargetRange == null) {
                            //find unit inside range and attack them
                            Tower2D tw = creepRangeAttackSight.GetTowerInRange();
                            if(tw != null) {
                                ProcessTowerForRangeAttack(tw);
                                return;
                            } else {
                                GoUnderGround();
                            }
                        } else {
                            ProcessLockedTowerForRangeAttack();
                        }
                    }
                
                }

            }else if(animInfo.IsTag("tag_Walk") && currentAction == Creep2DCurrentAction.Moving) {

                //if not visible
                if(!visibleState) {
                    Tower2D tw = creepMeleeSightRange.GetTowerInRange();
                    if(tw != null && tw.IsAlive()) {
                        InterceptTowerForSwallow(tw);
                    }else {
                        CheckToGoAboveGround();
                    }
                }
            }

        }
    }

    /// <summary>
    /// A missing or dead locked target is released so the next pass can choose a new one.
    /// </summary>
    private void ProcessLockedTowerForRangeAttack() {
        if(lockedTargetRange != null && lockedTargetRange.IsAlive()) {
            //check to see if in range to attack the locked one
            RangeAttackTower(lockedTargetRange);
       
        } else {
            //remove lock and look for new targets
            ResetLockedTarget(lockedTargetRange);
            lockedTargetRange = null;
        }
    }

    /// <summary>
    /// Locks on only when GameManager2D's weight check accepts the tower; otherwise the worm stays
    /// idle until the next pass.
    /// </summary>
    private void ProcessTowerForRangeAttack(Tower2D tw) {
        if(tw.IsAlive() && GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw)) {
            SetLockedTarget(tw);
            lockedTargetRange = tw;
            RangeAttackTower(tw);
        }
    }
    
    /// <summary>
    /// Uses the 1.5× distance; a tower that is dead or beyond it is released instead of attacked.
    /// </summary>
    private void RangeAttackTower(Tower2D tw) {
        if(DoTowerAliveCheck(tw) && CheckDistanceToLockedTowerWithInAttackRange(tw)) {
            DoRangeAttack(tw);
        }else {
            ResetLockedTarget(lockedTargetRange);
            lockedTargetRange = null;
        }
    }

    /// <summary>
    /// Starts the chosen attack animation; the projectile is released later, by event 101 or 201.
    /// </summary>
    private void DoRangeAttack(Tower2D tw) {
        LookAtLockedTarget(tw);
        currentAction = Creep2DCurrentAction.Attacking;
        anim.SetInteger("AnimState", rangeAttackTypeID);
        anim.speed = otherAnimationSpeed;
        tempRangeAttackTower = tw;
    }

    // fire off the rangeWeapon;
    // called by anim event
    private void CreateRangeWeaponOutput(Tower2D tw) {
        //check if tower is still alive before firing
        if(DoTowerAliveCheck(tw)) {
            if(rangeAttackTypeID == 1) {
                Vector3 tempTransPos = Vector3.zero;
                // A negative vertical move direction uses the front attack point; otherwise the
                // back one is used.
                if (currentMoveDirectionY < 0) {
                    tempTransPos = AttackPontSmash_F.position;
                }
                else {
                    tempTransPos = AttackPontSmash_B.position;
                }
                CreepGroundBlastEffectWorm tempWormSmash = ObjectPoolManager.CreatePooled(wormSmash, tempTransPos, Quaternion.identity).GetComponent<CreepGroundBlastEffectWorm>();
                tempWormSmash.Init(areaOfEffect, rangeDamageAmount, creepID);
                AudioManager.current.AU_CR_22_slamp();
            }else if(rangeAttackTypeID == 2) {
                Vector3 tempTransPos = Vector3.zero;
                if (currentMoveDirectionY < 0) {
                    tempTransPos = AttackPontFire_F.position;
                }
                else {
                    tempTransPos = AttackPontFire_B.position;
                }
                CreepMortar mortar = ObjectPoolManager.CreatePooled(fireBall, tempTransPos, Quaternion.identity).GetComponent<CreepMortar>();
                // The mortar aims at a point inside the tower and uses the damage and area copied
                // by CheckRangeAttackTimeAvailability.
                mortar.Init(tw.GetPointInsideTower(), rangeDamageAmount, areaOfEffect, creepID);
                AudioManager.current.AU_CR_22_mortar();
            }
        }
    }

    //uses rangeAttackDistanceTester, else there would be infinite loop when trying to get out of range
    protected bool CheckDistanceToLockedTowerWithInAttackRange(Tower2D tw) {
        // Measured from the worm's position to the tower's centre, with a strict less-than.
        return Vector3.Distance(trans.position, tw.GetCenter()) < rangeAttackDistanceTester;
    }

    private void InterceptTowerForSwallow(Tower2D groundUnit) {
        // The path goes to the graph node nearest the tower, or to the tower itself when no node
        // is found.
        Vector3 createdLocationDistanceCalculation = groundUnit.GetCenter();
        Vector3 nearestNonObstacle = createdLocationDistanceCalculation;
        Pathfinding.NNInfo returned = AstarPath.active.GetNearest(createdLocationDistanceCalculation, Pathfinding.NNConstraint.Default);

        if(returned.node != null) {
            nearestNonObstacle = (Vector3)returned.node.position;
        }

        // Intercepting takes over FixedUpdate, and lockedTargetMelee is the tower
        // ReachedSwallowPoint checks when the path ends.
        currentAction = Creep2DCurrentAction.Intercepting;
        lockedTargetMelee = groundUnit;
        anim.SetInteger("AnimState", 1);
        anim.speed = moingAnimationSpeed;

        // Clearing the old path makes FixedUpdate hold still until the new path is assigned,
        // instead of following the walk path.
        path = null;
        seeker.StartPath(trans.position, nearestNonObstacle);
    }

    private void ReachedSwallowPoint() {
        // The swallow needs the tower to be still alive and still within melee sight; otherwise
        // the worm drops the target and walks on toward its final destination.
        if(lockedTargetMelee != null && lockedTargetMelee.IsAlive() && creepMeleeSightRange.TowerInRange(lockedTargetMelee.towerID)) {
            ComeUpToGroundToSwallowTower();
        }else {
            lockedTargetMelee = null;
            currentAction = Creep2DCurrentAction.Moving;
            anim.SetInteger("AnimState", (int)currentAction);
            anim.speed = otherAnimationSpeed;
            SeekerStartPath(trans.position,movingFinalDestination);
        }
    }


    //Melee attack challenge - only accepted while the worm is above ground
    public override bool MeleeChallengeReceived(string towerID, RigBase2D rig) {
        if(!visibleState) {
            return false;
        }
        // The same tower ID can be added more than once, and each withdrawal removes a single
        // entry.
        meleeChallangesReceived.Add(towerID);
        meleeChallangeAccepted = true;
        return true;
    }

    //clean up was over written here since we need to enemy tower when it is dying
    protected override void CleanUpMeleeChallengeReceivedWhenDying() {
        // Runs when the worm goes under as well as when it dies. Live towers in the list receive
        // CreepIChallengedForMeleeIsDead, so each must carry a Tower2DGroundUnit component. The
        // list itself is kept, and entries leave it only through MeleeChallengerWithdrawChallenge.
        ResetLockedTarget(lockedTargetRange);
        lockedTargetRange = null;
        lockedTargetMelee = null;

        if(meleeChallangesReceived.Count > 0) {
            meleeChallangeAccepted = false;
            for(int i = 0; i < meleeChallangesReceived.Count; i++) {
                Tower2D tempTw = GameManager2D.current.GetTowerByID(meleeChallangesReceived[i]);
                if(tempTw != null && tempTw.IsAlive()) {
                    tempTw.GetComponent<Tower2DGroundUnit>().CreepIChallengedForMeleeIsDead();
                }
            }
        }
    }

    //rig calls this to remove its challange, usually after a succesful challange is made
    public override void MeleeChallengerWithdrawChallenge(string towerID) {
        // meleeChallangeAccepted turns false only when the last challenge has been withdrawn.
        if(meleeChallangesReceived.Contains(towerID)) {
            meleeChallangesReceived.Remove(towerID);
            if(meleeChallangesReceived.Count == 0) {
                meleeChallangeAccepted = false;
            }
        }
    }


    //used for upgrade
    public override void BaseBattleDoubleDamage() {
        // The per-type values are doubled because CheckRangeAttackTimeAvailability copies them
        // into rangeDamageAmount before every attack; the swallow blast, which reads
        // rangeDamageAmount2, doubles too.
        rangeDamageAmount1 = rangeDamageAmount1 * 2f;
        rangeDamageAmount2 = rangeDamageAmount2 * 2f;
        base.BaseBattleDoubleDamage();
    }

    public override void OnDestroy() {
        // References are dropped before the base class's own teardown runs.
        creepMeleeSightRange = null;
        creepRangeAttackSight = null;

        if(unitsThatAreMeleeAttackingMe != null) {
            unitsThatAreMeleeAttackingMe.Clear();
            unitsThatAreMeleeAttackingMe = null;
        }

        lockedTargetMelee = null;
        lockedTargetRange = null;
        tempRangeAttackTower = null;
        healthBarObj = null;
        AttackPontFire_B = null;
        AttackPontFire_F = null;
        AttackPontSmash_B = null;
        AttackPontSmash_F = null;
        fireBall = null;
        wormSmash = null;
        wromOutBreak = null;
        comeUpToGroundAreaOfEffectDamage = null;
        wormGroundBreak = null;
        groundBreakTrans = null;

        base.OnDestroy();
    }

}
