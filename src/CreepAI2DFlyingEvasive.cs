/*
 * A flying creep that follows its pathfinding route waypoint by waypoint and is drawn at a random
 * vertical offset. It slows to half speed for 1.5 seconds after a hit that does not kill it. Awake
 * caches the shadow animator and box collider, then applies the offset. FixedUpdate first restores
 * speed once the slow timer has passed, then moves the creep along path.vectorPath. On death it
 * runs the cleanup sequence once. Flip and SelectWalkAnimation drive the shadow animator in step
 * with the main animator, and melee challenges are refused.
 */
using UnityEngine;
using System.Collections;

public class CreepAI2DFlyingEvasive : CreepAI2DEvasive
{
	private const float hitRecoverInterval = 1.5f;

	public string creepName;
	private float currentMoveDirectionX;
	public Animator shadowAnim;
	private Transform shadowAnimTransform;
	protected float shadowAnimOriginalXScale;

	// Get slow down for next time
	private float gettingHitRecoverTime;
	private bool gettingHitSlowOn;

	public Transform healthBarTrans;

	private BoxCollider2D boxColl;

	private float yShiftAmount;

	public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId)
	{
		// Set all the basic values first
		base.DoInitWithPosition(targetPosition, exitPoint, idForCreep, creepMakerId);
	}
	
	protected override void Awake()
	{
		base.Awake();
	
		// Flip scales the shadow from this original x scale, so it must be cached before any Flip
		// call.
		shadowAnimTransform = shadowAnim.gameObject.transform;
		shadowAnimOriginalXScale = shadowAnimTransform.localScale.x;

		// Awake caches the collider before InitShift, because InitShift moves its center.
		boxColl = gameObject.GetComponent<BoxCollider2D>();

		InitShift();
	}

	// Use this for initialization
	protected override void Start () 
	{
		base.Start();
		gameObject.name = "Creep08_" + creepID;
		gettingHitSlowOn = false;
	} // end Start

	protected override void PlayUniqueSound()
	{
		StartCoroutine("playSoundFlyer");
	}

	IEnumerator playSoundFlyer()
	{
		// With int arguments the upper bound is exclusive, so this returns 1 or 2, and the sound
		// plays after one or two whole seconds.
		float val = Random.Range(1, 3);
		yield return new WaitForSeconds(val);
		AudioManager.current.AU_Zzipper();
	}

	public override void StartPlayLoopingAudio()
	{
		AudioManager.current.AU_Zzipper_moving(true, this);
	}

	// This will run automatically when the creep is flipping, we make it flip only when it changed direction
	protected override void Flip(Vector3 direction)
	{
		// We check if the direction is negative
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
	} // end Flip
	
	protected override void SelectWalkAnimation(Vector3 direction) 
	{
		if (direction.y != 0) 
		{
			currentMoveDirectionY = direction.y;
		}

		anim.SetFloat ("MoveDirectionY", direction.y);
		shadowAnim.SetFloat ("MoveDirectionY", direction.y);

	} // end SelectWalkAnimation

	private void InitShift()
	{
		// Sin of a value in [-1, 1] lies in about [-0.84, 0.84] times
		// distanceToChangeToNextPathPoint. For example, 0.5 gives sin ≈ 0.479, so a distance of
		// 0.2 shifts by about 0.096.
		yShiftAmount = Random.Range(-1f, 1f);

		float totalShift = Mathf.Sin (yShiftAmount) * distanceToChangeToNextPathPoint;

		// The sprite, health bar and collider get the same shift, so the hit area stays lined up
		// with what is drawn. The collider's x center is set to 0.
		animTransform.localPosition += new Vector3(0, totalShift, 0);

		healthBarTrans.localPosition += new Vector3(0, totalShift, 0);

		boxColl.center = new Vector2(0, boxColl.center.y + totalShift);
	}

	private void MoveUpDown(float dtTime)
	{

		yShiftAmount += dtTime * 5;

		float totalShift = Mathf.Sin (yShiftAmount) * 0.02f;
		
		animTransform.localPosition += new Vector3(0, totalShift, 0);
		
		healthBarTrans.localPosition += new Vector3(0, totalShift, 0);

		boxColl.center = new Vector2(0, boxColl.center.y + totalShift);

	}

	protected override void FixedUpdate()
	{
		if (isAlive)
		{
			HandleInvincibility();
			
			// Speed is restored only after the timer expires. A frozen creep keeps speed 0, so
			// recovering from a hit cannot cancel a freeze.
			if (gettingHitSlowOn && gettingHitRecoverTime < Time.time)
			{
				gettingHitSlowOn = false;
				
				if (isFrozen)
				{
					movingSpeed = 0;
				}
				else 
				{
					movingSpeed = movingSpeedBase;
				}
			}
			
			if (currentAction == Creep2DCurrentAction.Moving)
			{
				if (path == null)
				{
					// We have no path to follow yet, so don't do anything
					return;
				}
				
				if (currentWaypoint >= path.vectorPath.Count)
				{
					return;
				}
				
				Vector3 moveDir = (nextMovePoint - transform.position).normalized;
				
				Flip(moveDir);
				SelectWalkAnimation(moveDir);
				
				// Move towards to the next way point, since the creep will never have y asis movement, the only way to change the move angle would be
				// putting in the placeholder node
				trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);

				// The waypoint advances once the creep is within the threshold. If it was the last
				// one, nextMovePoint stays put, and the check at the top stops all movement.
				if (Vector3.Distance(transform.position, nextMovePoint) <= distanceToChangeToNextPathPoint)
				{
					currentWaypoint ++;
					
					// If the creep already exit the final checkpoint, don't do anything
					if (currentWaypoint >= path.vectorPath.Count)
					{
						return;
					}
					
					nextMovePoint = path.vectorPath[currentWaypoint];
				}
			}
		}
		else
		{
			// On the first non-alive tick that is not already Dead, the state is set to Dead. The
			// Dead branch then switches to DeadStateProcessed before cleanup, so the looping audio
			// stop and the death sequence run only once.
			if (currentAction == Creep2DCurrentAction.Dead)
			{
				currentAction = Creep2DCurrentAction.DeadStateProcessed;
				AudioManager.current.AU_Zzipper_moving(false, this);
				CleanupBeforeDeath();
				StartDeathSequence();
			}
			else if (currentAction != Creep2DCurrentAction.Dead && currentAction != Creep2DCurrentAction.DeadStateProcessed)
			{
				currentAction = Creep2DCurrentAction.Dead;
			}
		}
	}

	// === SUPPORTING METHOD FOR GAMEUNIT INTERFACE ===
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
			else
			{
				// The timer is set even when the creep is frozen, but the speed is halved only
				// when it is not frozen. A later hit pushes the recovery time 1.5 seconds further
				// out.
				gettingHitSlowOn = true;
				gettingHitRecoverTime = Time.time + hitRecoverInterval;
				
				if (isFrozen == false)
				{
					movingSpeed = movingSpeedBase * 0.5f;
				}
			}
		}
	}
	
	public override bool MeleeChallengeReceived(string towerID, RigBase2D rig)
	{
		// We are not going to care about melee challenge
		return false;
	}

	protected override void CleanUpMeleeChallengeReceivedWhenDying()
	{
		
	}

	public override void MeleeChallengerWithdrawChallenge(string towerID)
	{

	}

	public override void BaseBattleDoubleDamage()
	{
		base.BaseBattleDoubleHealth();
	}

	public override void OnDestroy()
	{
		shadowAnim.StopPlayback();
		shadowAnim = null;
		shadowAnimTransform = null;
		healthBarTrans = null;
		boxColl = null;
		base.OnDestroy();
	}
}
