/*
 * Drives the tower's proto laser with the same creep tracking, target choice and reload cycle as
 * the cannon. Each attack attaches a pooled ElectricShock to the target, and the damage lands only
 * when the shock has lasted electricShockDuriation seconds. No new target is chosen while a shock
 * is active, even after the reload ends, so shock and reload run side by side and the longer one
 * sets the pace. A separate timer plays a random spark every few seconds. InitParameters must run
 * after Awake, and RemoveFlashes ends any active shock.
 */
using UnityEngine;
using System.Collections.Generic;

public class HandleLaser : MonoBehaviour
{
	protected enum Actions {Waiting, Attacking, Reloading};

	public Tower2DFixed ParentTower;
	public Transform  LaserNozzle;
	protected List<string> creepsInRange2D;
	protected Actions act;
	protected CreepAI2DBase LockedCrrepForAttack;
	protected Vector3 LaserNozzlePosition;
	protected ElectricShock electricShockObj;
	public GameObject electricShockPrefab;

	protected float reloadTime;
	protected float reloadTimeBase;
	protected float reloadTimeMultiplier = 1f;
	protected float damageAmount;
	protected float attackRadious;
	protected Vector3 exitPosition;
	
	/// <summary>
	/// Passed to TakeDamage; InitParameters builds it as "protoLaser|" followed by the tower ID.
	/// </summary>
	protected string damageCauserID;

	/// <summary>
	/// Shock length in seconds. The countdown refills to the base value after each shock ends.
	/// </summary>
	protected float electricShockDuriationBase = 1.5f, electricShockDuriation = 1.5f;
	protected bool electricShockAttacking;

	protected float sparkAnimReload;
	protected float sparkAnimReloadBase;
	public CannonTowerRandomSpark randomSpark;
	protected bool startSpark;

	#region Awake and Init
	protected virtual void Awake()
	{
		creepsInRange2D = new List<string>();
		act = Actions.Waiting;
		// The nozzle position is read once here, so every shock spawns at this cached point.
		LaserNozzlePosition = LaserNozzle.position;
	}

	public virtual void InitParameters(float _reload, float _damage, float _range, Vector3 _towerPosition, Vector3 _exitPosition, string _towerID)
	{
		reloadTimeBase = _reload;
		reloadTime = reloadTimeBase;
		damageAmount = _damage;
		attackRadious = _range;
		exitPosition = _exitPosition;
		damageCauserID = "protoLaser|" + _towerID;
		creepsInRange2D.Clear();
		gameObject.transform.localScale = Vector3.one;
		UpdateCircleColliderRadious();

		electricShockDuriationBase = 1.5f;
		electricShockDuriation = electricShockDuriationBase;

		randomSpark.gameObject.SetActive(true);
		// Integer Random.Range excludes its upper bound, so the first spark comes after 5, 6 or 7
		// seconds.
		sparkAnimReload = Random.Range(5, 8);
		startSpark = true;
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

	#region Attack Creep
	/// <summary>
	/// Makes the same choice as the cannon's targeting. Creeps with IsKorishiyaEffectActive come
	/// first, then Air movers, then the rest. Each tier goes by the smallest distance to
	/// exitPosition up to 1000, and the later-visited creep wins a tie. Missing or dead IDs are
	/// removed while scanning backwards.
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
	#endregion
	
	protected virtual void FixedUpdate()
	{
		// The shock check keeps a running shock from being replaced by a new one.
		if(act == Actions.Waiting && !electricShockAttacking)
		{
            LaserAttackOnCreep();
		}

		if(act == Actions.Reloading)
		{
			reloadTime -= Time.deltaTime;
			if(reloadTime <= 0)
			{
				act = Actions.Waiting;
				// Example: a 3 s base with a 0.5 multiplier gives 1.5 s, the same as the shock
				// length.
				reloadTime = reloadTimeBase * reloadTimeMultiplier;
			}
		}

		if(startSpark)
		{
			sparkAnimReload -= Time.fixedDeltaTime;
			if(sparkAnimReload < 0)
			{
				GenerateRandomSpark();
				// Later sparks wait 5 to 9 seconds.
				sparkAnimReloadBase = Random.Range(5, 10);
				sparkAnimReload = sparkAnimReloadBase;
			}
		}

		if(electricShockAttacking)
		{
			electricShockDuriation -= Time.fixedDeltaTime;
			// When the shock runs its full length, the target takes damageAmount once, then the
			// shock is removed and the timer refilled. A target already destroyed gets no damage.
			if(electricShockDuriation < 0)
			{
				if(LockedCrrepForAttack)
				{
					LockedCrrepForAttack.TakeDamage(damageCauserID, damageAmount, GameManager2D.UsedWeapon.LongRange);
				}
				RemoveFlashes();
				electricShockDuriation = electricShockDuriationBase;
			}
			else
			{
				// A target that dies during the shock ends it early, with no damage dealt.
				if(LockedCrrepForAttack && !LockedCrrepForAttack.IsAlive())
				{
					RemoveFlashes();
					electricShockDuriation = electricShockDuriationBase;
				}
			}
		}
	}

	protected virtual void LaserAttackOnCreep()
	{
		if(act == Actions.Waiting && ParentTower.CanAttackCreeps() && GameManager2D.current.NumberOfCommandCenter > 0)
		{
			LockedCrrepForAttack = LockedCreep2D();
			if(LockedCrrepForAttack != null)
			{
				// act passes through Attacking to Reloading within this call, so the reload
				// countdown starts in the same step as the shock.
				act = Actions.Attacking;
				electricShockObj = ObjectPoolManager.CreatePooled(electricShockPrefab, LaserNozzlePosition, Quaternion.identity).GetComponent<ElectricShock>();
				electricShockObj.Init(LockedCrrepForAttack.gameObject);
				electricShockAttacking = true;
				AudioManager.current.AU_ProtoLase();
				act = Actions.Reloading;
			}
		}
	}

	/// <summary>
	/// Clearing electricShockAttacking lets FixedUpdate pick a new target again. With no shock
	/// active, this only clears the flag.
	/// </summary>
	public void RemoveFlashes()
	{
		if(electricShockObj)
		{
			electricShockObj.GetComponent<ElectricShock>().Remove();
			electricShockObj = null;
		}
		electricShockAttacking = false;
	}

	public void GenerateRandomSpark()
	{
		if(randomSpark)
		{
			randomSpark.Init();
		}
	}

	public void StopRandomSpark()
	{
		if(randomSpark)
		{
			randomSpark.StopSpark();
		}
	}

	public void LaserAttackFor_RIG_Shakthi(Vector3 _target, GameObject _object)
	{
	
	}
	public void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct)
	{
		reloadTimeMultiplier = rateOfFireIncreasePct;
		// The argument multiplies both the remaining countdown and every later reload; for
		// example, 0.5 turns 2 s left into 1 s.
		reloadTime = reloadTime * rateOfFireIncreasePct;
	}
	
	public void RemoveEffect_SheharaZane_IncreaseRateOfFire()
	{
		reloadTimeMultiplier = 1f;
		// The countdown restarts at the full base value.
		reloadTime = reloadTimeBase;
	}

	void OnDestroy()
	{
		ParentTower = null;
		LaserNozzle = null;
		if(creepsInRange2D != null) {creepsInRange2D.Clear(); }
		creepsInRange2D = null;
		LockedCrrepForAttack = null;
		electricShockObj = null;
		electricShockPrefab = null;
		randomSpark = null;
	}
}
