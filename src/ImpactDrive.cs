/*
 * Drops a pooled strike from a sky point onto a landing point, then holds a freezing field there
 * for a set time. Int_ImpactDrive must run first, because it resets every per-use field and caches
 * the transform that FixedUpdate moves. After landing, HitDamage spawns a separate expanding
 * damager, and the trigger callbacks attach a TowerFreezeEffect to qualifying ground creeps. A
 * burning path touching the field suspends the freezes, and when the on-screen time runs out
 * StopWorking strips every freeze and returns the object to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class ImpactDrive : MonoBehaviour
{
    /// <summary>
    /// Holds creep IDs rather than references, so cleanup looks each creep up again through
    /// GameManager2D and drops IDs whose creep is gone or dead.
    /// </summary>
    private List<string> creepsInRange2D;  //range collider hit list
    public GameObject EffectSprite;
    public ParticleSystem trail;
    public GameObject TrailSpriteAnimation;

    private Vector3 _OriginalSize;

    Vector3 landingPosition;
    Vector3 skyPosition;

    private float driveSpeed = 8f;
    float damageOnHit;
    float damageOnOver;
    float damageArea;
    float speedFactor;
    float onScreenDuration;
    float onScreenDurationBase;
    string damageCauserID;
    private Transform trans;
    float travelTime;
    float travelTimeBase;
    bool canMoveTowards;

    float deliverdamageFrequencyBase = 0.5f;
    float deliverdamageFrequency = 0.5f;

    bool hitDamgeDelivered;

    public GameObject freezeEffectPrefab;

    public GameObject ImpactDriveHitDamager; 

    /// <summary>
    /// Path-burn objects met by the field after landing. burnerListCount mirrors the list's Count
    /// for the scan in FixedUpdate, and that scan skips null entries.
    /// </summary>
    List<CreepBoss02PathBurn> burnerList = new List<CreepBoss02PathBurn>();
    /// <summary>
    /// While true, both trigger callbacks skip creeps, so no freeze is attached during a burn.
    /// </summary>
    bool pathBurningHappening;
    int burnerListCount;
    CreepBoss02PathBurn currentlyBurningBurner;

    public void Int_ImpactDrive(Vector3 _landingPosition, Vector3 _skyPosition, float _damageOnHit, float _damageOnOver, float _speedFactor, float _damageArea, float _onScreenDuration, string _damageCauserID)
    {
        landingPosition = _landingPosition;
        skyPosition = _skyPosition;
        damageOnHit = _damageOnHit;
        damageOnOver = _damageOnOver;
        speedFactor = _speedFactor;
        damageArea = _damageArea;
        onScreenDuration = _onScreenDuration;
        // Prefixes the caller's ID, so "T1" becomes "impactDrive|T1". The same string goes to the
        // hit damager and to every freeze effect.
        damageCauserID = "impactDrive" + "|" + _damageCauserID;
        onScreenDurationBase = onScreenDuration;



        trans = this.gameObject.transform;

        // Flight time comes from the distance at the fixed driveSpeed of 8, so a 16-unit drop
        // takes 2 seconds. travelTimeBase keeps the value so it can be restored after landing.
        travelTime = Vector3.Distance(skyPosition, landingPosition) / driveSpeed;
        travelTimeBase = travelTime;

        _OriginalSize = Vector3.one;
        EffectSprite.transform.localScale = _OriginalSize;
        EffectSprite.SetActive(false);
        creepsInRange2D = new List<string>();
        this.gameObject.transform.localScale = Vector3.one;

        canMoveTowards = true;
        

        TrailSpriteAnimation.SetActive(true);

        // Angle of the flight direction in degrees. From sky (0,10) to landing (0,0), Atan2(-10,0)
        // gives -90, which turns the trail sprite to point straight down.
        var angle = Mathf.Atan2((landingPosition.y - skyPosition.y), (landingPosition.x - skyPosition.x)) * Mathf.Rad2Deg;
        TrailSpriteAnimation.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

        pathBurningHappening = false;
        currentlyBurningBurner = null;
        burnerListCount = 0;
        burnerList.Clear();

        trail.gameObject.SetActive(true);

        AudioManager.current.AU_NitrusImpactDriveOnAir();
    }

    void FixedUpdate()
    {
        if(canMoveTowards)
        {
            trans.position =  Vector3.MoveTowards(trans.position, landingPosition, driveSpeed * Time.fixedDeltaTime);
            //Time Delay to make hit on land
            travelTime -= Time.fixedDeltaTime;
            // Landing is decided by the countdown, not by reaching the point. At that step the
            // flag is removed, the trail is hidden and HitDamage runs, and canMoveTowards=false
            // keeps this branch from running again.
            if(travelTime <= 0f)
            {
                RemoveFlagFromGame();             
                TrailSpriteAnimation.SetActive(false);
                trail.Clear();
                trail.gameObject.SetActive(false);                

				HitDamage ();

                canMoveTowards = false;
                travelTime = travelTimeBase;
            }
        }

        if (hitDamgeDelivered)
        {
            //check if burnpath is happening
            if (currentlyBurningBurner == null)
            {
                // Scans every recorded burner, and if several are burning the last one found is
                // kept. StopWorkingByInterruption strips the current freezes while the field
                // itself stays alive.
                for (int i = 0; i < burnerListCount; i++)
                {
                    CreepBoss02PathBurn checkBurner = burnerList[i];
                    if (checkBurner != null)
                    {
                        if (checkBurner.IsPathBurning())
                        {
                            pathBurningHappening = true;
                            StopWorkingByInterruption();
                            currentlyBurningBurner = checkBurner;
                        }
                    }
                }
            }
            else
            {
                if (currentlyBurningBurner != null)
                {
                    // Once the tracked burn ends, the field resumes. Creeps still inside get a
                    // freeze again through OnTriggerStay2D, since their IDs were cleared.
                    if (!currentlyBurningBurner.IsPathBurning())
                    {
                        pathBurningHappening = false;
                        currentlyBurningBurner = null;
                    }
                }
            }
            

            // The on-screen time keeps counting down during a burn, so an interruption shortens
            // the freezing time instead of extending the field.
            onScreenDuration -= Time.fixedDeltaTime;
            if(onScreenDuration <= 0f)
            {
                onScreenDuration = onScreenDurationBase;
                StopWorking();                                
            }
        }


    }

	public void HitDamage(){
		GameObject vfx_impactDriveHitDamageGO = ObjectPoolManager.CreatePooled(ImpactDriveHitDamager, trans.position, Quaternion.identity);
		ImpactDriveHitDamageCauser _ImpactDriveHitDamageCauser = vfx_impactDriveHitDamageGO.GetComponent<ImpactDriveHitDamageCauser>();
		_ImpactDriveHitDamageCauser.Init(damageOnHit, damageArea, damageCauserID);

		hitDamgeDelivered = true;

		EffectSprite.SetActive(true);
		// Scales the whole object, and with it its trigger, by damageArea. A damageArea of 3 gives
		// a scale of (3,3,3) until StopWorking sets it back to one.
		this.gameObject.transform.localScale = Vector3.one * damageArea;
	}

    public  void StopTrail()
    {
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        //check the burn path instances collected
        if (other.gameObject.tag.Equals("tag_PathBurn") && hitDamgeDelivered)
        {
            CreepBoss02PathBurn _CreepBoss02PathBurn = other.gameObject.GetComponent<CreepBoss02PathBurn>();
            burnerList.Add(_CreepBoss02PathBurn);
            burnerListCount = burnerList.Count;
            Debug.Log("COUNT : " + burnerListCount);
        }

        if (hitDamgeDelivered && other.gameObject.tag.Equals("tag_Creep") && !pathBurningHappening)
        {
            // Enter does not consult creepsInRange2D. The TowerFreezeEffect component check is
            // what prevents a second freeze on the same creep.
            CreepAI2DBase creep = other.gameObject.GetComponent<CreepAI2DBase>();

            // Invincible creeps are skipped on enter and by the stay check below.
            if (creep.IsAlive() && !creep.IsInvincible() && (creep.creepMovement == GameManager2D.UnitMovementType.Ground) && !creep.IsCreepFrozen && other.gameObject.GetComponent<TowerFreezeEffect>() == null
                                                                               )


            {
                //assign Effect on contact with trigger
                AttachEffect(other.gameObject, creep);


            }

        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (hitDamgeDelivered && other.gameObject.tag.Equals("tag_Creep") && !pathBurningHappening)
        {
            CreepAI2DBase creep = other.gameObject.GetComponent<CreepAI2DBase>();

            // Catches creeps whose Enter was ignored because the field had not landed yet or a
            // burn was running. The ID check stops a creep this field already froze from being
            // handled again.
            if (creep.IsAlive() && (creep.creepMovement == GameManager2D.UnitMovementType.Ground) && !creep.IsCreepFrozen && other.gameObject.GetComponent<TowerFreezeEffect>() == null //creep is not in the list  
                                                                               && !creepsInRange2D.Contains(creep.GetCreepID()) && !creep.IsInvincible()
                                                                               )


            {
                //assign Effect on contact with trigger
                AttachEffect(other.gameObject, creep);


            }

        }
    }

    /// <summary>
    /// Passes the field's remaining on-screen time to the freeze. If Init reports that the freeze
    /// was not applied, the component is removed again. Otherwise a pooled visual is parented to
    /// the creep and the creep ID is recorded, so StopWorking can undo the freeze.
    /// </summary>
    protected void AttachEffect(GameObject obj, CreepAI2DBase creep)
    {
        
        TowerFreezeEffect _TowerFreezeEffect = obj.AddComponent<TowerFreezeEffect>();
        bool _effectApplied = _TowerFreezeEffect.Init(damageOnOver, onScreenDuration, creep, damageCauserID);
        if (_effectApplied)
        {
            GameObject effectVisual = ObjectPoolManager.CreatePooled(freezeEffectPrefab, creep.GetCenter(), Quaternion.identity);
            creep.AttachFrozenSprite(ref effectVisual);
            effectVisual.transform.parent = obj.transform;
            _TowerFreezeEffect.SetEffectVisual(effectVisual);
            creepsInRange2D.Add(creep.GetCreepID());
        }
        else
        {
            _TowerFreezeEffect.RemoveEffect();
        }
    }

    void StopWorking()
	{
        CreepAI2DBase creep = null;
        // Walks backwards so RemoveAt does not shift entries not yet visited. Missing or dead
        // creeps are dropped, and living ones lose their freeze.
        for (int i = creepsInRange2D.Count - 1; i >= 0; --i)
        {
            creep = GameManager2D.current.GetCreepByID(creepsInRange2D[i]);
            if (creep == null)
            {
                creepsInRange2D.RemoveAt(i);
            }
            else if (!creep.IsAlive())
            {
                creepsInRange2D.RemoveAt(i);
            }
            else
            {
                TowerFreezeEffect _TowerFreezeEffect = creep.GetComponent<TowerFreezeEffect>();
                if (_TowerFreezeEffect)
                {
                    _TowerFreezeEffect.RemoveEffect();
                }
            }
        }
        creepsInRange2D.Clear();

		
        this.gameObject.transform.localScale = Vector3.one;
        hitDamgeDelivered = false;
        EffectSprite.SetActive(false);

        pathBurningHappening = false;

        DestroyEffect();
	}

    void StopWorkingByInterruption()
    {
        CreepAI2DBase creep = null;
        // Does the same cleanup as StopWorking, but leaves the scale, the sprite and
        // hitDamgeDelivered as they are, so the field can resume once the burn ends.
        for (int i = creepsInRange2D.Count - 1; i >= 0; --i)
        {
            creep = GameManager2D.current.GetCreepByID(creepsInRange2D[i]);

            if (creep == null)
            {
                creepsInRange2D.RemoveAt(i);
            }
            else if (!creep.IsAlive())
            {
                creepsInRange2D.RemoveAt(i);
            }
            else
            {
                TowerFreezeEffect _TowerFreezeEffect = creep.GetComponent<TowerFreezeEffect>();
                if (_TowerFreezeEffect != null)
                {
                    _TowerFreezeEffect.RemoveEffect();
                }
            }
            
        }
        creepsInRange2D.Clear();
    }

    void DestroyEffect()
    {
        ObjectPoolManager.DestroyPooled(this.gameObject);
    }

    void RemoveFlagFromGame()
    {
        // Shakes the camera on landing and returns the object tagged tag_ImpactDriveFlag to the
        // pool. FindGameObjectWithTag returns a single active object with that tag.
        GameManager2D.current.ShakeTheCamera();
        GameObject _ImpactDriveFlag = GameObject.FindGameObjectWithTag("tag_ImpactDriveFlag");
        ObjectPoolManager.DestroyPooled(_ImpactDriveFlag);
    }

    private void OnDestroy()
    {
        if (creepsInRange2D != null) {
            creepsInRange2D.Clear();
        }
        creepsInRange2D = null;
        EffectSprite = null;
        trail = null;
        TrailSpriteAnimation = null;
        trans = null;
        freezeEffectPrefab = null;
        ImpactDriveHitDamager = null;
    }
}
