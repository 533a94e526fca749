using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Fires a pooled homing seeker at one creep each reload period. It picks from the game manager's
/// whole live creep dictionary, so it has no range check of its own.
/// </summary>
public class HandleHeatSeeker : MonoBehaviour
{
    public Tower2DFixed ParentTower;
    public GameObject SeekerPrefab;
    public Transform SeekerNozzle;

    /// <summary>
    /// Replaced on every lock with the game manager's dictionary, so null pruning in LockCreep2D
    /// removes entries from that shared dictionary.
    /// </summary>
    protected Dictionary<string, CreepAI2DBase> PlayingCreeps;
    protected Actions act;
    protected CreepAI2DBase LockedCrrepForAttack;
    protected Vector3 NozzlePosition;

    protected float reloadTime;
    protected float reloadTimeBase;
    protected float reloadTimeMultiplier = 1f;
    protected float damageAmount;
    protected float damageRadious;
    protected float seakerSpeed;
    protected Vector3 exitPosition;
    protected string towerID;
    

    protected enum Actions
    {
        Waiting,
        ReadyToAttack,
        Attacking
    }

    protected void Awake()
    {
        PlayingCreeps = new Dictionary<string, CreepAI2DBase>();

        act = Actions.Waiting;
        // The nozzle position is sampled once here. Seekers spawn from this point even if the
        // nozzle transform moves later.
        NozzlePosition = SeekerNozzle.position;
    }

    public void InitParameters(float _reload, float _damage, float _range, float _seakerSpeed, Vector3 _towerPosition, Vector3 _exitPosition, string _towerID)
    {
        reloadTimeBase = _reload;
        reloadTime = reloadTimeBase;

        damageAmount = _damage;
        damageRadious = _range;
        seakerSpeed = _seakerSpeed;
        exitPosition = _exitPosition;
        towerID = _towerID;
    }

    /// <summary>
    /// Priority order: a creep under the korishiya effect wins, nearest to exitPosition first.
    /// Until one is found, air and ground creeps compete for the result. Distances start at 1000,
    /// so creeps farther than that are never chosen.
    /// </summary>
    CreepAI2DBase LockCreep2D()
    {
		PlayingCreeps = GameManager2D.current.GetPlayingCreepsDictionary;

        CreepAI2DBase result = null;
        CreepAI2DBase tempCreep = null;
        CreepAI2DBase tempKorishiyaCreep = null;
        CreepAI2DBase tempAirCreep = null;
        CreepAI2DBase tempGroundCreep = null;

        CreepAI2DBase attackOnGround = null;

        float tempShortestDistance = 0;
        float tempShortestDistanceAir = 0;
        float tempShortestDistanceGround = 0;

        float finalShortestDistance = 1000f;
        float finalShortestDistanceAir = 1000f;
        float finalShortestDistanceGround = 1000f;
        // Walks backwards so removing a null entry does not shift indices still to be visited.
        // ElementAt on a Dictionary is a linear scan, so this loop costs O(n²).
        for (int i = PlayingCreeps.Count - 1; i >= 0; i--)
        {
            tempCreep = PlayingCreeps.ElementAt(i).Value;
            if (tempCreep == null)
            {
                PlayingCreeps.Remove(PlayingCreeps.ElementAt(i).Key);
                continue;
            }
            
            if(tempCreep.isVisible() == false || tempCreep.IsInvincible() == true) {
				continue;
			}

			// if korishiya effect is active, don't need to check more.
            if (tempCreep.IsKorishiyaEffectActive())
            {
                // Once set, this stays set and blocks the air and ground branch for every creep
                // visited after it.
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
            
                if (tempCreep.creepMovement == GameManager2D.UnitMovementType.Ground)
                {
                    tempGroundCreep = tempCreep;// Add toward the end of the beam which is <exitPosition>
                    Vector3 creepPosition = tempGroundCreep.gameObject.transform.position;
                    tempShortestDistanceGround = Vector3.Distance(exitPosition, creepPosition);
                    if (tempShortestDistanceGround <= finalShortestDistanceGround)
                    {
                        finalShortestDistanceGround = tempShortestDistanceGround;
                        result = tempCreep; // if there is an ground creep nearby, put that result

                        // tempShortestDistanceAir holds the last air creep's distance, or 0 if no
                        // air creep was seen yet. The test applies only once an air creep was seen.
                        if(tempAirCreep != null && tempShortestDistanceAir <= 5f) {
							// if the creep is very close to the details... need to get it first.
							attackOnGround = tempCreep;
						}
                    }
                }

                // Because this runs on every later iteration, a stored ground creep can overwrite
                // an air result chosen after it.
                if (attackOnGround != null) {
                    result = attackOnGround;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// The countdown runs only while a level is started. After it reaches 0, the reload goes back
    /// to the full base value, not base minus the overshoot.
    /// </summary>
    protected void FixedUpdate()
    {
        if (ApplicationManager.StartLevel && (act == Actions.Waiting))
        {
            reloadTime -= Time.deltaTime;
            if (reloadTime <= 0)
            {
                AttackOnCreep();
                reloadTime = reloadTimeBase * reloadTimeMultiplier;
            }
        }

        if (Input.GetKeyDown(KeyCode.M))
        {
            AttackOnCreep();
        }
    }

    /// <summary>
    /// The state moves to ReadyToAttack and returns to Waiting within this same call, so no other
    /// frame ever sees it. A null lock still uses up this reload cycle.
    /// </summary>
    protected virtual void AttackOnCreep()
    {
        if (act == Actions.Waiting && ParentTower.CanAttackCreeps() && GameManager2D.current.NumberOfCommandCenter > 0)
        {
            act = Actions.ReadyToAttack;
            LockedCrrepForAttack = LockCreep2D();
            if (LockedCrrepForAttack != null)
            {
                RocketHeatSeeker SK = ObjectPoolManager.CreatePooled(SeekerPrefab, NozzlePosition, Quaternion.identity).GetComponent<RocketHeatSeeker>();
                SK.Init(LockedCrrepForAttack, damageAmount, seakerSpeed, damageRadious, towerID);
                AudioManager.current.AU_MagmaSeeker();

            }
            act = Actions.Waiting;
        }
    }

        //make this function virtual so in rocket seeker can override this function
    public virtual void SeekerAttack_for_RIG_Shakthi(Vector3 _target, GameObject _object)
    {
    }

    /// <summary>
    /// Scales the reload currently remaining and every later reload until the effect is removed.
    /// For example, 2s remaining with 0.5 gives 1s.
    /// </summary>
    public void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct)
    {
        reloadTimeMultiplier = rateOfFireIncreasePct;
        reloadTime = reloadTime * rateOfFireIncreasePct;
    }

    /// <summary>
    /// This resets the timer to a full reload, whatever time was left.
    /// </summary>
    public void RemoveEffect_SheharaZane_IncreaseRateOfFire()
    {
        reloadTimeMultiplier = 1f;
        reloadTime = reloadTimeBase;
    }

    protected void OnDestroy() {
		ParentTower = null;
		SeekerPrefab = null;
		SeekerNozzle = null;

		PlayingCreeps = null;

		LockedCrrepForAttack = null;
	}
}
