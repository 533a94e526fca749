/*
 * Gives a moving creep its shared movement, pathfinding, invincibility, slow and freeze handling,
 * and removal; subclasses call these pieces from their own FixedUpdate. DoInitWithPosition loads
 * the per-prefab stats, registers the creep with GameManager2D and turns on invincibility, and
 * Start sets the blink timer. The Seeker hands finished paths to OnPathComplete, which stores the
 * waypoints that subclasses walk. Speed changes always start from movingSpeedBase and recompute
 * both walking and other animation speeds, with isSpeedReduced and isFrozen keeping a slow and a
 * freeze from stacking. Death, reaching the target, sabotage and plain removal each release the
 * locked tower, unregister the creep and return it through ObjectPoolManager.
 */
using UnityEngine;
using Pathfinding;
using System;

public class CreepAI2DMoving : CreepAI2DBase
{
    /// <summary>
    /// Subclasses cast these values to int and write them to the Animator's AnimState parameter, so
    /// the member order is part of that contract.
    /// </summary>
    public enum Creep2DCurrentAction { Idle = 0, Moving, Attacking, Reloading, Intercepting, CalculatingPathToMove, Dead, DeadStateProcessed, MeleeWating, EnteringScene, Healing }

    protected const float invincibleDuration = 150; //150 seconds
    /// <summary>
    /// Once the creep is within 0.1 units of nextMovePoint, the walking code moves on to the next
    /// waypoint.
    /// </summary>
    protected const float distanceToChangeToNextPathPoint = 0.1f;

    public int creepPrefabID;
    public Transform itemHolder;

    protected float meleeDamageAmount;
    protected float meleeSightRange;
    protected float rangeAttackDistance;
    protected float rangeDamageAmount;
    protected float areaOfEffect;
    protected float movingSpeed;
    protected float movingSpeedBase;
    protected float type1Resistance;
    protected float type2Resistance;
    protected string otherParameters;

    protected int decideToAttackProbability;
    protected int attackStopAndMoveonProbability;

    protected float meleeAttackReloadTime;
    protected float rangeAttackReloadTime;
    protected int meleeNumberOfUnitsHit;
    protected int numberOfRangeAttacks;
    protected float rangeAttackDuration;

    /// <summary>
    /// Time.time at which invincibility ends; StopInvincibility sets it to 0.
    /// </summary>
    protected float invincibilityEndTime;
    /// <summary>
    /// Next Time.time at which the blinking sprite flips its alpha; it starts at 0, so the first
    /// blink check flips at once.
    /// </summary>
    protected float invincibilityToggleTime;
    protected bool removeInvincibility = false;

    public SpriteRenderer creepSprite;

    /// <summary>
    /// Goal of the current path request; ReachedIntermediateTarget replaces it with the next point
    /// on the route.
    /// </summary>
    protected Vector3 movingFinalDestination;

    protected Seeker seeker;
    protected Path path;
    /// <summary>
    /// Index into path.vectorPath of the waypoint being walked to; it is reset to 0 whenever a new
    /// path arrives.
    /// </summary>
    protected int currentWaypoint;

    public Animator anim;
    protected Transform animTransform;
    /// <summary>
    /// Captured once in InitAnimations, so Flip can set the sign of the X scale without compounding
    /// earlier flips.
    /// </summary>
    protected float animOriginalXScale;
    /// <summary>
    /// Last non-zero Y of the facing direction; it picks the front or back frozen sprite and, in
    /// subclasses, the attack point.
    /// </summary>
    protected float currentMoveDirectionY;

    public Creep2DCurrentAction currentAction;

    public GameObject deathExplosionPrefab;

    /// <summary>
    /// Set through SetLockedTarget and released through ResetLockedTarget, which pair
    /// CreepLockedOnToTower with CreepLockedOffTower using the same weight.
    /// </summary>
    protected Tower2D lockedTarget = null;
    protected Vector3 lockedTargetPosition;

    /// <summary>
    /// Replaced by LoadBehavior; the same value is sent when locking onto a tower and when locking
    /// off it.
    /// </summary>
    protected int weight = 10;

    protected float invincibilityToggleDuration = 0.2f; //0.2 seconds
    protected bool invincibilityStatusRenderStatus = true;

    /// <summary>
    /// World position of the waypoint currently walked to.
    /// </summary>
    protected Vector3 nextMovePoint = Vector3.zero;
    /// <summary>
    /// False means an intermediate point was reached while not Moving, so a repath is still owed;
    /// LateProcessIntermediateTarget clears it.
    /// </summary>
    protected bool nextMovePointReachedAndProcessed = true;
    /// <summary>
    /// Name of the last intermediate point handled, so repeated triggers from the same point are
    /// ignored.
    /// </summary>
    protected string lastIntermediatePointName = string.Empty;

    /// <summary>
    /// Reference pair: at movingSpeed equal to initialMovingSpeed, the walk animation plays at
    /// initialWalkingAnimationSpeed.
    /// </summary>
    public float initialWalkingAnimationSpeed = 1;
    public float initialMovingSpeed = 1;
    /// <summary>
    /// moingAnimationSpeed drives walk states; otherAnimationSpeed drives every other state and is
    /// 1 normally, 1 minus the slow factor when slowed and 0 when frozen.
    /// </summary>
    protected float moingAnimationSpeed = 1;
    protected float otherAnimationSpeed = 1;

    public float deathExplosionScale = 1;

    protected string creepNameToDisplay;
    /// <summary>
    /// Second '|'-separated field of the text from GetCreepName_And_TotalDamage, shown on the HUD
    /// as is.
    /// </summary>
    protected string totalDamageAmountOnString;

    protected override void Awake()
    {
        base.Awake();

        this.seeker = this.GetComponent<Seeker>();

        // Runs before any stats are loaded, so the animator starts at the default
        // moingAnimationSpeed of 1.
        this.InitAnimations();

        this.creepType = CreepType.MovingCreep;

        // The item holder and the BoxCollider2D center are shifted by the same random offset of up
        // to 0.2 on each axis, so the hit box stays aligned with the held item.
        float randX = UnityEngine.Random.Range(-0.2f, 0.2f);
        float randY = UnityEngine.Random.Range(-0.2f, 0.2f);

        this.itemHolder.localPosition = new Vector3(randX, randY, 0);
        BoxCollider2D bc = gameObject.GetComponent<BoxCollider2D>();
        bc.center += new Vector2(randX, randY);
    }

    public override void OnDestroy()
    {
        // OnPathComplete is unsubscribed before the seeker reference is dropped, so no path
        // callback arrives after destruction.
        if (this.seeker.pathCallback != null)
            this.seeker.pathCallback -= OnPathComplete;

        this.seeker.pathCallback = null;
        this.seeker = null;
        this.path = null;
        this.itemHolder = null;
        this.creepSprite = null;
        this.anim.StopPlayback();
        this.anim = null;
        this.animTransform = null;
        this.deathExplosionPrefab = null;
        this.lockedTarget = null;

        base.OnDestroy();
    }

    public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId)
    {
        // InitParameters must run first: SetWalkingAnimationSpeed needs the loaded movingSpeed,
        // and currentHealth is copied from the loaded baseHealth.
        this.InitParameters();
        this.SetWalkingAnimationSpeed();
        this.creepID = idForCreep;
        this.markerID = creepMakerId;
        GameManager2D.current.AddCreepToGame(this, this.creepID, this.creepPrefabID);
        // Per-spawn state is reset here, so nothing from an earlier path, target point or
        // invincibility setting carries over.
        this.path = null;
        this.isAlive = true;
        this.currentHealth = this.baseHealth;
        this.movingFinalDestination = targetPosition;
        this.invincible = true;
        this.lastIntermediatePointName = string.Empty;
        this.InitCreepHealth();
        this.unitStarted = false;
        this.baseBattleStatus = 0;
        this.removeInvincibility = false;
    }

    protected void InitParameters()
    {
        // Fills the stats, including baseHealth, livesTaken, killedKaAmount and weight, from
        // CreepDataHolder by creepPrefabID.
        CreepDataHolder.current.LoadBehavior(this.creepPrefabID, out baseHealth, out meleeDamageAmount, out meleeSightRange, out rangeAttackDistance, out rangeDamageAmount, out areaOfEffect, out movingSpeed, out type1Resistance, out type2Resistance,
                                             out weight, out decideToAttackProbability, out attackStopAndMoveonProbability, out meleeAttackReloadTime, out rangeAttackReloadTime, out meleeNumberOfUnitsHit, out numberOfRangeAttacks, out rangeAttackDuration, out livesTaken, out killedKaAmount, out clickedOutput,
                                             out otherParameters);

        // Unmodified speed kept as the reference for slowing, restoring and unfreezing.
        this.movingSpeedBase = movingSpeed;

        string temp = CreepDataHolder.current.GetCreepName_And_TotalDamage(this.creepPrefabID);
        // The text must contain '|': the part before it is the display name and the part after it
        // (up to any further '|') is the damage text.
        string[] splitStr = temp.Split('|');

        this.creepNameToDisplay = splitStr[0];
        this.totalDamageAmountOnString = splitStr[1];
    }

    protected override void Start()
    {
        // Invincibility and the blink timer are set before the base Start runs.
        this.InitInvincibility();
        base.Start();
    }

    protected virtual void InitInvincibility()
    {
        this.invincibilityStatusRenderStatus = true;
        this.invincible = true;
        this.SetInvincibilityRemoveTime();
        this.creepSprite.color = new Color(1, 1, 1, 1);
    }

    protected void SetInvincibilityRemoveTime()
    {
        // The duration comes from ApplicationManager's per-level table; for example, at Time.time
        // 10 with an entry of 3, invincibility ends at 13.
        this.invincibilityEndTime = Time.time + ApplicationManager.invincibleDurationPerLevel[ApplicationManager.CurrentLevel];
    }

    /// <summary>
    /// Called every physics step by subclasses: it either ends expired invincibility or keeps the
    /// sprite blinking.
    /// </summary>
    protected virtual void HandleInvincibility()
    {
        if (this.invincible == true)
        {
            if (this.invincibilityEndTime < Time.time)
                this.StopInvincibility();
            else
                this.ToggleSpriteInvincibility();
        }
    }

    protected virtual void ToggleSpriteInvincibility()
    {
        // Flips the alpha between 1 and 0.3 every invincibilityToggleDuration (0.2 s) while
        // invincible.
        if (this.invincibilityToggleTime < Time.time)
        {
            this.invincibilityToggleTime = Time.time + this.invincibilityToggleDuration;
            if (this.invincibilityStatusRenderStatus == true)
            {
                this.invincibilityStatusRenderStatus = false;
                this.creepSprite.color = new Color(1, 1, 1, 0.3f);
            }
            else
            {
                this.invincibilityStatusRenderStatus = true;
                this.creepSprite.color = new Color(1, 1, 1, 1);
            }
        }
    }

    public virtual void StopInvincibility()
    {
        this.invincibilityEndTime = 0;
        this.invincible = false;
        // Alpha is restored here, so the sprite is never left at 0.3 when invincibility ends
        // mid-blink.
        this.creepSprite.color = new Color(1, 1, 1, 1);
    }

    public void SetInvincibilityRemoveState(bool state)
    {
        this.removeInvincibility = state;
    }

    /// <summary>
    /// Slows from the base speed, not the current one, and only when not already slowed or frozen,
    /// so repeated slows never compound.
    /// </summary>
    public override void ReduceCreepMovingSpeed(float speedFactor)
    {
        if (this.isSpeedReduced == false && this.isFrozen == false)
        {
            // For example, base 2 and speedFactor 0.25 give a movingSpeed of 1.5 and an
            // otherAnimationSpeed of 0.75; factors above 1 clamp both to 0.
            this.movingSpeed = this.movingSpeedBase - (this.movingSpeedBase * speedFactor);

            if (this.movingSpeed < 0)
                this.movingSpeed = 0;

            this.SetWalkingAnimationSpeed();

            this.otherAnimationSpeed = 1 - speedFactor;
            if (this.otherAnimationSpeed < 0)
                this.otherAnimationSpeed = 0;

            // The animator speed depends on the current state: walk-tagged states use the walk
            // speed and all others use otherAnimationSpeed.
            if (this.anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk"))
            {
                this.anim.speed = this.moingAnimationSpeed;
            }
            else
            {
                this.anim.speed = this.otherAnimationSpeed;
            }
        }
        // The flag is set even when the slow was skipped because the creep is frozen.
        this.isSpeedReduced = true;
    }

    public override void RestoreCreepMovingSpeed()
    {
        // Has an effect only when slowed and not frozen; the flag is cleared in either case.
        if (this.isSpeedReduced == true && this.isFrozen == false)
        {
            this.movingSpeed = this.movingSpeedBase;
            this.SetWalkingAnimationSpeed();
            this.otherAnimationSpeed = 1;

            if (this.anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk"))
            {
                this.anim.speed = this.moingAnimationSpeed;
            }
            else
            {
                this.anim.speed = this.otherAnimationSpeed;
            }
        }
        this.isSpeedReduced = false;
    }

    /// <summary>
    /// Returns true only on the transition into frozen. Any slow is undone first, so isSpeedReduced
    /// is false while frozen.
    /// </summary>
    public override bool FreezCreep()
    {
        if (this.isFrozen == false)
        {
            if (this.isSpeedReduced == true)
                this.RestoreCreepMovingSpeed();

            AudioManager.current.AU_CreepFreeze();
            this.isFrozen = true;
            // A speed of 0 also makes the walk animation speed 0 through SetWalkingAnimationSpeed.
            this.movingSpeed = 0;
            this.SetWalkingAnimationSpeed();
            this.otherAnimationSpeed = 0;

            if (this.anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk"))
            {
                this.anim.speed = this.moingAnimationSpeed;
            }
            else
            {
                this.anim.speed = this.otherAnimationSpeed;
            }

            this.creepSprite.enabled = false;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Unfreezing always returns to base speed, whether or not a slow was active before the freeze.
    /// </summary>
    public override void UnFreezCreep()
    {
        if (this.isFrozen == true)
        {
            this.movingSpeed = this.movingSpeedBase;
            this.SetWalkingAnimationSpeed();
            this.otherAnimationSpeed = 1;

            if (this.anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk"))
            {
                this.anim.speed = this.moingAnimationSpeed;
            }
            else
            {
                this.anim.speed = this.otherAnimationSpeed;
            }

            this.creepSprite.enabled = true;
            this.isFrozen = false;
        }
    }

    public override void AttachFrozenSprite(ref GameObject attObj)
    {
        SpriteRenderer spr = attObj.GetComponent<SpriteRenderer>();
        spr.enabled = true;
        // The front sprite is used when the last vertical direction was down or zero, the back
        // sprite otherwise. Scale, including the flip sign, position and sorting order are copied
        // from the creep so the overlay matches it.
        if (this.currentMoveDirectionY <= 0)
        {
            spr.sprite = this.frozenSpriteF;
        }
        else
        {
            spr.sprite = this.frozenSpriteB;
        }
        attObj.transform.localScale = this.animTransform.localScale;
        attObj.transform.position = creepSprite.transform.position;
        spr.sortingOrder = this.creepSprite.sortingOrder;
        if (this.creepMovement == GameManager2D.UnitMovementType.Air)
            spr.sortingLayerName = "EffectsOnUnits";
        else
            spr.sortingLayerName = "GamePlane";

    }

    /// <summary>
    /// Reached through StartDeathSequence. Order: release the tower, report the kill with
    /// deathCauser, unregister, award killedKaAmount, lower the enemy count, then pool the object.
    /// </summary>
    protected virtual void HandleDeath()
    {
        this.path = null;
        this.ResetLockedTarget();
        GameManager2D.current.InformCreepKilled(this.deathCauser, this.creepID, this.creepPrefabID);
        GameManager2D.current.RemoveCreepFromGame(this, this.creepPrefabID);
        GameManager2D.current.SetLevelCurrency(this.killedKaAmount);
        GameManager2D.current.SetEnemyCountForLevel(-1);
        ObjectPoolManager.DestroyPooledCreep(gameObject);
    }

    /// <summary>
    /// Unlike a kill, this costs the player livesTaken hearts (for example, 2 gives
    /// SetLevelHearts(-2)) and awards no currency.
    /// </summary>
    public virtual void ReachedTarget()
    {
        this.path = null;
        this.CleanupBeforeDeath();
        this.CleanUpMeleeChallengeReceivedWhenDying();
        this.ResetLockedTarget();
        GameManager2D.current.RemoveCreepFromGame(this, this.creepPrefabID);
        GameManager2D.current.SetLevelHearts(-this.livesTaken);
        GameManager2D.current.SetEnemyCountForLevel(-1);
        ObjectPoolManager.DestroyPooledCreep(gameObject);
    }

    /// <summary>
    /// Same as ReachedTarget but without the heart loss.
    /// </summary>
    public virtual void CommitSabotage()
    {
        this.path = null;
        this.CleanupBeforeDeath();
        this.CleanUpMeleeChallengeReceivedWhenDying();
        this.ResetLockedTarget();
        GameManager2D.current.RemoveCreepFromGame(this, this.creepPrefabID);
        GameManager2D.current.SetEnemyCountForLevel(-1);
        ObjectPoolManager.DestroyPooledCreep(gameObject);
    }

    /// <summary>
    /// Leaves the enemy count, hearts and currency unchanged; only unregisters and pools the creep.
    /// </summary>
    public virtual void RemoveCreepFromScene()
    {
        this.path = null;
        this.CleanupBeforeDeath();
        this.CleanUpMeleeChallengeReceivedWhenDying();
        this.ResetLockedTarget();
        GameManager2D.current.RemoveCreepFromGame(this, this.creepPrefabID);        
        ObjectPoolManager.DestroyPooledCreep(gameObject);
    }

    protected void CalculateDamage(float damageAmount, GameManager2D.UsedWeapon weapon)
    {
        // Nitrus damage is reduced by type2Resistance and every other weapon by type1Resistance;
        // for example, 40 damage at resistance 0.25 removes 30 health, and resistance 1 removes
        // none.
        if (weapon == GameManager2D.UsedWeapon.Nitrus)
            this.currentHealth -= damageAmount * (1 - type2Resistance);
        else
            this.currentHealth -= damageAmount * (1 - type1Resistance);

        if (currentHealth < 0)
            currentHealth = 0;

        this.UpdateHealthBar();
        this.Inform_CurrentHealth_To_HUD();
    }

    protected override void StartDeathSequence()
    {
        // A pooled explosion is spawned at the center transform and scaled before the creep is
        // removed.
        UnitExplosion explo = ObjectPoolManager.CreatePooled(deathExplosionPrefab, this.center.position, Quaternion.identity).GetComponent<UnitExplosion>();
        explo.InitExplosion(this.deathExplosionScale);

        this.HandleDeath();
    }

    protected virtual void SetWalkingAnimationSpeed()
    {
        // For example, movingSpeed 1.5, initialWalkingAnimationSpeed 1 and initialMovingSpeed 2
        // give 0.75. initialMovingSpeed must be non-zero.
        this.moingAnimationSpeed = this.movingSpeed * this.initialWalkingAnimationSpeed / this.initialMovingSpeed;
    }

    protected virtual void InitAnimations() 
    {
        this.animTransform = this.anim.gameObject.transform;
        this.animOriginalXScale = this.animTransform.localScale.x;
        this.anim.speed = this.moingAnimationSpeed;
    }

    protected virtual void Flip(Vector3 direction)
    {
        // A negative X mirrors the sprite; zero X counts as facing right.
        if (direction.x < 0)
        {
            animTransform.localScale = new Vector3(-1 * animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
        }
        else if (direction.x >= 0)
        {
            animTransform.localScale = new Vector3(animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
        }
    }

    protected virtual void SelectWalkAnimation(Vector3 direction)
    {
        // Y is stored only when non-zero, so purely horizontal movement keeps the last front or
        // back facing; the animator still receives the raw value.
        if (direction.y != 0)
            this.currentMoveDirectionY = direction.y;

        anim.SetFloat("MoveDirectionY", direction.y);
    }

    protected virtual void SeekerStartPath(Vector3 start, Vector3 end)
    {
        // Clearing path stops the walking code until the Seeker's callback supplies the new path.
        this.path = null;
        this.seeker.StartPath(start, end);
    }

    protected virtual void OnPathComplete(Path p)
    {
        // On error the path stays null, so the creep stands still until another path request
        // succeeds.
        if (!p.error)
        {
            this.path = p;
            this.currentWaypoint = 0;
            // The path is post-processed by reference before its first waypoint is read.
            GameManager2D.ProcessPathfindingNodesToImprovePath(ref this.path);
            this.nextMovePoint = this.path.vectorPath[this.currentWaypoint];
        }
    }

    protected void InitPathFinding()
    {
        // Adds OnPathComplete only when pathCallback is empty, so calling this again doesn't
        // register it twice.
        if (this.seeker.pathCallback == null)
            this.seeker.pathCallback += OnPathComplete;
    }

    public virtual void ReachedIntermediateTarget(Vector3 nextPoint, string pointName)
    {
        // Repeated triggers from the same point are ignored. Points reached after death are
        // recorded but don't change the destination.
        if (this.lastIntermediatePointName.Equals(pointName) == true)
        {
            return;
        }
        this.lastIntermediatePointName = pointName;

        if (this.isAlive == true)
        {
            this.movingFinalDestination = nextPoint;

            // A repath happens at once only while Moving; otherwise it is deferred until
            // GoBackToWalkFromReload calls LateProcessIntermediateTarget.
            if (this.currentAction == Creep2DCurrentAction.Moving)
            {
                this.nextMovePointReachedAndProcessed = true;
                this.SeekerStartPath(this.trans.position, this.movingFinalDestination);
            }
            else
            {
                this.nextMovePointReachedAndProcessed = false;
            }
        }
    }

    protected void LateProcessIntermediateTarget()
    {
        if (this.nextMovePointReachedAndProcessed == false)
        {
            this.nextMovePointReachedAndProcessed = true;
            this.SeekerStartPath(this.trans.position, this.movingFinalDestination);
        }
    }

    protected virtual void SetLockedTarget(Tower2D newTower)
    {
        // The previous lock is released first so the per-tower lock weight stays balanced; a null
        // tower just clears the lock.
        if (this.lockedTarget != null)
            this.ResetLockedTarget();

        if (newTower != null)
        {
            this.lockedTarget = newTower;
            GameManager2D.current.CreepLockedOnToTower(this.lockedTarget.towerID, this.weight);
        }
    }


    protected virtual void ResetLockedTarget()
    {
        if (this.lockedTarget != null)   
            GameManager2D.current.CreepLockedOffTower(this.lockedTarget.towerID, this.weight);

        this.lockedTarget = null;
    }

    public bool DoTowerAliveCheck()
    {
        // Returns false when nothing is locked.
        if (this.lockedTarget != null)
        {
            return this.lockedTarget.IsAlive();
        }
        else
            return false;
    }

    public bool DoTowerAliveCheck(Tower2D tw)
    {
        if (tw != null)
        {
            return tw.IsAlive();
        }
        else
            return false;
    }

    public override void BaseBattleDoubleHealth()
    {
        base.BaseBattleDoubleHealth();
        // Max and current health are both doubled, keeping the ratio; for example, 30/100 becomes
        // 60/200.
        this.baseHealth *= 2;
        this.currentHealth *= 2;

        this.InitCreepHealth();
        this.UpdateHealthBar();
        this.Inform_CurrentHealth_To_HUD();
    }

    protected string GetResistance()
    {
        string resistance = string.Empty; ;
        // Ties report REGULAR; NITRUS is shown only when type2Resistance is strictly higher.
        if (this.type1Resistance >= this.type2Resistance)
        {
            resistance = "REGULAR";
        }
        else
        {
            resistance = "NITRUS";
        }

        return resistance;
    }

    protected override void Inform_Informations_To_HUD()
    {
        if (this.informationHandler != null)
        {
            // Max health is shown without decimals after a slash; for example, 150.4 becomes
            // "/150".
            this.informationHandler.ShowInformation_CREEPS(this.creepNameToDisplay, "/" + this.baseHealth.ToString("0"), this.totalDamageAmountOnString, this.livesTaken.ToString(), this.GetResistance());
            this.Inform_CurrentHealth_To_HUD();
        }
    }

    protected override void Inform_CurrentHealth_To_HUD()
    {
        if (this.informationHandler != null)
        {
            // Mathf.Round sends halves to the even integer, so 2.5 shows as 2 and 3.5 as 4.
            int showInteger = (int)Mathf.Round(this.currentHealth);
            this.informationHandler.ShowCurrentHealth_CREEP(showInteger.ToString("0"));
        }
    }

    public override int GetCreepPrefabID()
    {
        return this.creepPrefabID;
    }

    
}
