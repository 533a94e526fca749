/*
 * Runs the mortar weapon of a Nitro tower. It keeps a list of ground creep IDs inside its trigger
 * area, picks a target from that list in each physics step while idle, fires a pooled NitroBomb at
 * the target's position, and then counts down a reload before it can fire again. The owning tower
 * sets it up through InitParameters and later pushes changes through the public methods: damage
 * and rate-of-fire buffs, drop-in creeps and forced shots at a location. The trigger callbacks,
 * InformDropInCreepsAppear and LockCreep2D all share the ID list, and LockCreep2D prunes dead or
 * missing entries as it scans.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HandleNitro : MonoBehaviour
{
    public Tower2DFixed ParentTower;
    public GameObject NitroBombPrefab;
    public GameObject NitroBombNozzle;
    public Transform ArtilaryNozzle;

    /// <summary>
    /// Holds IDs rather than creep references. Each ID is resolved through
    /// GameManager2D.current.GetCreepByID when a target is chosen, so a creep that is gone resolves
    /// to null and is dropped at that point.
    /// </summary>
    protected List<String> creepsInRange2D;
    /// <summary>
    /// Cycles Waiting, then Attacking, then Reloading, then back to Waiting. Attacking is entered
    /// and left within a single AttackOnCreep call.
    /// </summary>
    protected Actions act;

    protected CreepAI2DBase LockedCrrepForAttack;
    protected Vector3 ArtilaryNozzlePosition;
    protected Vector3 nozzleEffectPosition;
    protected Vector3 exitPosition;

    /// <summary>
    /// Radius used by CreepRangeThreshold. It stays 1 until InitParameters overwrites it.
    /// </summary>
    protected float thresholdRadious = 1f;
    protected float towerPositionX;
    protected float towerPositionY;

    /// <summary>
    /// Live reload countdown in seconds. reloadTimeBase holds the configured value that the
    /// countdown resets from.
    /// </summary>
    protected float reloadTime;
    protected float reloadTimeBase;
    /// <summary>
    /// Factor applied to reloadTimeBase on each reset. A value of 1 means no rate-of-fire effect is
    /// active.
    /// </summary>
    protected float reloadTimeMultiplier = 1f;
    protected float nitroDamageAmount;
    protected float nitroSplashArea;
    protected float nitroAttackRange;

    protected String damageCauserID;

    protected enum Actions
    {
        Waiting,
        Attacking,
        Reloading,
    }

    protected void Awake()
    {
        // Created here so the list exists before any trigger callback or InitParameters touches
        // it.
        creepsInRange2D = new List<String>();
        act = Actions.Waiting;
    }

    protected void Start()
    {
        // Nozzle and tower positions are cached only once, here. If the tower moved afterwards,
        // neither the bomb spawn point nor the point CreepRangeThreshold measures from would
        // follow.
        ArtilaryNozzlePosition = ArtilaryNozzle.position;
        towerPositionX = ParentTower.transform.position.x;
        towerPositionY = ParentTower.transform.position.y;
        // The muzzle effect spawns slightly right of and below the bomb spawn point; for example,
        // a nozzle at (3, 2) gives (3.05, 1.75, 0).
        nozzleEffectPosition = new Vector3(ArtilaryNozzlePosition.x + 0.05f, ArtilaryNozzlePosition.y - 0.25f, 0);
    }

    public void InitParameters(float _nitroReloadTime, float _nitroDamageAmount, float _nitroSplashArea, float _nitroMovingSpeed, float _nitroAttackRange, float _thresholdRadious, Vector3 _exitPosition, String _damageCauserID)
    {
        // Called on placement and on each upgrade. It also empties the target list and returns to
        // Waiting, so after a reconfigure the next FixedUpdate can fire at once, and the next
        // reload starts from the new reload value.
        reloadTime = _nitroReloadTime;
        nitroDamageAmount = _nitroDamageAmount;
        nitroSplashArea = _nitroSplashArea;
        nitroAttackRange = _nitroAttackRange;
        exitPosition = _exitPosition;
        thresholdRadious = _thresholdRadious;
        damageCauserID = _damageCauserID;

        // Remembered so that rate-of-fire effects can scale the reload and later restore it.
        reloadTimeBase = reloadTime;
        gameObject.transform.localScale = Vector3.one;

        UpdateCircleColliderRadious();

        creepsInRange2D.Clear();
        act = Actions.Waiting;
    }

    public float SetNitroDamageAmount
    {
        set { nitroDamageAmount = value; }
    }



    /// <summary>
    /// The attack range is applied as the object's uniform scale, so any collider on this object
    /// grows in proportion; for example, range 3 gives localScale (3, 3, 3).
    /// </summary>
    protected void UpdateCircleColliderRadious()
    {
        gameObject.transform.localScale = Vector3.one * nitroAttackRange;
    }
    //*********************************************************************//
    //*                         TRIGGER DETECTING FUNCTIONS               *//
    //*********************************************************************//


    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only moving ground creeps are tracked: NOTMoving and Air creeps are never added here,
        // and the Contains check keeps each ID in the list at most once.
        if (other.gameObject.tag.Equals("tag_Creep"))
        {
            CreepAI2DBase creep = other.gameObject.GetComponent<CreepAI2DBase>();
            if (creep != null && creep.creepMovement != GameManager2D.UnitMovementType.NOTMoving && creep.creepMovement != GameManager2D.UnitMovementType.Air && !creepsInRange2D.Contains(creep.GetCreepID()))
            {
                creepsInRange2D.Add(creep.GetCreepID());
                
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("tag_Creep"))
        {
            CreepAI2DBase creep = other.gameObject.GetComponent<CreepAI2DBase>();
            // Mirrors the enter filter. List.Remove does nothing when the ID is absent, for
            // example for a creep added by InformDropInCreepsAppear that never entered the
            // trigger.
            if (creep != null && creep.creepMovement != GameManager2D.UnitMovementType.NOTMoving && creep.creepMovement != GameManager2D.UnitMovementType.Air)
            {
                creepsInRange2D.Remove(creep.GetCreepID());
            }
        }
    }

    //*********************************************************************//
    //*                         CREEP ENTER/EXIT FUNCTIONS                *//
    //*********************************************************************//



    public virtual void InformDropInCreepsAppear(CreepAI2DBase creep, GameManager2D.UnitMovementType creepMovement)
    {
        // Handles creeps placed directly into the scene. Range is checked as the straight distance
        // between the creep's center and the tower's center against nitroAttackRange, instead of
        // through the trigger. Unlike the trigger filter, only dead, invincible and Air creeps are
        // rejected here; NOTMoving creeps pass.
        if (creep != null && creep.IsAlive() && !creep.IsInvincible())
        {
            float distanceBetweenCreepAndTower = Vector3.Distance(creep.GetCenter(), ParentTower.GetCenter());
            if (distanceBetweenCreepAndTower <= nitroAttackRange && creep.creepMovement != GameManager2D.UnitMovementType.Air)
            {
                if (!creepsInRange2D.Contains(creep.GetCreepID())) creepsInRange2D.Add(creep.GetCreepID());
            }
        }
    }

    //*********************************************************************//
    //*                         LOCK ATTACKING TARGET                    *//
    //*********************************************************************//


    public virtual CreepAI2DBase LockCreep2D()
    {
        // Picks one creep by strict priority: a creep with the Korishiya effect active beats an
        // Air creep, which beats any other creep, and within a group the creep nearest
        // exitPosition wins. Each group keeps its own best distance, starting at 1000, so the
        // first creep of a higher group always overwrites a lower-group choice. Once a higher
        // group has been seen, lower groups are skipped. Returns null when no live tracked creep
        // remains.
        CreepAI2DBase lockedCreep = null;
        CreepAI2DBase eligibleCreep = null;
        CreepAI2DBase eligibleCreepNormal = null;
        CreepAI2DBase eligibleCreepAir = null;
        CreepAI2DBase eligibleCreepLocked = null;
        float distance_to_eligibleCreep = 0;
        float distance_to_eligibleCreepNormal = 0;
        float distance_to_eligibleCreepAir = 0;
        float distance_to_eligibleCreepLocked = 0;
        float nearestDistance_Locked = 1000f;
        float nearestDistance_Air = 1000;
        float nearestDistance_Normal = 1000;

        // Iterates backwards so that RemoveAt(i) does not shift entries still waiting to be
        // visited.
        for (int i = creepsInRange2D.Count - 1; i >= 0; i--)
        {
            eligibleCreep = GameManager2D.current.GetCreepByID(creepsInRange2D[i]);


            if (eligibleCreep == null)
            {
                creepsInRange2D.RemoveAt(i);
                continue;
            }

            if (!eligibleCreep.IsAlive())
            {
                creepsInRange2D.RemoveAt(i);
                continue;
            }




            if (eligibleCreep.IsKorishiyaEffectActive())
            {
                eligibleCreepLocked = eligibleCreep;
                Vector3 lockCreepTransform = eligibleCreepLocked.gameObject.transform.position;
                distance_to_eligibleCreepLocked = Vector3.Distance(exitPosition, lockCreepTransform);
                // Because the test is <=, a tie goes to the creep met later in the scan, which is
                // the one at the lower list index.
                if (distance_to_eligibleCreepLocked <= nearestDistance_Locked)
                {
                    nearestDistance_Locked = distance_to_eligibleCreepLocked;
                    lockedCreep = eligibleCreep;
                }
                continue;
            }



            // Reached only for creeps without the effect. Once an effect creep has been recorded,
            // Air and ground creeps are ignored for the rest of the scan.
            if (eligibleCreepLocked == null)
            {
                if (eligibleCreep.creepMovement == GameManager2D.UnitMovementType.Air)
                {
                    eligibleCreepAir = eligibleCreep;
                    Vector3 air_CreepPosition = eligibleCreepAir.gameObject.transform.position;
                    distance_to_eligibleCreepAir = Vector3.Distance(exitPosition, air_CreepPosition);
                    if (distance_to_eligibleCreepAir <= nearestDistance_Air)
                    {
                        nearestDistance_Air = distance_to_eligibleCreepAir;
                        lockedCreep = eligibleCreep;
                    }
                    continue;
                }

                // Ground creeps compete only until an Air creep has been seen. For example, a
                // ground creep at distance 5 is chosen, then an Air creep at distance 8 replaces
                // it, because the Air group's best distance is still 1000.
                if (eligibleCreepAir == null)
                {
                    eligibleCreepNormal = eligibleCreep;
                    Vector3 normal_CreepPosition = eligibleCreepNormal.gameObject.transform.position;
                    distance_to_eligibleCreepNormal = Vector3.Distance(exitPosition, normal_CreepPosition);

                    if (distance_to_eligibleCreepNormal <= nearestDistance_Normal)
                    {
                        nearestDistance_Normal = distance_to_eligibleCreepNormal;
                        lockedCreep = eligibleCreep;
                    }
                    continue;
                }
            }
            
        }
        return lockedCreep;
    }



    protected void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so the reload counts down
        // in physics time. Waiting is checked first, so a shot fired here moves the state to
        // Reloading, and the countdown starts in the same step.
        if (act == Actions.Waiting)
        {
            AttackOnCreep();
        }

        if (act == Actions.Reloading)
        {
            reloadTime -= Time.deltaTime;
            if (reloadTime <= 0)
            {
                act = Actions.Waiting;
                // Resets to the base value, scaled while a rate-of-fire buff is applied.
                reloadTime = reloadTimeBase * reloadTimeMultiplier;
            }
        }
    }

    // Attack on creep
    protected virtual void AttackOnCreep()
    {

        // Fires only when the weapon is idle, the tower is allowed to attack, and at least one
        // command center remains.
        if (act == Actions.Waiting && ParentTower.CanAttackCreeps() && GameManager2D.current.NumberOfCommandCenter > 0)
        {
            LockedCrrepForAttack = LockCreep2D();
            if (LockedCrrepForAttack != null)
            {
                act = Actions.Attacking;
                NitroBomb nitroBomb = ((GameObject)(ObjectPoolManager.CreatePooled(NitroBombPrefab, ArtilaryNozzlePosition, Quaternion.identity))).GetComponent<NitroBomb>();
                // The bomb starts at the cached nozzle position and receives the target's current
                // position, not the creep itself.
                nitroBomb.Init_Nitro_Bomb(LockedCrrepForAttack.gameObject.transform.position, nitroDamageAmount, nitroSplashArea, damageCauserID);

                // The muzzle effect is pooled separately, at the offset position computed in
                // Start.
                ObjectPoolManager.CreatePooled(NitroBombNozzle, nozzleEffectPosition, Quaternion.identity);
                PlayAttackAudio();
                act = Actions.Reloading;
            }
        }
    }

    // Fire at a given location
    public virtual void Attack_for_RIG_Shakthi(Vector3 _target, GameObject _object)
    {
        // Fires at the given point outside the state machine. There is no target lock, no state
        // change and no reload, so this works even during a reload.
        NitroBomb nitroBomb = ((GameObject)(ObjectPoolManager.CreatePooled(NitroBombPrefab, ArtilaryNozzlePosition, Quaternion.identity))).GetComponent<NitroBomb>();
        nitroBomb.Init_Nitro_Bomb(_target, nitroDamageAmount, nitroSplashArea, damageCauserID);
        PlayAttackAudio();
    }    

    //*********************************************************************//
    //*                         SUPPORT FUNCTIONS                          *//
    //*********************************************************************//


    public void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct)
    {
        // The factor multiplies the reload time directly, so values below 1 fire faster. For
        // example, a base of 2 s with factor 0.5 gives 1 s per reload, and a countdown currently
        // at 1.6 s drops to 0.8 s at once.
        reloadTimeMultiplier = rateOfFireIncreasePct;
        reloadTime = reloadTime * rateOfFireIncreasePct;
    }

    public void RemoveEffect_SheharaZane_IncreaseRateOfFire()
    {
        reloadTimeMultiplier = 1f;
        // Restarts the current countdown at the full base value, rather than scaling back what
        // remains.
        reloadTime = reloadTimeBase;
    }



    protected void PlayAttackAudio()
    {
        // Levels 1 to 3 use the standard mortar sound; level 4 and above use the heavy one.
        if (ParentTower.levelNo < 4)
        {
            AudioManager.current.AU_NitrusMortar();
        }
        else
        {
            AudioManager.current.AU_HeavyNitrusMortar();
        }
    }
    
    protected bool CreepRangeThreshold(Vector3 _creepPosition)
    {
        // Tests whether a point lies inside an ellipse around the cached tower position. The
        // squared y offset is multiplied by 4, so the vertical reach is half the horizontal one.
        // With thresholdRadious 1, an offset of (1, 0) gives 1 <= 1, which is true, while an
        // offset of (0, 0.6) gives 1.44, which is false.
        float distanceX = _creepPosition.x - towerPositionX;
        float distanceY = _creepPosition.y - towerPositionY;
        float totalDistance = (distanceX * distanceX) + ((distanceY * distanceY) * 4);
        float thresholdDistance = (thresholdRadious * thresholdRadious);
        if (totalDistance <= thresholdDistance)
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    protected void OnDestroy()
    {
        // Drops references and empties the list so nothing held here outlives the component.
        ParentTower = null;
        NitroBombPrefab = null;
        NitroBombNozzle = null;
        ArtilaryNozzle = null;

        if (creepsInRange2D != null)
        {
            creepsInRange2D.Clear();
        }

        creepsInRange2D = null;

        LockedCrrepForAttack = null;

    }

}
