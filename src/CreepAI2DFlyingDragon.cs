using UnityEngine;

/// <summary>
/// Flying enemy that follows its path, locks onto a defending unit in sight and cycles Attacking,
/// Reloading and Moving until the target is gone or it chooses to fly on.
/// </summary>
public class CreepAI2DFlyingDragon : CreepAI2DMoving
{
	// === A. DECLARE VARIABLES AND INHERITANCE ===
	// Private and protected variables first
	private const float lookForTowerIntervalMin = 0.5f;
	private const float lookForTowerIntervalMax = 1f;

	private CreepSight creepRange;
	private float lookForTowerToAttackTime;

	/// <summary>
	/// Declared but never read or written here.
	/// </summary>
	protected float currentAttackDuration;
	protected float reloadFinishTime;

	// Public variables second
	public GameObject flamePrefab;
	public Transform backAttackPoint;
	public Transform frontAttackPoint;
	public Animator shadowAnim;
	private Transform shadowAnimTransform;
	protected float shadowAnimOriginalXScale;
	
	private float currentMoveDirectionX;

	protected int attackCount;
	/// <summary>
	/// Default used until Start replaces it with the audio manager's setting; must not be zero,
	/// since it is used as a modulus when firing.
	/// </summary>
	protected int frequentCount = 4;
	
	// === B. METHODS INHERITED FROM MONOBEHAVIOR ===
	// Basic Initilization of the GameObject
	protected override void Awake()
	{
		base.Awake();

		shadowAnimTransform = shadowAnim.gameObject.transform;
		shadowAnimOriginalXScale = shadowAnimTransform.localScale.x;

		// Set after base.Awake so this value overrides whatever the base assigned.
		creepColliderAdjustment = 0.4f;
	}

	public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId)
	{
		// Set all the basic values first
		base.DoInitWithPosition(targetPosition, exitPoint, idForCreep, creepMakerId);
		
		// Path finding and the sight radius must be ready before the first path request below.
		InitPathFinding();

		SetCreepAttackRadius();

		// Env for the agent generated
		SeekerStartPath(trans.position, movingFinalDestination);
	} // End Init
	
	// This will run automatically when the creep is flipping, we make it flip only when it changed direction
	protected override void Flip(Vector3 direction)
	{
		// We check if the direction is negative
		if (direction.x < 0) 
		{
			// Stores the signed scale, not a plain -1 or 1, so it carries the original scale's
			// magnitude.
			currentMoveDirectionX = -1f * animOriginalXScale;
			animTransform.localScale = new Vector3(-1f * animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
			// The sprite is offset against the facing direction so the body stays over the same
			// ground point when mirrored; the shadow gets the same x offset.
			animTransform.localPosition = new Vector3(0.136f, 0.8f, 0f);
			shadowAnimTransform.localScale = new Vector3(-1f * shadowAnimOriginalXScale, shadowAnimTransform.localScale.y, shadowAnimTransform.localScale.z);
			shadowAnimTransform.localPosition = new Vector3(0.136f, 0f, 0f);
		}
		else if (direction.x >= 0)
		{
			currentMoveDirectionX = animOriginalXScale;
			animTransform.localScale = new Vector3(animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
			animTransform.localPosition = new Vector3(-0.136f, 0.8f, 0f);
			shadowAnimTransform.localScale = new Vector3(shadowAnimOriginalXScale, shadowAnimTransform.localScale.y, shadowAnimTransform.localScale.z);
			shadowAnimTransform.localPosition = new Vector3(-0.136f, 0f, 0f);
		}
	} // end Flip
	
	protected override void SelectWalkAnimation(Vector3 direction) 
	{
		// A purely horizontal direction keeps the last vertical facing, which later decides which
		// attack point the flame comes from.
		if (direction.y != 0) 
		{
			currentMoveDirectionY = direction.y;
		}

		anim.SetFloat ("MoveDirectionY", direction.y);
		shadowAnim.SetFloat ("MoveDirectionY", direction.y);

	} // end SelectWalkAnimation
	
	// Use this for initialization
	protected override void Start () 
	{
		currentAction = Creep2DCurrentAction.Moving;

		anim.SetInteger("AnimState", (int)currentAction);
		anim.speed = moingAnimationSpeed;

		// Set before base.Start so anything there that reads the name sees the final one.
		gameObject.name = "Creep07_" + creepID;

		base.Start();

		// Called after base.Start; the sight component is only found during DoInitWithPosition, so
		// init must run before Start.
		creepRange.ClearAll();

		if (removeInvincibility)
		{
			StopInvincibility();
		}

		attackCount = 0;
		// Read at Start rather than in Awake, so the audio manager must exist by then.
		frequentCount = AudioManager.current.frequent_Firewind;
	} // end Start

	protected override void FixedUpdate()
	{
		if (isAlive)
		{
			HandleInvincibility();
			
			if (currentAction == Creep2DCurrentAction.Moving)
			{
				if (path == null)
				{
					// We have no path to follow yet, so don't do anything
					return;
				}
				
				// Past the last waypoint the creep stops moving and also stops looking for
				// targets.
				if (currentWaypoint >= path.vectorPath.Count)
				{
					return;
				}
				
				Vector3 moveDir = (nextMovePoint - trans.position).normalized;
				
				Flip(moveDir);
				SelectWalkAnimation(moveDir);
				
				// Move towards to the next way point, since the creep will never have y asis movement, the only way to change the move angle would be
				// putting in the placeholder node
				trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				
				// The waypoint advances only once within the change distance, so that distance
				// must stay larger than one step of movingSpeed times the fixed delta time, or the
				// creep can circle a point.
				if (Vector3.Distance(trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint)
				{
					currentWaypoint ++;
					
					// If the creep already exit the final checkpoint, don't do anything
					if (currentWaypoint >= path.vectorPath.Count)
					{
						return;
					}
					
					nextMovePoint = path.vectorPath[currentWaypoint];
				}
				
				// Only runs while moving, so a creep that is attacking or reloading never switches
				// to a new target.
				LookForTowerToAttack();
			}
			else if (currentAction == Creep2DCurrentAction.Reloading)
			{
				// Reload ends on the first physics step after reloadFinishTime.
				if (reloadFinishTime < Time.time)
				{
					AttackAgain();
				}
			}
		}
		else
		{
			// Death takes two steps: the first step marks Dead and the next runs cleanup once,
			// then moves to DeadStateProcessed so it never repeats.
			if (currentAction == Creep2DCurrentAction.Dead)
			{
				currentAction = Creep2DCurrentAction.DeadStateProcessed;
				CleanupBeforeDeath();
				StartDeathSequence();
			}
			else if (currentAction != Creep2DCurrentAction.Dead && currentAction != Creep2DCurrentAction.DeadStateProcessed)
			{
				currentAction = Creep2DCurrentAction.Dead;
			}
		}
	}
	
	// === C. SUPPORTING METHODS FOR GAMEUNIT INTERFACE ===
	private void SetCreepAttackRadius()
	{
		creepRange = gameObject.GetComponentInChildren<CreepSight>();
		CircleCollider2D creepCirc = creepRange.gameObject.GetComponent<CircleCollider2D>();
		// The sight trigger radius equals the attack distance, so anything the sight reports is at
		// roughly attack range.
		creepCirc.radius = rangeAttackDistance;
	}

	public override Vector3 PointWithinCollider()
	{
		Vector2 sizes = GetCreepBoxColliderSize();
		// We reduce down the collider size abit to avoid weird looking at position where it's on edge
		float xSize = sizes.x / 3.0f;
		float ySize = sizes.y / 3.0f;
		
		return center.position + new Vector3(-xSize + Random.Range(0.0f, 2.0f * xSize), -ySize + Random.Range(0.0f, 2.0f * ySize), 0);
		
	}// end PointWithinCollider

	public override Vector3 PointAroundCollider()
	{
		Vector2 sizes = GetCreepBoxColliderSize();
		float xSize = sizes.x;
		float ySize = sizes.y;
		
		// Unlike PointWithinCollider this spans the full size each way, so the area is twice the
		// box on each axis and can fall outside it.
		return center.position + new Vector3(-xSize + Random.Range(0.0f, 2.0f * xSize), -ySize + Random.Range(0.0f, 2.0f * ySize), 0);
		
	} // end PointAroundCollider

	public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
	{
	    if (invincible == false && isAlive)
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
	
	// === D. SUPPORTING METHODS ===
	private void UpdateLookForTowerToAttackTime()
	{
		// Next scan happens 0.5 to 1 second from now; the randomness keeps many creeps from
		// scanning on the same frame.
		lookForTowerToAttackTime = Time.time + Random.Range(lookForTowerIntervalMin, lookForTowerIntervalMax);
	} // end UpdateLookForTowerToAttackTime
	
	// Look for towers to attack, and attack the closest one
	private void LookForTowerToAttack() 
	{
		// Create an static list every 1 second( with some randomness )to look for the current possible objects within its attacking radius, and find the closest one to attack
		if (lookForTowerToAttackTime < Time.time)
		{
			UpdateLookForTowerToAttackTime();
			
			// The timer is renewed even when frozen, so a frozen creep waits a full interval
			// before scanning again.
			if (isFrozen)
			{
				return;
			}
			
			Tower2D tw = creepRange.GetTowerInRange();
			
			if (tw != null)
			{
				ProcessTowerToAttack(tw);
			} 
			else
			{
				// No tower to attack
				return;
			}
		} // end if look for tower
	} // end LookForTowerToAttack

	private bool CheckDistanceToLockedTowerWithInAttackRange()
	{
		return Vector3.Distance(trans.position, lockedTarget.GetTransform().position) < rangeAttackDistance;
	}
	
	private void ProcessTowerToAttack(Tower2D tw)
	{
		
		// Only one target at a time; the game manager can refuse a tower by attack weight.
		if (lockedTarget == null && tw.IsAlive() && tw.TowerNotMovingAndReady() && GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw))
		{
			
			// Fixed towers are attacked regardless of distance; AttackAndLeave only commits with
			// decideToAttackProbability percent chance.
			if (tw.towerType == Tower2D.TowerType.Fixed)
			{
			
				if (creepAttackingBehavior == CreepAttackingBehavior.AttackAndLeave) 
				{
					int randNumber = Random.Range(0, 100);
					
					if (randNumber < decideToAttackProbability)
					{
						SetLockedTarget(tw);
						AttackFirstTime();
					}
				} 
				else
				{
					// else, always attack
					SetLockedTarget(tw);
					AttackFirstTime();
				}
				
				return;
			}

			// Ground units must also be standing still and within attack range.
			if (tw.towerType == Tower2D.TowerType.GroundUnit && tw.TowerNotMovingAndReady() && Vector3.Distance(trans.position, tw.GetTransform().position) <= rangeAttackDistance)
			{
				SetLockedTarget(tw);
				AttackFirstTime();
				return;
			}

			// No attack needed
		}
		
	} // end ProcessTowerToAttack
	
	private void AttackFirstTime()
	{
		if (DoTowerAliveCheck())
		{
			if (lockedTarget.towerType == Tower2D.TowerType.Fixed)
			{
				DoTheAttacking();
				return;
			}

			// Make sure the tower is within the attack range
			if (lockedTarget.towerType == Tower2D.TowerType.GroundUnit && lockedTarget.TowerNotMovingAndReady() && CheckDistanceToLockedTowerWithInAttackRange())
			{
				DoTheAttacking();
				return;
			}

			// Nothing to attack
			ResetLockedTarget();
		}
		else
		{
			// Nothing to attack
			ResetLockedTarget();
		}
		
	} // end AttackFirstTime

	/// <summary>
	/// Called once reloading ends; chooses to fire again or resume flying.
	/// </summary>
	private void AttackAgain()
	{
		if (DoTowerAliveCheck())
		{
			if (lockedTarget.towerType == Tower2D.TowerType.Fixed)
			{
				// 0 to 99; with AttackAndLeave the creep fires again only when this exceeds
				// attackStopAndMoveonProbability, so a higher value means leaving more often.
				int randNumber = Random.Range(0, 100);
			
				if (creepAttackingBehavior == CreepAttackingBehavior.AttackTillEnd)
				{
					DoTheAttacking();
					return;
				} 

				if (creepAttackingBehavior == CreepAttackingBehavior.AttackAndLeave && randNumber > attackStopAndMoveonProbability)
				{
					DoTheAttacking();
					return;
				}

				GoBackToWalkFromReload();
			}
			else if (lockedTarget.towerType == Tower2D.TowerType.GroundUnit)
			{
				// The tower still there
				if (lockedTarget.TowerNotMovingAndReady() && CheckDistanceToLockedTowerWithInAttackRange())
				{
					DoTheAttacking();
				}
				else
				{
					GoBackToWalkFromReload();
				}
			}
		}
		else
		{
			// No tower left so go back to fly
			GoBackToWalkFromReload();
		}
	} // end AttackAgain

	private void LookAtLockedTarget()
	{
		Vector3 lookDirection = (lockedTarget.GetCenter()  - GetCenter()).normalized;
		Flip(lookDirection);
		SelectWalkAnimation(lookDirection);
	}

	// Right when it's finished attack, we look at the locked target again to prepare for the next attack
	private void LookAtLockedTargetFromAttackPoint(Vector3 attPoint)
	{
		Vector3 lookDirection = (lockedTarget.GetCenter() - attPoint).normalized;
		Flip(lookDirection);
		SelectWalkAnimation(lookDirection);
	}

	private void DoTheAttacking()
	{
		LookAtLockedTarget();
		
		currentAction = Creep2DCurrentAction.Attacking;
		
		anim.SetInteger("AnimState", (int)currentAction);
		anim.speed = otherAnimationSpeed;
	}
	
	protected void GoBackToWalkFromReload()
	{
		UpdateLookForTowerToAttackTime();
		ResetLockedTarget();
		currentAction = Creep2DCurrentAction.Moving;
		
		// Called after the state returns to Moving so the creep resumes its path.
		LateProcessIntermediateTarget();
		
		// Uses the literal state 3 rather than the Moving enum cast used elsewhere; it has to
		// match the animator's moving state.
		anim.SetInteger("AnimState", 3);
		anim.speed = moingAnimationSpeed;
	}

	private void CreateWeapoinOutput()
	{
		// The target must still be alive and inside the sight trigger when the flame frame plays,
		// otherwise nothing is fired.
		if (lockedTarget != null && lockedTarget.IsAlive() && creepRange.TowerInRange(lockedTarget.towerID))
		{
			Vector3 attackPoint = Vector3.zero;
			// Make sure the creep is always facing the right direction before fireing
			LookAtLockedTarget();
			
			// Facing downwards fires from the front point, otherwise from the back point.
			if (currentMoveDirectionY < 0)
			{
				attackPoint = frontAttackPoint.position;
			}
			else
			{
				attackPoint = backAttackPoint.position;
			}
			
			CreepSubboss03FlameAttack flame = ObjectPoolManager.CreatePooled(flamePrefab, attackPoint, Quaternion.identity).GetComponent<CreepSubboss03FlameAttack>();
			flame.Init(lockedTarget, rangeDamageAmount, creepID);
			AudioManager.current.AU_Firewind_flame();

			// The roar plays on the first shot and then every frequentCount shots, e.g. with 4 on
			// shots 0, 4, 8.
			if (attackCount % frequentCount == 0)
			{
				AudioManager.current.AU_Firewind();
			}
            attackCount++;
		}
	}

	/// <summary>
	/// Animation events drive the attack cycle: id 0 fires the flame and id 2 ends the attack and
	/// starts reloading.
	/// </summary>
	public override void AnimationCompleted(int animID)
	{
		if (isAlive && currentAction == Creep2DCurrentAction.Attacking)
		{
			// Fire ball must get create before or at the same time when we look for the tower within the range, let the emitter time
			// take care it
			if (animID == 0)
			{
				CreateWeapoinOutput();
			}
			else if (animID == 2)
			{
				if (DoTowerAliveCheck())
				{
					LookAtLockedTarget();
					currentAction = Creep2DCurrentAction.Reloading;
					reloadFinishTime = Time.time + rangeAttackReloadTime;
					anim.SetInteger("AnimState", (int)currentAction);
					anim.speed = otherAnimationSpeed;
				}
				else
				{
					// Tower left, go back to walk
					GoBackToWalkFromReload();
				}
			}
		}
	}
	
	/// <summary>
	/// Bases the battle double damage.
	/// </summary>
	public override void BaseBattleDoubleDamage()
	{
		// Double the range attack damage
		
		rangeDamageAmount = rangeDamageAmount * 2;
		
		// This damage is doubled before the base class applies its own doubling.
		base.BaseBattleDoubleDamage();
	} // end BaseBattleDoubleDamage

	public override void OnDestroy()
	{
		creepRange = null;
		flamePrefab = null;
		backAttackPoint = null;
		frontAttackPoint = null;
		// Stopped before the reference is cleared and before base teardown.
		shadowAnim.StopPlayback();
		shadowAnim = null;
		shadowAnimTransform = null;
		base.OnDestroy();
	}

}
