using UnityEngine;

public class CreepAI2DFlyingScooter : CreepAI2DMoving {

	// Enemy battle properties ---------------------------------------------------------------------------

	/// <summary>
	/// Randomized interval range that the creep looks for a tower to attack
	/// </summary>
	private const float lookForTowerIntervalMin = 0.5f;
	private const float lookForTowerIntervalMax = 1f;

	// Enemy range sensor
	private CreepSight creepRange;

	// Last time the creep was looking for a tower to attack
	private float lookForTowerToAttackTime;

	// Current attacking duration of the creep
	protected float currentAttackDuration;
	
	/// <summary>
	/// The time at which the creep finishes reloading
	/// </summary>
	protected float reloadFinishTime;

	// Animators
	/// <summary>
	/// Shadow Animator component
	/// </summary>
	public Animator shadowAnim;
	private Transform shadowAnimTransform;

	/// <summary>
	/// The original local scale of the animation object X scale.
	/// </summary>
	protected float shadowAnimOriginalXScale;
	
	/// <summary>
	/// The current horizontal move direction.
	/// </summary>
	private float currentMoveDirectionX;

	/// <summary>
	/// Muzzle flash prefab for instantiate when the creep fires.
	/// </summary>
	public GameObject muzzleFlashPrefab;
	public GameObject hitEffectPrefab;

	public Transform attackPoint_N_1;
	public Transform attackPoint_N_2;

	public Transform attackPoint_NW_1;
	public Transform attackPoint_NW_2;

	public Transform attackPoint_S_1;
	public Transform attackPoint_S_2;

	public Transform attackPoint_SW_1;
	public Transform attackPoint_SW_2;

	public Transform attackPoint_W_1;
	public Transform attackPoint_W_2;
	
	// Muzzle flash GameObject
	private GameObject muzzleFlashObj1;
	private GameObject muzzleFlashObj2;

	private GameObject hitEffectObj;


	// Add this so it wont effect inheritance - orginal bullet creeps.
	protected int attackCount = 0;
	protected int frequentCount = 4;
	public Sprite frozenSpriteN;
	public Sprite frozenSpriteW;
	public Sprite frozenSpriteS;

	protected override void Awake() {
		// Call base method first.
		base.Awake();

		// shadowAnim must be assigned in the inspector; the shadow's scale at Awake becomes the
		// base for every later flip.
		shadowAnimTransform = shadowAnim.gameObject.transform;
		shadowAnimOriginalXScale = shadowAnimTransform.localScale.x;
	}

	public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint,
	                                        string idForCreep, string creepMakerId) {
		// Call base method first.
		base.DoInitWithPosition(targetPosition, exitPoint, idForCreep, creepMakerId);

		// Init Pathfinding AddComponent
		InitPathFinding();

		// Set creep sightseeing radius
		SetCreepAttackRadius();

		// Start seeker pathfinding to public final destination
		SeekerStartPath(trans.position, movingFinalDestination);
	}

	public override bool FreezCreep() {
		if (!isFrozen) {
			// Flashes are removed before freezing so none are left showing on a frozen creep; the
			// base call only runs when the creep was not already frozen.
			RemoveFlashes();
			return base.FreezCreep();
		}

		return false;
	}

	// Use this for initialization
	protected override void Start() {
		// Init basic properties
		currentAction = Creep2DCurrentAction.Moving;
		anim.SetInteger("AnimState", (int)currentAction);
		anim.speed = moingAnimationSpeed;
		
		// Give creep an unique name
		this.name = "Creep06_" + creepID;
		
		// Call base method at the end
		base.Start();

		// Clear enemy range detection stationed tower list for new game load.
		creepRange.ClearAll();

		attackCount = 0;

		// Overrides the default of 4 set in the field, so the sound cadence is taken from the
		// audio manager once per Start.
		frequentCount = AudioManager.current.frequent_Airstinger;
	}

	/// <summary>
	/// Flip the specified vector.
	/// </summary>
	/// <param name="direction">Direction.</param>
	protected override void Flip(Vector3 direction) {
		if (direction.x < 0) { // Should flip to left side direction
			currentMoveDirectionX = -1 * animOriginalXScale;

			animTransform.localScale = new Vector3(-1 * animOriginalXScale,animTransform.localScale.y,animTransform.localScale.z);

			// shadow flip
			shadowAnimTransform.localScale = new Vector3(-1 * shadowAnimOriginalXScale, shadowAnimTransform.localScale.y, shadowAnimTransform.localScale.z);
		} else if (direction.x >= 0) { // Should flip to right side direction
			currentMoveDirectionX = animOriginalXScale;

			animTransform.localScale = new Vector3(animOriginalXScale,animTransform.localScale.y,animTransform.localScale.z);

			// shadow flip
			shadowAnimTransform.localScale = new Vector3(shadowAnimOriginalXScale, shadowAnimTransform.localScale.y, shadowAnimTransform.localScale.z);
		}
	}

	/// <summary>
	/// Selects the walk animation.
	/// </summary>
	protected override void SelectWalkAnimation(Vector3 direction) {
		// Store move direction for later use
		currentMoveDirectionY = direction.y;
		// This overwrites the X value Flip just stored, so after Flip and then this method
		// currentMoveDirectionX holds the raw direction X, which is what ShowFlashes and
		// AttachFrozenSprite compare against.
		currentMoveDirectionX = direction.x;

		// Absolut X for animation blending of x axis from vertical to horizontal movement
		float animDirX = Mathf.Abs(currentMoveDirectionX);

		// Anim Trick
		// If direction.y == 0, blend tree designed in default upper right;
		// Setting 0 will make blend tree reset with 0 as index and behavior unexpectedly;
		// Here the code is to make sure there wont be any value 0 for both x and y axis
		// to avoid blend tree issue.
		if (currentMoveDirectionY == 0) {
			// Also guards the shadow animator, which receives the same blend values below, so both
			// animators stay in step.
			currentMoveDirectionY = 0.001f;
		}

		// Exact float match: only a blend input of precisely 0.2 or 0.8 is nudged to 0.21 or 0.81,
		// so it never sits exactly on those values; any other value passes unchanged.
		if (animDirX == 0.2f) {
			animDirX = 0.21f;
		}
		
		if (animDirX == 0.8f) {
			animDirX = 0.81f;
		}

		// Setting animation blending variables
		anim.SetFloat("MoveDirectionY", currentMoveDirectionY);
		anim.SetFloat("MoveDirectionX", animDirX);

		// shadow anim blend tree
		shadowAnim.SetFloat("MoveDirectionY", currentMoveDirectionY);
		shadowAnim.SetFloat("MoveDirectionX", animDirX);
	}

	/// <summary>
	/// Handles the creeper AI.
	/// </summary>
	protected override void FixedUpdate() {
		// Handle invincible if being attacked
		// Note, HandleInvincibility(); must be called to take effect
		if (isAlive) {
			// Handle invincible if being attacked
			HandleInvincibility();
			
			// Handle battle
			if (currentAction == Creep2DCurrentAction.Moving) { // In moving state
				// if there is no path available to move, return
				if (path == null) return;

				// if this current waypoint is the last waypoint, return
				if (currentWaypoint >= path.vectorPath.Count) {
					// leave AI to find path again - just return instead of process anything else;
					return;
				}

				// Direction calculation
				Vector3 direction = (nextMovePoint - trans.position).normalized;

				// Animation stuff
				// Handle the character flipping direction when it goes right and left
				Flip(direction);

				// Select an animation based on the translated direction
				SelectWalkAnimation(direction);
				anim.SetInteger("AnimState",(int)Creep2DCurrentAction.Moving);
				shadowAnim.SetInteger("AnimState", (int)Creep2DCurrentAction.Moving);
				// Moving stuff
				trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				// Advances to the next waypoint once within distanceToChangeToNextPathPoint. Going
				// past the last waypoint ends this step, and the AI is left to find a path again.
				if (Vector3.Distance(trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint) {
					currentWaypoint++;

					// Check for out of index bound to get move point
					if (currentWaypoint >= path.vectorPath.Count) {
						return; // leave AI to find path again - just return instead of process anything else;
					} else {
						// Update next move waypoint
						nextMovePoint = path.vectorPath[currentWaypoint];
					}
				}

				// Creep looking for tower behavior check
				LookForTowerToAttack();
				
			} else if (currentAction == Creep2DCurrentAction.Attacking) { // Attacking action
				// Attack action is handled via animation
				// Only count time for handling attack overtime
				currentAttackDuration += Time.fixedDeltaTime;

			} else if (currentAction == Creep2DCurrentAction.Reloading) { // Reloading action
				// Reloading ends only after reloadFinishTime has passed. A frozen creep stays in
				// Reloading and tries again on a later step once it is unfrozen.
				if (reloadFinishTime < Time.time) {
					if (!isFrozen) {
						AttackAgain();
					}
				}
			}
		} else if (currentAction == Creep2DCurrentAction.Dead) { // Creep dead
			// The state is switched to DeadStateProcessed first, so the cleanup and death sequence
			// below run only once.
			currentAction = Creep2DCurrentAction.DeadStateProcessed;

			RemoveFlashes();

			CleanupBeforeDeath();
			
			// Finally, the characters death animation
			StartDeathSequence();
			
		} else if (currentAction != Creep2DCurrentAction.Dead &&
		           currentAction != Creep2DCurrentAction.DeadStateProcessed) {
			// A creep that is no longer alive but has not reached Dead yet is moved to Dead here,
			// and the cleanup happens on the next fixed step.
			currentAction = Creep2DCurrentAction.Dead;
		}
	}

	/// <summary>
	/// Sets the creep attack radius.
	/// </summary>
	private void SetCreepAttackRadius() {
		// Retrieve creep CreepSight Component.
		creepRange = gameObject.GetComponentInChildren<CreepSight> ();

		// Retrive creep CircleCollider2D Component and set radius from inspector.
		CircleCollider2D rangeCollider = creepRange.gameObject.GetComponent<CircleCollider2D>();
		// Sets the sight collider radius to the attack distance, so any tower it reports is
		// roughly within firing range.
		rangeCollider.radius = rangeAttackDistance;
	}

	/// <summary>
	/// Handles creep internal damage
	/// </summary>
	/// <param name="damageAmount">Damage amount.</param>
	public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon) {
		if (!invincible && isAlive) {
			// Call event - creep taks damage
			AudioManager.current.AU_CreepTakeDamage();

			// Handle battle effectiveness and kill it
			CalculateDamage(damageAmount, weapon);
			if (currentHealth <= 0) {
				deathCauser = damageCauser;

				// Call event - creep destroy
				AudioManager.current.AU_CreepDestroyed();

				isAlive = false;
				currentAction = Creep2DCurrentAction.Dead;
			}
		}
	}

	/// <summary>
	/// Updates the look for tower to attack time.
	/// </summary>
	private void UpdateLookForTowerToAttackTime() {
		// Get next attack range randomly - Use Random.Range(float, float) to give biggest possibility for uniform number 
		lookForTowerToAttackTime = Time.time + Random.Range(lookForTowerIntervalMin, lookForTowerIntervalMax);
	}


	/// <summary>
	/// Looks For Tower To Attack.
	/// </summary>
	private void LookForTowerToAttack() {
		if (lookForTowerToAttackTime < Time.time) {
			// Update next time to look for a tower to attack
			UpdateLookForTowerToAttackTime();

			// The next look time is updated before the frozen check, so a frozen creep keeps
			// rescheduling rather than scanning on every step.
			if (isFrozen) {
				return;
			}

			// Get if any tower is in range
			Tower2D towerInRange = creepRange.GetTowerInRange();
			if (towerInRange != null) { // Some tower exists in range
				// Process tower to attack
				ProcessTowerToAttack(towerInRange);
			}
		}
	}

	/// <summary>
	/// Checks the distance to locked tower with inattack range.
	/// </summary>
	/// <returns><c>true</c>, if distance to locked tower with inattack range was checked, <c>false</c> otherwise.</returns>
	protected bool CheckDistanceToLockedTowerWithInAttackRange() {
		// The comparison is strict: a target exactly at rangeAttackDistance counts as out of
		// range.
		return (Vector3.Distance(trans.position, lockedTarget.GetTransform().position) < rangeAttackDistance);
	}

	/// <summary>
	/// Processes tower logic to attack
	/// </summary>
	/// <param name="tw">Tower</param>
	private void ProcessTowerToAttack(Tower2D tw) {
		// A tower is only considered when nothing is locked yet, so a creep holds one target at a
		// time.
		if (lockedTarget == null && tw.IsAlive() && GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw)) {
			// Tower can both detected by air and ground movement type
			if (tw.towerType == Tower2D.TowerType.Fixed) {
				// Attacking behaivor
				if (creepAttackingBehavior == CreepAI2DBase.CreepAttackingBehavior.AttackAndLeave) {
					// Range(0, 100) with ints gives 0 to 99, so decideToAttackProbability is read
					// as a percentage.
					int randomDecide = UnityEngine.Random.Range(0, 100);
					// Real decideToAttackProbability - based on 100 :)
					if (randomDecide < decideToAttackProbability) {
						// Set locked target
						SetLockedTarget(tw);
						
						// Attack it for first time
						AttackFirstTime();
					}
				} else {
					// Set locked target
					SetLockedTarget(tw);

					// Attack it for first time
					AttackFirstTime();
				}
			}

			// Ground units are always attacked, with no probability roll.
			if (tw.towerType == Tower2D.TowerType.GroundUnit) {
				// Set locked target
				SetLockedTarget(tw);

				AttackFirstTime();
			}
		}
	}

	/// <summary>
	/// Attacks the first time.
	/// </summary>
	private void AttackFirstTime() {
		currentAttackDuration = 0f;
		
		// Check shoot sight range
		if (DoTowerAliveCheck() && CheckDistanceToLockedTowerWithInAttackRange()) {
			DoTheAttacking();
		} else { // Tower is destroyed or is moving, set target as back to be null
			// Force locked target to be null
			ResetLockedTarget();
		}
	}
	
	/// <summary>
	/// Attacks the again.
	/// </summary>
	private void AttackAgain() {
		if (DoTowerAliveCheck() && CheckDistanceToLockedTowerWithInAttackRange()) {
			// A locked target of any other type gets no branch here and stays in Reloading.
			if (lockedTarget.towerType == Tower2D.TowerType.Fixed) {
				int randomDecide = UnityEngine.Random.Range(0, 100);
				if (creepAttackingBehavior == CreepAI2DBase.CreepAttackingBehavior.AttackTillEnd) {
					DoTheAttacking();
				} else if (creepAttackingBehavior == CreepAI2DBase.CreepAttackingBehavior.AttackAndLeave && randomDecide > attackStopAndMoveonProbability) { // Leave on tower possibility
					DoTheAttacking();

				} else { // Leave current tower if it is not destroyed
					GoBackToWalkFromReload();
				}
			} else if (lockedTarget.towerType == Tower2D.TowerType.GroundUnit) {
				DoTheAttacking();
			}
		} else {
			GoBackToWalkFromReload();
		}
	}

	protected void LookAtLockedTarget() {
		Vector3 direction = (lockedTarget.GetTransform().position - trans.position).normalized;
		Flip(direction);
		SelectWalkAnimation(direction);
	}

	protected virtual void DoTheAttacking() {
		currentAttackDuration = 0f;


		LookAtLockedTarget();
		
		currentAction = Creep2DCurrentAction.Attacking;
		anim.SetInteger("AnimState", (int)currentAction);

		anim.speed = otherAnimationSpeed;

		shadowAnim.SetInteger("AnimState", (int)Creep2DCurrentAction.Attacking);
		
		// Call sub class method to handle attack properties
		lockedTarget.TakeDamage(creepID, rangeDamageAmount, GameManager2D.UsedWeapon.ShortRange);

		// Shoot it with flashes
		ShowFlashes(lockedTarget);

		// Call event for attacking
		AudioManager.current.AU_Airstinger_attack();

		// The general sound plays on every frequentCount-th attack, counting the first: with
		// frequentCount 4 it plays on attacks 0, 4, 8. A frequentCount of zero would throw a
		// divide-by-zero here.
		if (attackCount % frequentCount == 0) {
			AudioManager.current.AU_Airstinger();
		}

		attackCount ++;
	}

	/// <summary>
	/// Shows the flashes.
	/// </summary>
	private void ShowFlashes(Tower2D tw) {
		Vector3 pos1 = Vector3.zero;
		Vector3 pos2 = Vector3.zero;
		Quaternion rot = Quaternion.identity;

		// The flash orientation is chosen from the last values set by SelectWalkAnimation, so
		// LookAtLockedTarget must run before this is called. Y below zero uses the south-facing
		// points, otherwise the north-facing ones; |X| at 0.8 or more uses the side points, 0.2 to
		// 0.8 the diagonal points, and anything smaller the straight points.
		if (currentMoveDirectionY < 0) {
			if (currentMoveDirectionX >= 0.8f) {
				rot = Quaternion.Euler(0, 0, 0);
				pos1 = attackPoint_W_1.position;
				pos2 = attackPoint_W_2.position;
			} else if (currentMoveDirectionX <= -0.8f) {
				// The left side reuses the W points and turns the flash 180 degrees instead of
				// having separate attack points.
				rot = Quaternion.Euler(0, 0, 180);
				pos1 = attackPoint_W_1.position;
				pos2 = attackPoint_W_2.position;
			} else if (currentMoveDirectionX >= 0.2f && currentMoveDirectionX < 0.8f) {
				rot = Quaternion.Euler(0, 0, 333);
				pos1 = attackPoint_SW_1.position;
				pos2 = attackPoint_SW_2.position;
			} else if (currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f) {
				rot = Quaternion.Euler(0, 0, 210);
				pos1 = attackPoint_SW_1.position;
				pos2 = attackPoint_SW_2.position;
			} else {
				rot = Quaternion.Euler(0, 0, -90);
				pos1 = attackPoint_S_1.position;
				pos2 = attackPoint_S_2.position;
			}
		} else {
			if (currentMoveDirectionX >= 0.8f) {
				rot = Quaternion.Euler(0, 0, 0);
				pos1 = attackPoint_W_1.position;
				pos2 = attackPoint_W_2.position;
			} else if (currentMoveDirectionX <= -0.8f) {
				rot = Quaternion.Euler(0, 0, 180);
				pos1 = attackPoint_W_1.position;
				pos2 = attackPoint_W_2.position;
			} else if (currentMoveDirectionX >= 0.2f && currentMoveDirectionX < 0.8f) {
				rot = Quaternion.Euler(0, 0, 27);
				pos1 = attackPoint_NW_1.position;
				pos2 = attackPoint_NW_2.position;
			} else if (currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f) {
				rot = Quaternion.Euler(0, 0, 150);
				pos1 = attackPoint_NW_1.position;
				pos2 = attackPoint_NW_2.position;
			} else {
				rot = Quaternion.Euler(0, 0, 90);
				pos1 = attackPoint_N_1.position;
				pos2 = attackPoint_N_2.position;
			}
		}

		// Create muzzle flash
		muzzleFlashObj1 = ObjectPoolManager.CreatePooled(muzzleFlashPrefab, pos1, rot);
		muzzleFlashObj2 = ObjectPoolManager.CreatePooled(muzzleFlashPrefab, pos2, rot);
		hitEffectObj = ObjectPoolManager.CreatePooled(hitEffectPrefab, tw.GetPointInsideTower(), rot);
	}

	/// <summary>
	/// Removes the flashes safely.
	/// </summary>
	private void RemoveFlashes() {
		// Remove if any
		if (muzzleFlashObj1 != null) {
			muzzleFlashObj1.GetComponent<SafeRemove>().Remove();
			muzzleFlashObj1 = null;
			muzzleFlashObj2.GetComponent<SafeRemove>().Remove();
			muzzleFlashObj2 = null;
			hitEffectObj.GetComponent<SafeRemove>().Remove();
			hitEffectObj = null;
		}
	}
	
	protected void GoBackToWalkFromReload() {
		UpdateLookForTowerToAttackTime();
		ResetLockedTarget(); // Last locked target is null
		currentAction = Creep2DCurrentAction.Moving;

		LateProcessIntermediateTarget();

		// Animation stuff - Back to walk
		anim.SetInteger("AnimState", 0);
		anim.speed = moingAnimationSpeed;

		shadowAnim.SetInteger("AnimState", (int)Creep2DCurrentAction.Moving);
	}

	/// <summary>
	/// Animation for creep complete event handle
	/// </summary>
	/// <param name="animID">Animation ID</param>
	public override void AnimationCompleted(int animID) {
		// Attack completed, turn to reloading state
		if (isAlive && currentAction == Creep2DCurrentAction.Attacking && animID == (int)Creep2DCurrentAction.Attacking) {
			if (DoTowerAliveCheck() && lockedTarget.TowerNotMovingAndReady() && CheckDistanceToLockedTowerWithInAttackRange() && !isFrozen) {
				// Each completed attack animation adds damage again until rangeAttackDuration has
				// accumulated, and then the creep goes into a reload pause.
				if (currentAttackDuration >= rangeAttackDuration) { // Creep need to go back to walk mode
					LookAtLockedTarget();

					currentAction = Creep2DCurrentAction.Reloading;
					// The main animator is set back to state 0 while reloading, but the shadow
					// stays in its attack state.
					anim.SetInteger("AnimState", 0);

					anim.speed = otherAnimationSpeed;

					shadowAnim.SetInteger("AnimState", (int)Creep2DCurrentAction.Attacking);

					reloadFinishTime = Time.time + rangeAttackReloadTime;

					RemoveFlashes();
				} else { // Creep will attack again
					// This damage is in addition to the hit dealt in DoTheAttacking, so one burst
					// can hit several times.
					lockedTarget.TakeDamage(creepID, rangeDamageAmount, GameManager2D.UsedWeapon.ShortRange);

					// Creep should look at tower as normal
					LookAtLockedTarget();
				}
			} else {
				RemoveFlashes();

				// Leave for next attack, reloading restarts
				GoBackToWalkFromReload();
			}
		}
	}

	public override void AttachFrozenSprite(ref GameObject attObj) {
		// Moving stage uses same sprite for all directions and look better
		if (currentAction == Creep2DCurrentAction.Moving) {
			// Call base on this
			base.AttachFrozenSprite(ref attObj);
		} else {
			// Attacking, reloading or game load
			SpriteRenderer sr = attObj.GetComponent<SpriteRenderer>();
			// The same thresholds as ShowFlashes are used, so the frozen sprite matches the
			// direction the creep was firing in.
			if (currentMoveDirectionY < 0) { // Front
				if (currentMoveDirectionX >= 0.8f) { // Right
					sr.sprite = frozenSpriteW;
				} else if (currentMoveDirectionX <= -0.8f) { // Left
					sr.sprite = frozenSpriteW;
				} else if (currentMoveDirectionX >= 0.2f && currentMoveDirectionX < 0.8f) { // Right-Front
					sr.sprite = frozenSpriteF;
				} else if (currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f) { // Left-Front
					sr.sprite = frozenSpriteF;
				} else {
					sr.sprite = frozenSpriteS;	
				}
			} else { // Back
				if (currentMoveDirectionX >= 0.8f) { // Right
					sr.sprite = frozenSpriteW;
				} else if (currentMoveDirectionX <= -0.8f) { // Left
					sr.sprite = frozenSpriteW;
				} else if (currentMoveDirectionX >= 0.2f && currentMoveDirectionX < 0.8f) { // Right-Back
					sr.sprite = frozenSpriteB;
				} else if (currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f) { // Left-Back
					sr.sprite = frozenSpriteB;
				} else {
					sr.sprite = frozenSpriteN;	
				}
			}

			// Copies the current scale, so a creep flipped to the left keeps a mirrored frozen
			// sprite.
			attObj.transform.localScale = animTransform.localScale;
			attObj.transform.position = creepSprite.transform.position;
			sr.sortingOrder = creepSprite.sortingOrder;
			if (creepMovement == GameManager2D.UnitMovementType.Air) {
				sr.sortingLayerName = "EffectsOnUnits";
			} else {
				sr.sortingLayerName = "GamePlane";
			}
		}
	}

	public override void BaseBattleDoubleDamage() {
		// Increase damage
		rangeDamageAmount *= 2.0f;
		
		// Call base on this
		base.BaseBattleDoubleDamage();
	}

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	public override void OnDestroy() {
		// Clear move range detection stationed tower list.
		creepRange = null;

		// Runs before the base teardown; shadowAnim must still be set at this point.
		shadowAnim.StopPlayback();
		shadowAnim = null;
		shadowAnimTransform = null;

		muzzleFlashPrefab = null;
		hitEffectPrefab = null;

		attackPoint_N_1 = null;
		attackPoint_N_2 = null;

		attackPoint_NW_1 = null;
		attackPoint_NW_2 = null;

		attackPoint_S_1 = null;
		attackPoint_S_2 = null;

		attackPoint_SW_1 = null;
		attackPoint_SW_2 = null;

		attackPoint_W_1 = null;
		attackPoint_W_2 = null;

		muzzleFlashObj1 = null;
		muzzleFlashObj2 = null;
		hitEffectObj = null;

		// Call base method at the end.
		base.OnDestroy();
	}
}
