/*
 * Aims and fires one tower's cannon. Creep IDs that enter a scaled trigger, or that a distance
 * check reports, are kept in a list. On each Waiting fixed step the cannon picks one target from
 * that list, spawns a pooled CannonBullet at the nozzle, and counts down a reload before it can
 * fire again. The creep list, the action state and the reload countdown are shared by the trigger
 * callbacks, FixedUpdate and the rate-of-fire effects. Awake must create the list before
 * InitParameters clears it and sets range, damage and reload.
 */
using UnityEngine;
using System.Collections.Generic;

public class HandleCannon : MonoBehaviour
{
	protected enum Actions {Waiting, Attacking, Reloading};
	public Tower2DFixed ParentTower;
	public GameObject CannonBulletPrefab;
	public NozzlePositionCalculator nozzleCalculator;
	/// <summary>
	/// Holds IDs only. They are turned into creeps through GameManager2D.current.GetCreepByID when
	/// a target is chosen, and stale IDs are pruned then.
	/// </summary>
	protected List<string> creepsInRange2D;
	protected Actions act;
	protected CreepAI2DBase LockedCrrepForAttack;
	protected Vector3 cannonNozzlePosition;
	protected float reloadTime;
	protected float reloadTimeBase;
	/// <summary>
	/// Factor applied to reloadTimeBase after every reload; 1 leaves it unchanged.
	/// </summary>
	protected float reloadTimeMultiplier = 1f;
	protected float damageAmount;
	protected float attackRadious;
	protected Vector3 exitPosition;
	protected string towerID;

	#region Awake and Init
	protected void Awake()
	{
		creepsInRange2D = new List<string>();
		act = Actions.Waiting;
	}

	public void InitParameters(float _reload, float _damage, float _range, Vector3 _towerPosition, Vector3 _exitPosition, string _towerID)
	{
		reloadTimeBase = _reload;
		reloadTime = reloadTimeBase;
		damageAmount = _damage;
		attackRadious = _range;
		exitPosition = _exitPosition;
		towerID = _towerID;
		creepsInRange2D.Clear();
		// Scale is reset to one and then set to attackRadious, so the trigger's size follows the
		// range. For example, a range of 3 gives a scale of 3 on every axis.
		gameObject.transform.localScale = Vector3.one;
		UpdateCircleColliderRadious();
	}

	public virtual float SetCannonDamageAmount{
		set{damageAmount = value;}
	}
	#endregion

	#region Collider detection
	protected void UpdateCircleColliderRadious()
	{
		gameObject.transform.localScale = (Vector3.one * attackRadious);
	}

	private void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.gameObject.tag.Equals("tag_Creep"))
		{
			CreepAI2DBase tmpCreep = other.gameObject.GetComponent<CreepAI2DBase>();
			// The trigger never adds creeps whose movement is NOTMoving, and it skips an ID
			// already present, so each creep is listed at most once.
			if (tmpCreep != null && tmpCreep.creepMovement != GameManager2D.UnitMovementType.NOTMoving && !creepsInRange2D.Contains (tmpCreep.GetCreepID ())) { creepsInRange2D.Add (tmpCreep.GetCreepID ()); }
		}
	}
	
	private void OnTriggerExit2D(Collider2D other) 
	{
		if(other.gameObject.tag.Equals("tag_Creep"))
		{
			CreepAI2DBase tmpCreep = other.gameObject.GetComponent<CreepAI2DBase>();
			if (tmpCreep != null && tmpCreep.creepMovement != GameManager2D.UnitMovementType.NOTMoving) { creepsInRange2D.Remove (tmpCreep.GetCreepID ()); }
		}
	}

	/// <summary>
	/// Creeps that appear inside the range are added here by a distance check. OnTriggerEnter2D may
	/// add the same creep too, so an ID already in the list is not added again.
	/// </summary>
	public virtual void InformDropInCreepsAppear(CreepAI2DBase creep, GameManager2D.UnitMovementType creepMovement)
	{
		if (creep != null && creep.IsAlive() && !creep.IsInvincible())
		{
			float dst = Vector3.Distance(creep.GetCenter(), ParentTower.GetCenter());
			if (dst <= attackRadious && !creepsInRange2D.Contains(creep.GetCreepID()))
			{
				creepsInRange2D.Add(creep.GetCreepID());
			}
		}
	}
	#endregion

	/// <summary>
	/// Chooses the target in three tiers by distance to exitPosition, and a tie (&lt;=) goes to the
	/// creep visited later. Any creep with IsKorishiyaEffectActive beats all others; otherwise an
	/// Air mover beats the rest; otherwise the nearest remaining creep wins. A lower tier may set
	/// creepToReturn first, but a later higher-tier creep overwrites it, and once a higher tier is
	/// seen, lower-tier creeps are skipped. Distances above 1000 are never chosen. An empty list
	/// returns null.
	/// </summary>
	protected virtual CreepAI2DBase LockedCreep2D()
	{
		CreepAI2DBase creepToReturn = null;
		CreepAI2DBase tmpCreep = null;
		CreepAI2DBase AirCreep = null;
		CreepAI2DBase GroundCreep = null;
		float tmpDst = 0.0f;
		float AirDst = 0.0f;
		float GroundDst = 0.0f;
		float tmpMin = 1000.0f, minAir = 1000.0f, minGround = 1000.0f;

		// Walks backwards so that RemoveAt on a missing or dead creep doesn't shift entries still
		// to be visited.
		for(int i = creepsInRange2D.Count - 1; i >= 0; i--)
		{
			tmpCreep = GameManager2D.current.GetCreepByID(creepsInRange2D[i]);
			if(tmpCreep == null)
			{
				creepsInRange2D.RemoveAt(i);
				continue;
			}
			if(!tmpCreep.IsAlive())
			{
				creepsInRange2D.RemoveAt(i);
				continue;
			}
			if(tmpCreep.IsKorishiyaEffectActive())
			{
				AirCreep = tmpCreep;
				tmpDst = Vector3.Distance(exitPosition, AirCreep.gameObject.transform.position);
				if(tmpDst <= tmpMin)
				{
					tmpMin = tmpDst;
					creepToReturn = tmpCreep;
				}
				continue;
			}
			// Once a creep with the Korishiya effect has been seen, every creep without it is
			// ignored for the rest of the scan.
			if(AirCreep != null)
			{
				continue;
			}
			if(tmpCreep.creepMovement == GameManager2D.UnitMovementType.Air)
			{
				GroundCreep = tmpCreep;
				AirDst = Vector3.Distance(exitPosition, GroundCreep.gameObject.transform.position);
				if(AirDst <= minAir)
				{
					minAir = AirDst;
					creepToReturn = tmpCreep;
				}
			}
			else if(GroundCreep == null)
			{
				// Ground candidates count only while no Air mover has been seen yet in this scan.
				GroundDst = Vector3.Distance(exitPosition, tmpCreep.gameObject.transform.position);
				if(GroundDst <= minGround)
				{
					minGround = GroundDst;
					creepToReturn = tmpCreep;
				}
			}
		}
		return creepToReturn;
	}

	protected void FixedUpdate()
	{
		// A shot moves act through Attacking to Reloading within one call, so the reload countdown
		// below already starts in this same step.
		if(act == Actions.Waiting)
		{
			CannonAttackOnCreep();
		}
		
		if(act == Actions.Reloading)
		{
			reloadTime -= Time.deltaTime;
			if(reloadTime <= 0)
			{
				act = Actions.Waiting;
				// After the countdown, the base value is restored, scaled by any rate-of-fire
				// change made by AddEffect.
				reloadTime = reloadTimeBase * reloadTimeMultiplier;
			}
		}
	}

	protected virtual void CannonAttackOnCreep()
	{
		// Without attack permission or a command center, act stays Waiting and the next step tries
		// again.
		if(act == Actions.Waiting && ParentTower.CanAttackCreeps() && GameManager2D.current.NumberOfCommandCenter > 0)
		{
			LockedCrrepForAttack = LockedCreep2D();
			if(LockedCrrepForAttack != null)
			{
				act = Actions.Attacking;
				cannonNozzlePosition = nozzleCalculator.GetNozzlePosition(LockedCrrepForAttack.gameObject.transform.position);
				CannonBullet cb = ObjectPoolManager.CreatePooled(CannonBulletPrefab, cannonNozzlePosition, Quaternion.identity).GetComponent<CannonBullet>();
				cb.Init_CannonBullet(LockedCrrepForAttack, damageAmount, towerID);
				PlayAttackAudio();
				ParentTower.SetShotingAnimationStatus(true);
				act = Actions.Reloading;
			}
		}
	}

	/// <summary>
	/// Fires at a given point without reading or changing act or reloadTime, so it neither waits
	/// for a reload nor starts one.
	/// </summary>
	public virtual void CannonAttackFor_RIG_Shakthi(Vector3 _target, GameObject _object)
	{
		cannonNozzlePosition = nozzleCalculator.GetNozzlePosition(_target);
		CannonBullet cb = ObjectPoolManager.CreatePooled(CannonBulletPrefab, cannonNozzlePosition, Quaternion.identity).GetComponent<CannonBullet>();
		cb.Init_CannonBullet_for_RIG_Shakthi(_target, _object, damageAmount, towerID);
	}

	/// <summary>
	/// This scales the current countdown and every reload until the effect is removed.
	/// </summary>
	public void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct)
	{
		// Worked case: a factor of 0.8 with 1.2 s left leaves 0.96 s, and a 2 s base reload
		// becomes 1.6 s.
		reloadTimeMultiplier = rateOfFireIncreasePct;
		reloadTime = reloadTime * rateOfFireIncreasePct;
	}
	
	public void RemoveEffect_SheharaZane_IncreaseRateOfFire()
	{
		reloadTimeMultiplier = 1f;
		// The countdown restarts at the full base value, even if a shorter reload was under way.
		reloadTime = reloadTimeBase;
	}

	protected void PlayAttackAudio()
	{
		// Levels 1 to 3 play the normal pulse sound; level 4 and above play the heavy one.
		if(ParentTower.levelNo < 4)
		{
			AudioManager.current.AU_PulseCannon();
		}
		else
		{
			AudioManager.current.AU_HeavyPulseCannon();
		}
	}

	void OnDestroy()
	{
		ParentTower = null;
		CannonBulletPrefab = null;
		nozzleCalculator = null;
		if(creepsInRange2D != null) {creepsInRange2D.Clear(); }
		creepsInRange2D = null;
		LockedCrrepForAttack = null;
	}
}
