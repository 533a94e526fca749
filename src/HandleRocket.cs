/*
 * Fires pooled rockets at creeps inside the tower's range. InitParameters scales this object to
 * the attack range, and the trigger callbacks keep creepsInRange2D as a list of creep IDs;
 * InformDropInCreepsAppear adds creeps by distance as well. While act is Waiting, each FixedUpdate
 * calls RocketAttackOnCreep. That method asks LockedCreep2D for a target, spawns one rocket, tells
 * ParentTower to animate and switches to Reloading. FixedUpdate then counts reloadTime down and
 * returns to Waiting, so one rocket leaves per reload.
 */
using UnityEngine;
using System.Collections.Generic;

public class HandleRocket : MonoBehaviour
{
    public Tower2DFixed ParentTower;
    public GameObject RocketPrefab;
    public NozzlePositionCalculator nozzleCalcualtor;

    /// <summary>
    /// Holds IDs, not creep references. LockedCreep2D looks each one up through GameManager2D and
    /// prunes IDs that no longer resolve or whose creep is dead.
    /// </summary>
    protected List<string> creepsInRange2D;
    protected Actions act;

    protected CreepAI2DBase LockedCrrepForAttack;
    protected Vector3 rocketNozzlePosition;

    protected float towerPositionX;
    protected float towerPositionY;
    protected float thresholdRadious = 1f;

    protected float reloadTime;
    protected float reloadTimeBase;
    protected float reloadTimeMultiplier = 1f;
    protected float damageAmount;
    protected float spalshRadious;
    protected float attackRadious;
    protected Vector3 exitPosition;
    protected float rocketSpeed;
    protected string towerID;

    protected enum Actions
    {
        Waiting,
        Attacking,
        Reloading
    }

    protected void Awake()
    {
        creepsInRange2D = new List<string>();
        act = Actions.Waiting;
    }

    protected void Start() {
        towerPositionX = ParentTower.transform.position.x;
        towerPositionY = ParentTower.transform.position.y;
    }

    /// <summary>
    /// Restarts the reload at its full base value and empties the in-range list. The transform is
    /// reset to unit scale before UpdateCircleColliderRadious, so the new scale is the plain attack
    /// range and not a product with an earlier one.
    /// </summary>
    public void InitParameters(float _reload, float _damage, float _range, float _splash, float _thresholdRange, float _rocketSpeed, Vector3 _exitPosition, string _towerID)
    {
        reloadTimeBase = _reload;
        reloadTime = reloadTimeBase;

        damageAmount = _damage;
        attackRadious = _range;
        spalshRadious = _splash;
        exitPosition = _exitPosition;
        towerID = _towerID;

        thresholdRadious = _thresholdRange;
        rocketSpeed = _rocketSpeed;

        creepsInRange2D.Clear();
        gameObject.transform.localScale = Vector3.one;
        UpdateCircleColliderRadious();
    }

    /// <summary>
    /// Write-only. It replaces the damage given to rockets fired from now on, and tower damage
    /// effects use it to raise and restore that damage.
    /// </summary>
    public float SetRocketDamageAmount
    {
        set
        {
            damageAmount = value;
        }
    }

    protected void UpdateCircleColliderRadious()
    {
        // Uniform scale equal to attackRadious, so a trigger collider on this object grows with
        // the range; with range 3, a unit-radius circle reaches 3 units.
        gameObject.transform.localScale = Vector3.one * attackRadious;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("tag_Creep"))
        {
			CreepAI2DBase tempCreep = other.gameObject.GetComponent<CreepAI2DBase>();
			// Creeps whose movement is NOTMoving never enter the list, and the Contains test keeps
			// each ID in it at most once.
			if(tempCreep != null && tempCreep.creepMovement != GameManager2D.UnitMovementType.NOTMoving && !creepsInRange2D.Contains(tempCreep.GetCreepID())) {
				creepsInRange2D.Add(tempCreep.GetCreepID());
			}
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("tag_Creep"))
        {
            CreepAI2DBase tempCreep = other.gameObject.GetComponent<CreepAI2DBase>();
            if(tempCreep != null && tempCreep.creepMovement != GameManager2D.UnitMovementType.NOTMoving) {
				// Removing an ID that is not in the list does nothing.
				creepsInRange2D.Remove(tempCreep.GetCreepID());
			}
        }
    }

    //for T4 droping CreepsList
    public virtual void InformDropInCreepsAppear(CreepAI2DBase creep, GameManager2D.UnitMovementType creepMovement)
    {
        // Adds a creep that appears inside the range without crossing the trigger edge, comparing
        // the center-to-center distance with attackRadious. Dead or invincible creeps are ignored
        // and an ID already listed is skipped.
        if ( creep != null && creep.IsAlive() && creep.IsInvincible() == false) {
            float tempDist = Vector3.Distance(creep.GetCenter(), ParentTower.GetCenter());
            if(tempDist <= attackRadious && !creepsInRange2D.Contains(creep.GetCreepID())) {  
                creepsInRange2D.Add(creep.GetCreepID());
            }
        }
    }

    /// <summary>
    /// Ranks creeps with the korishiya effect first, then Air creeps, then any other creep, and
    /// within each tier takes the one closest to exitPosition. After a korishiya creep is seen,
    /// later non-korishiya creeps are skipped; after an Air creep is seen, later non-Air ones are
    /// skipped. Each tier's best distance starts at 1000, so a higher tier overwrites an earlier
    /// lower pick, and a creep farther than 1000 is never chosen. Returns null for an empty list.
    /// </summary>
    protected virtual CreepAI2DBase LockedCreep2D()
    {
        CreepAI2DBase result = null;
        CreepAI2DBase tempCreep = null;
        CreepAI2DBase tempKorishiyaCreep = null;
        CreepAI2DBase tempAirCreep = null;
        CreepAI2DBase tempGroundCreep = null;

        float tempShortestDistance = 0;
        float tempShortestDistanceAir = 0;
        float tempShortestDistanceGround = 0;

        float finalShortestDistance = 1000f;
        float finalShortestDistanceAir = 1000f;
        float finalShortestDistanceGround = 1000f;

        // Walks backwards so RemoveAt does not shift entries still to be visited. Because the
        // tests use <=, a tie goes to the creep checked later, which is the one at the lower
        // index.
        for (int i = creepsInRange2D.Count - 1; i >= 0; i--)
        {
			tempCreep = GameManager2D.current.GetCreepByID(creepsInRange2D[i]);
            if (tempCreep == null)
            {
                creepsInRange2D.RemoveAt(i);
                continue;
            }
            
			if(tempCreep.IsAlive() == false) {
                creepsInRange2D.RemoveAt(i);
				continue;
			}
			
			// if korishiya effect is active, don't need to check more.
            if (tempCreep.IsKorishiyaEffectActive())
            {
                tempKorishiyaCreep = tempCreep;// Add toward the end of the beam which is <exitPosition>
                Vector3 creepPosition = tempKorishiyaCreep.gameObject.transform.position;
                tempShortestDistance = Vector3.Distance(exitPosition, creepPosition);
                if (tempShortestDistance <= finalShortestDistance)
                {
                    finalShortestDistance = tempShortestDistance;
                    result = tempCreep;
                }

                continue;
            }

            // attack korishiya creeps first
            if (tempKorishiyaCreep == null)
            {
                if (tempCreep.creepMovement == GameManager2D.UnitMovementType.Air)
                {
                    tempAirCreep = tempCreep;// Add toward the end of the beam which is <exitPosition>
                    Vector3 creepPosition = tempAirCreep.gameObject.transform.position;
                    tempShortestDistanceAir = Vector3.Distance(exitPosition, creepPosition);
                    if (tempShortestDistanceAir <= finalShortestDistanceAir)
                    {
                        finalShortestDistanceAir = tempShortestDistanceAir;
                        result = tempCreep; // if there is an air creep nearby, put that result
                    }
                }
				else if(tempAirCreep == null) {
					tempGroundCreep = tempCreep;// Add toward the end of the beam which is <exitPosition>
					Vector3 creepPosition = tempGroundCreep.gameObject.transform.position;
					tempShortestDistanceGround = Vector3.Distance(exitPosition, creepPosition);
					if (tempShortestDistanceGround <= finalShortestDistanceGround)
					{
						finalShortestDistanceGround = tempShortestDistanceGround;
						result = tempCreep; // if there is an ground creep nearby, put that result
					}
				}
            }
        }

        return result;
    }

    protected void FixedUpdate()
    {
        // Firing is tried on every fixed step while Waiting; the countdown runs only in Reloading,
        // which RocketAttackOnCreep enters after a shot.
        if (act == Actions.Waiting)
        {
            RocketAttackOnCreep();
        }

        if (act == Actions.Reloading)
        {
            reloadTime -= Time.deltaTime;
            if (reloadTime <= 0)
            {
                act = Actions.Waiting;
                // Refilled at the end of a reload for the countdown after the next shot; with base
                // 2 and multiplier 0.5, that next reload lasts 1 second.
                reloadTime = reloadTimeBase * reloadTimeMultiplier;
            }
        }
    }

    protected virtual void RocketAttackOnCreep()
    {
        // Nothing fires unless the tower allows attacks and at least one command center exists.
        // With no target found, act stays Waiting and the lock is retried on the next fixed step.
        if (act == Actions.Waiting && ParentTower.CanAttackCreeps() && GameManager2D.current.NumberOfCommandCenter > 0)
        {
            LockedCrrepForAttack = LockedCreep2D();
            if (LockedCrrepForAttack != null)
            {
                act = Actions.Attacking;

                //looking for the locked creeps position and add that directions' position as the rocket target
                rocketNozzlePosition = nozzleCalcualtor.GetNozzlePosition(LockedCrrepForAttack.gameObject.transform.position);

                Rocket R = ObjectPoolManager.CreatePooled(RocketPrefab, rocketNozzlePosition, Quaternion.identity).GetComponent<Rocket>();
                R.Init_Rocket(LockedCrrepForAttack, damageAmount, spalshRadious, rocketSpeed, towerID);

                PlayAttackAudio();

                ParentTower.SetShotingAnimationStatus(true);

                act = Actions.Reloading;
            }
        }
    }

    /// <summary>
    /// Fires one rocket at a given point outside the normal cycle. It skips the act,
    /// CanAttackCreeps and reload checks and leaves all three unchanged.
    /// </summary>
    public virtual void RocketAttackFor_RIG_Shakthi(Vector3 _target, GameObject _object)
    {
        rocketNozzlePosition = nozzleCalcualtor.GetNozzlePosition(_target);
        Rocket R = ObjectPoolManager.CreatePooled(RocketPrefab, rocketNozzlePosition, Quaternion.identity).GetComponent<Rocket>();
        R.Init_Rocket_for_RIG_Shakthi(_target, _object, damageAmount, spalshRadious, rocketSpeed, towerID);


        PlayAttackAudio();
    }

    public void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct)
    {
        // Scales the remaining time of the current reload and every later reload until the
        // effect is removed.
        reloadTimeMultiplier = rateOfFireIncreasePct;
        reloadTime = reloadTime * rateOfFireIncreasePct;
    }

    /// <summary>
    /// Restores the base interval and restarts the current countdown at the full base time, even
    /// when a shorter scaled reload was already under way.
    /// </summary>
    public void RemoveEffect_SheharaZane_IncreaseRateOfFire()
    {
        reloadTimeMultiplier = 1f;
        reloadTime = reloadTimeBase;
    }

    /// <summary>
    /// Tower levels below 4 play the regular splash sound, and level 4 and above play the heavy
    /// one.
    /// </summary>
    protected void PlayAttackAudio()
    {
        if (ParentTower.levelNo < 4)
        {
            AudioManager.current.AU_SplashRocket();
        }
        else
        {
            AudioManager.current.AU_HeavySplashRocket();
        }

    }

    /// <summary>
    /// Elliptical test around the tower position cached in Start: the vertical gap is weighted by 4
    /// before the sum is compared with thresholdRadious squared. With the tower at (0,0) and
    /// threshold 1, a creep at (0.5,0.4) gives 0.25 + 0.16 × 4 = 0.89, so true; a creep at (0,0.6)
    /// gives 1.44, so false.
    /// </summary>
    protected bool CreepRangeThreshold(Vector3 _creepPosition)
    {
        float xDistance = _creepPosition.x - towerPositionX;
        float yDistance = _creepPosition.y - towerPositionY;
        float rangeCalc = (xDistance * xDistance) + ((yDistance * yDistance) * 4f);
        float thresholdCalc = thresholdRadious * thresholdRadious;
        if (rangeCalc <= thresholdCalc) return true;

        return false;
    }

	void OnDestroy() {
		ParentTower = null;
		RocketPrefab = null;
		nozzleCalcualtor = null;
		
		if(creepsInRange2D != null) {
			creepsInRange2D.Clear();
		}
		creepsInRange2D = null;

		LockedCrrepForAttack = null;
	}
}
