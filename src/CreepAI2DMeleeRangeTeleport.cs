/*
 * Drives a boss creep that drops into the level at a chosen spot, attacks towers from range with
 * five attack types, and now and then leaves so a creep maker can respawn it elsewhere with its
 * health, summon count and cooldowns carried over. Initialization parses the attack parameters and
 * requests a path to the exit, and the path result decides where the creep lands while dropIn is
 * set. While the creep is moving, FixedUpdate polls LookForTowerToAttack every 0.5 to 1 second.
 * That poll first checks for a teleport, then picks a ready attack at random and starts its
 * animation. Animation events then deliver each attack (2011, 2021, 2031) and end it by starting
 * its cooldown (201, 202, 203). Death is settled once in FixedUpdate: an exit spawns a
 * replacement, while a real kill runs cleanup and reports the boss kill to GameManager2D.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Globalization;
using UnityEngine;
using Pathfinding;

/// <summary>
/// This class will be patrol creep AI
/// </summary>
public class CreepAI2DMeleeRangeTeleport : CreepAI2DMoving
{
    /// <summary>
    /// True from initialization until EndDropInSequence runs. While it is set, the path result
    /// moves the creep instead of being walked, and damage and melee challenges are refused, as is
    /// freezing.
    /// </summary>
    private bool dropIn = true;
    /// <summary>
    /// Attack picked by CheckRangeAttackTimeAvailability. Types 1, 2 and 3 hit a tower, 4 summons
    /// creeps and 5 spawns the teleport effect. The animator receives it as AttackTypeID, and the
    /// completion events branch on it.
    /// </summary>
    private int rangeAttackTypeID = 1;

    /// <summary>
    /// Bounds in seconds for the random delay between tower searches, applied by
    /// UpdateLookForTowerToAttackTime.
    /// </summary>
    private const float lookForTowerIntervalMin = 0.5f;
    private const float lookForTowerIntervalMax = 1.0f;

    private const float teleportMinTime = 3.0f;
    private const float teleportMaxTime = 6.0f;

    /// <summary>
    /// Trigger area whose CircleCollider2D radius is set to rangeAttackDistance. It supplies the
    /// towers in sight and answers whether a tower is still in range when a hit lands.
    /// </summary>
    public CreepAttackRange creepRangeAttackSight = null;

    private float lookForTowerToAttackTime = 0.0f; //the time we will check if a tower is near us
    const int MELEE_ATTACK_ANIM_ID = 3;
    /// <summary>
    /// Value written to AnimState to start a range attack or a summon; DoRangeAttack writes the
    /// same value as a literal 2.
    /// </summary>
    const int RANGE_ATTACK_ANIM_ID = 2;
    //-----------------------------------------------------------------
    private float currentMoveDirectionX = 0;
    //-----------------------------------------------------------------

    private List<String> unitsThatAreMeleeAttackingMe = null;

    /// <summary>
    /// Animator for the shadow sprite. It is mirrored and fed MoveDirectionY alongside the main
    /// animator so that both face the same way.
    /// </summary>
    public Animator shadowAnim;

    private Transform shadowAnimTransform = null;

    /// <summary>
    /// Unflipped X scale of the shadow. Flip and ForceFlip only change its sign.
    /// </summary>
    protected float shadowAnimOriginalXScale = 0.0f;

    /// <summary>
    /// Tower currently locked for range attacks. Each assignment goes with SetLockedTarget and each
    /// release with ResetLockedTarget, so the attacker weight held in GameManager2D stays balanced.
    /// </summary>
    private Tower2D lockedTargetRange = null;
    //-------------------------------------------------------------------
    private Tower2D tempRangeAttackTower = null;
    //-------------------------------------------------------------------

    private float nextRangeAttackAvailableTime1 = 0;
    /// <summary>
    /// Game times after which each of the five attacks may be chosen again. All five are passed to
    /// the next spawned instance on teleport, so cooldowns survive the move.
    /// </summary>
    private float nextRangeAttackAvailableTime2 = 0;
    private float nextRangeAttackAvailableTime3 = 0;
    private float nextRangeAttackAvailableTime4 = 0;
    private float nextRangeAttackAvailableTime5 = 0;

    //===========================================================================
    //Range Attack - 1 
    private float rangeDamageAmount1 = 0.0f;
    /// <summary>
    /// Reload seconds added to Time.time when the matching attack's end event arrives. All reload,
    /// damage and range values are filled by ProcessOtherParameters.
    /// </summary>
    private float rangeAttackReloadTime1 = 0.0f;
    //Range Attack - 2 
    private float rangeDamageAmount2 = 0.0f;
    private float rangeAttackReloadTime2 = 0.0f;
    //Range Attack - 3 
    private float rangeDamageAmount3 = 0.0f;
    /// <summary>
    /// Area handed to the ground thumper for attack 3.
    /// </summary>
    private float areaOfEffect3 = 0.0f;
    private float rangeAttackReloadTime3 = 0.0f;

    /// <summary>
    /// The summon attack has a reload time only.
    /// </summary>
    private float rangeAttackReloadTime4 = 0.0f;
    
    /// <summary>
    /// Range handed to the teleport effect spawned by attack 5.
    /// </summary>
    private float teleportRange5 = 0.0f;
    private float rangeAttackReloadTime5 = 0.0f;
    //===========================================================================

    public GameObject teleportPrefab = null;
    /// <summary>
    /// Muzzle anchors for attack 1. The F pair is used when the last vertical movement was
    /// downward, the B pair otherwise.
    /// </summary>
    public Transform Range_B_1_1 = null;
    public Transform Range_B_1_2 = null;
    public Transform Range_B_2_1 = null;
    public Transform Range_F_1_1 = null;
    public Transform Range_F_1_2 = null;
    public Transform Range_F_2_1 = null;
    public GameObject rangeAttack_1_MuzzleFlash;
    public GameObject rangeAttack_1_HitReaction;
    public GameObject pilarAttackManager = null;


    //unit move to path
    private Vector3 pathStartPoint;
    /// <summary>
    /// Exit point from initialization. The first path is requested from the current position to it.
    /// </summary>
    private Vector3 pathEndPoint;
    //-----------------------------------------------------------------
    private float timeTillNextTeleport = 0.0f;

    /// <summary>
    /// Set when animation event 900 arrives. The death branch in FixedUpdate then spawns a
    /// replacement instead of running the real death.
    /// </summary>
    private bool exitFromScene = false;

    private SpriteRenderer shadowSprite;

    //-----------------------------------------------------------------
    public GameObject groundThumperPrefab = null;
    public GameObject summonPointPrefab = null;

    /// <summary>
    /// Seconds accumulated toward the next regeneration tick.
    /// </summary>
    private float healthRegenTimer = 0.0f;

    /// <summary>
    /// Regeneration fraction of baseHealth, read from the first parameter group; RegenerateHealth
    /// shows how it is applied.
    /// </summary>
    private float healthRegenPercentage = 0.0f;

    //-----------------------------
    protected int attackCount = 0;
    //-----------------------------
    protected int frequentCount = 4;
    /// <summary>
    /// Counts encased infantry summoned, up to 4, and is carried across teleports. Below 1 marks
    /// the first appearance, below 2 limits the boss to summoning, and at 4 the summon type becomes
    /// random.
    /// </summary>
    private int healerSummonedCount = 0;
    /// <summary>
    /// Scratch list of ready attack IDs, cleared and refilled on each availability check.
    /// </summary>
    private List<int> attackHolder = new List<int>();

    /// <summary>
    /// Objects tagged tag_SafePositionsForBoss, found once in Awake. An empty array turns off
    /// safe-place landing.
    /// </summary>
    private GameObject[] safePositionsForBoss = null;


    protected override void Awake()
    {
        base.Awake();

        // Caches the shadow transform and its starting X scale so that Flip and ForceFlip can
        // mirror the shadow with the body.
        this.shadowAnimTransform = this.shadowAnim.gameObject.transform;
        this.shadowAnimOriginalXScale = this.shadowAnimTransform.localScale.x;

        this.shadowSprite = this.shadowAnim.gameObject.GetComponent<SpriteRenderer>();

        // Searched only once per Awake, so tagged objects added to the scene later are not seen.
        safePositionsForBoss = GameObject.FindGameObjectsWithTag("tag_SafePositionsForBoss");

    }

    public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId)
    {
        base.DoInitWithPosition(targetPosition, exitPoint, idForCreep, creepMakerId);

        // The flags are reset after base initialization, so an instance that is initialized again
        // starts a fresh drop-in.
        this.dropIn = true;

        this.invincible = false;

        this.exitFromScene = false;

        this.pathStartPoint = this.trans.position;
        this.pathEndPoint = exitPoint;

        // Parsing must run before anything reads the attack values, including the damage doubling
        // in DoInitWithPositionAndHealth.
        ProcessOtherParameters();

        InitPathFinding();

        this.SetCreepAttackRadius();

        // Shadow, health bar and base battle icon stay hidden until the drop-in ends.
        this.ToggleShadow(false);

        // The result arrives in OnPathComplete. While dropIn is set, it only supplies candidate
        // landing points.
        this.SeekerStartPath(this.trans.position, exitPoint);

    }

    public void DoInitWithPositionAndHealth(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, 
        string creepMakerId, float health, int baseBattleStatus, int healerSummonedCount, float rangeTime1, 
        float rangeTime2, float rangeTime3, float rangeTime4, float rangeTime5, bool korishiyaEffect)
    {
        // Used for a respawned boss. After the normal initialization it restores the carried
        // summon count, cooldown times and health.
        this.DoInitWithPosition(targetPosition, exitPoint, idForCreep, creepMakerId);
        this.healerSummonedCount = healerSummonedCount;

        this.nextRangeAttackAvailableTime1 = rangeTime1;
        this.nextRangeAttackAvailableTime2 = rangeTime2;
        this.nextRangeAttackAvailableTime3 = rangeTime3;
        this.nextRangeAttackAvailableTime4 = rangeTime4;
        this.nextRangeAttackAvailableTime5 = rangeTime5;

        // Status 0 keeps the carried health. Status 1 halves it and then calls
        // base.BaseBattleDoubleHealth directly, which skips this class's override, since that
        // override returns early while entering the scene. Status 2 keeps the health and doubles
        // range damage.
        if (baseBattleStatus == 0)
        {
            this.currentHealth = health;
        }
        else if (baseBattleStatus == 1)
        {
            this.currentHealth = health / 2.0f;
            base.BaseBattleDoubleHealth();
        }
        else if (baseBattleStatus == 2)
        {
            this.currentHealth = health;
            // Doubles the values ProcessOtherParameters has just parsed. Each initialization
            // parses them again from otherParameters, so the doubling does not stack across
            // teleports.
            this.BaseBattleDoubleDamage();
        }

        if (korishiyaEffect == true)
        {
            // Reapplies the Korishiya field effect that was active on the previous instance.
            TeamManager2D.current.ApplyCOKorishiyaFieldEffectToBoss(this);
        }

    }

    private void ProcessOtherParameters()
    {
        // otherParameters holds six '|'-separated groups of ','-separated numbers, parsed with the
        // invariant culture. The groups are: the regen fraction; damage,reload for attack 1;
        // damage,reload for attack 2; damage,area,reload for attack 3; reload for attack 4; and
        // teleport range,reload for attack 5. For example, "0.02|10,3|25,8|40,2.5,12|20|4,15"
        // gives attack 3 damage 40, area 2.5 and reload 12. A missing group or value throws
        // IndexOutOfRangeException, and a non-number throws FormatException.
        char[] charSpitter1 = new char[] { '|' };
        char[] charSpitter2 = new char[] { ',' };

            string[] splittedWhole = this.otherParameters.Split(charSpitter1);

            string[] splittedValues = splittedWhole[0].Split(charSpitter2);

            this.healthRegenPercentage = float.Parse(splittedValues[0], CultureInfo.InvariantCulture);
            //--------------------------------------------------------------------
            //Attack - 1
            splittedValues = splittedWhole[1].Split(charSpitter2);

            this.rangeDamageAmount1 = float.Parse(splittedValues[0], CultureInfo.InvariantCulture);
            this.rangeAttackReloadTime1 = float.Parse(splittedValues[1], CultureInfo.InvariantCulture);
            //--------------------------------------------------------------------
            //Attack - 2
            splittedValues = splittedWhole[2].Split(charSpitter2);

            this.rangeDamageAmount2 = float.Parse(splittedValues[0], CultureInfo.InvariantCulture);
            this.rangeAttackReloadTime2 = float.Parse(splittedValues[1], CultureInfo.InvariantCulture);
            //--------------------------------------------------------------------
            //Attack - 3
            splittedValues = splittedWhole[3].Split(charSpitter2);

            this.rangeDamageAmount3 = float.Parse(splittedValues[0], CultureInfo.InvariantCulture);
            this.areaOfEffect3 = float.Parse(splittedValues[1], CultureInfo.InvariantCulture);
            this.rangeAttackReloadTime3 = float.Parse(splittedValues[2], CultureInfo.InvariantCulture);
            //--------------------------------------------------------------------
            //Attack - 4
            splittedValues = splittedWhole[4].Split(charSpitter2);
            this.rangeAttackReloadTime4 = float.Parse(splittedValues[0], CultureInfo.InvariantCulture);
            //--------------------------------------------------------------------
            //Attack - 5
            splittedValues = splittedWhole[5].Split(charSpitter2);
            this.teleportRange5 = float.Parse(splittedValues[0], CultureInfo.InvariantCulture);
            this.rangeAttackReloadTime5 = float.Parse(splittedValues[1], CultureInfo.InvariantCulture);
    }

    protected override void OnPathComplete(Path p)
    {
        // A failed path is ignored and the creep stays where it is.
        if (!p.error)
        {
            base.OnPathComplete(p); //do parents work first

            // During the drop-in the path only supplies positions, and the creep is placed
            // directly rather than walked.
            if (this.dropIn == true)
            {

                if (this.healerSummonedCount < 1)
                {
                    //the boss is appearing the fist time
                    if (SelectAPositionInSafePlace() == false)
                    {
                        // Picks a waypoint from the middle of the path. With 10 waypoints, n1 = 2
                        // and n2 = 8, and the integer Random.Range excludes its upper bound, so
                        // the index is 2 to 7. The point is then offset by 0.15 times
                        // GameManager2D.GetPlusOrMinus on each axis.
                        int n1 = Mathf.FloorToInt(path.vectorPath.Count * 0.20f);
                        int n2 = Mathf.CeilToInt(path.vectorPath.Count * 0.80f);

                        int randomNum = UnityEngine.Random.Range(n1, n2);

                        this.trans.position = path.vectorPath[randomNum] +
                            new Vector3(0.15f * GameManager2D.GetPlusOrMinus(), 0.15f * GameManager2D.GetPlusOrMinus(), 0.0f);
                    }

                }
                else
                {
                    {
                        // randN1 is 0 to 99. Values 61 to 99 (39%) try a safe place, 31 to 60
                        // (30%) try a spot near a tower, and 0 to 30 (31%) use a path waypoint.
                        int randN1 = UnityEngine.Random.Range(0, 100);
                        bool positionSelected = false;
                        if (randN1 > 60)
                        {
                            positionSelected = this.SelectAPositionInSafePlace();
                            if (positionSelected == true)
                            {
                                // A successful pick returns before the waypoint fallback below.
                                return;
                            }
                        }
                        else if (randN1 > 30)
                        {
                            positionSelected = this.SelectAPositionNearTower();
                            if (positionSelected == true)
                            {
                                return;
                            }
                        }
                        else //random Poition
                        {
                            int n11 = Mathf.FloorToInt(path.vectorPath.Count * 0.20f);
                            int n12 = Mathf.CeilToInt(path.vectorPath.Count * 0.80f);

                            int randomNum4 = UnityEngine.Random.Range(n11, n12);

                            this.trans.position = path.vectorPath[randomNum4] +
                                new Vector3(0.15f * GameManager2D.GetPlusOrMinus(), 0.15f * GameManager2D.GetPlusOrMinus(), 0.0f);
                        }

                        // Any pick that did not succeed ends on a middle path waypoint, chosen as
                        // on the first appearance.
                        if (positionSelected == false)
                        {
                            int n1 = Mathf.FloorToInt(path.vectorPath.Count * 0.20f);
                            int n2 = Mathf.CeilToInt(path.vectorPath.Count * 0.80f);

                            int randomNum = UnityEngine.Random.Range(n1, n2);

                            this.trans.position = path.vectorPath[randomNum] +
                                new Vector3(0.15f * GameManager2D.GetPlusOrMinus(), 0.15f * GameManager2D.GetPlusOrMinus(), 0.0f);
                        }
                    }
                }
            }
            else
            {
                // After the drop-in, a new path restarts walking from its first waypoint.
                this.currentWaypoint = 0;

                this.nextMovePoint = path.vectorPath[this.currentWaypoint];
            }
        }

    }

    private bool SelectAPositionNearTower()
    {

        // Only values 71 to 99 pass, so this tries about 29% of the time. Reached from the 30%
        // branch, it lands the boss near a tower in at most about 9% of respawns.
        if (UnityEngine.Random.Range(0, 100) > 70)
        {
            Dictionary<string, Tower2D> towersInmap = GameManager2D.current.GetAllTowersInPlay();

            if (towersInmap.Values.Count > 0)
            {
                // ElementAt walks the dictionary values, so every tower in play is equally likely.
                Tower2D towerToTeleportNear = towersInmap.Values.ElementAt<Tower2D>(UnityEngine.Random.Range(0, towersInmap.Values.Count));

                if (towerToTeleportNear.IsAlive() == true && towerToTeleportNear.TowerNotMovingAndReady() == true)
                {
                    // The creep lands on a random graph node connected to the node nearest the
                    // tower, not on that node itself.
                    Node node = AstarPath.active.GetNearest(towerToTeleportNear.GetTransform().position).node;

                    List<Node> connections = new List<Node>();
                    if (node != null)
                    {
                        node.GetConnections(connections.Add);
                        if (connections.Count > 0)
                        {
                            this.trans.position = (Vector3)connections[UnityEngine.Random.Range(0, connections.Count)].position;

                            return true;
                        }
                    }
                }
            }

        }

        return false;
        
    }

    private bool SelectAPositionInSafePlace()
    {
        // Returns false when no safe positions were found, leaving the caller to fall back.
        if (this.safePositionsForBoss.Length > 0)
        {
            GameObject selectedGO = this.safePositionsForBoss[UnityEngine.Random.Range(0, this.safePositionsForBoss.Length)];

            Node node = AstarPath.active.GetNearest(selectedGO.transform.position).node;

            List<Node> connections = new List<Node>();
            if (node != null)
            {
                node.GetConnections(connections.Add);
                if (connections.Count > 0)
                {
                    this.trans.position = (Vector3)connections[UnityEngine.Random.Range(0, connections.Count)].position;

                    // Landing at a safe place zeroes the summon cooldown, so summoning is ready at
                    // once.
                    this.nextRangeAttackAvailableTime4 = 0.0f;
                    return true;
                }
            }
        }

        return false;
    }

    private void PlayEnterSequenceAnimation()
    {
        this.currentAction = Creep2DCurrentAction.EnteringScene;

        // The entrance faces a random side.
        this.ForceFlip();

        this.anim.Play("FormationEnter");
        this.anim.speed = this.otherAnimationSpeed;
    }

    private void EndDropInSequence()
    {
        this.dropIn = false;

        // The next teleport comes 3 to 6 seconds after the drop-in ends.
        this.timeTillNextTeleport = Time.time + UnityEngine.Random.Range(3.0f, 6.0f);

        // Shows the shadow, health bar and base battle icon again.
        this.ToggleShadow(true);

        this.currentAction = Creep2DCurrentAction.Idle;

        this.anim.SetInteger("AnimState", 55);//idle
        this.anim.speed = this.moingAnimationSpeed;
        this.UpdateHealthBar();

        // Only now is the creep reported to GameManager2D as having entered the scene.
        GameManager2D.current.DropInCreepEnterScene(this, this.creepMovement);
    }

    private bool CheckToTeleportAgain()
    {
        // While frozen, the teleport waits for a later poll after thawing.
        if (this.timeTillNextTeleport <= Time.time && this.isFrozen == false)
        {
            this.ToggleShadow(false);

            this.currentAction = Creep2DCurrentAction.EnteringScene;

            // Melee challengers and the locked range target are released before leaving, so no
            // tower stays engaged with a creep that is going away.
            this.CleanUpMeleeChallengeReceivedWhenDying();

            this.ResetLockedTarget(this.lockedTargetRange);
            this.lockedTargetRange = null;

                // While the creep stays in EnteringScene, freezing and base battle health doubling
                // are refused.
                this.anim.SetInteger("AnimState", 4);//Enter
                this.anim.speed = this.moingAnimationSpeed;

            return true;
        }

        return false;
    }

    private void PutNewTeleporterInGame()
    {
        // Hands the carried state to a random creep maker. The arguments follow
        // DoInitWithPositionAndHealth's order: health, base battle status, summon count, the five
        // cooldown times and the Korishiya flag.
        CreepMaker creepMarker = GameManager2D.current.GetRandomMaker();

        creepMarker.SpawnBossAtNewPosition((int)CreepMaker.CreepPrefabs.BigBossGope , this.currentHealth, 
            this.baseBattleStatus, this.healerSummonedCount, this.nextRangeAttackAvailableTime1, 
            this.nextRangeAttackAvailableTime2, this.nextRangeAttackAvailableTime3, 
            this.nextRangeAttackAvailableTime4, this.nextRangeAttackAvailableTime5, this.korishiyaEffectActive);
        AudioManager.current.AU_Phasewalker_teleport();
    }

    private void ToggleShadow(bool status)
    {
        // The health bar sprite and base battle icon are hidden and shown together with the
        // shadow.
        this.healthBar.GetHealthBarSprite().enabled = status;

        this.shadowSprite.enabled = status;

        if (this.baseBattleIcon != null)
        {
            this.baseBattleIcon.gameObject.SetActive(status);
        }
    }

    #region ----- Invincible Action -------

    protected override void InitInvincibility()
    {
        // Invincibility is always off for this boss, and the other invincibility hooks below do
        // nothing.
        this.invincible = false;
    }

    protected override void HandleInvincibility()
    {
    }

    //Toggle beheavior of sprites
    protected override void ToggleSpriteInvincibility()
    {
    }

    public override void StopInvincibility()
    {
    }

    #endregion

    public override bool FreezCreep()
    {
        // Freezing is refused during the drop-in and while entering or leaving, so the teleport
        // sequence cannot be cut short.
        if (this.dropIn == true || this.currentAction == Creep2DCurrentAction.EnteringScene)
        {
            return false;
        }

        return base.FreezCreep();
    }

    #region ----- Unity calls ---------

    /// <summary>
    /// Start is called on the frame when a script is enabled just before
    /// any of the Update methods is called the first time.
    /// </summary>
    protected override void Start()
    {
        // Puts the creep into EnteringScene with FormationEnter playing; it stays there until
        // EndDropInSequence.
        this.PlayEnterSequenceAnimation();

        this.gameObject.name = "Creep_13_" + this.creepID;

        // MeleeChallengeReceived adds to meleeChallangesReceived, so it relies on this list being
        // created here.
        this.meleeChallangesReceived = new List<String>();
        this.unitsThatAreMeleeAttackingMe = new List<String>();

        base.Start();

        this.invincible = false;

        this.isAlive = true;

        this.creepRangeAttackSight.ClearAll();

        this.UpdateHealthBar();

        this.attackCount = 0;
        // Voice line interval for attacks, used by the modulo checks in the attack output methods.
        this.frequentCount = AudioManager.current.frequent_Phasewalker;
    }


    protected override void Flip(Vector3 direction)
    {
        // A direction.x of exactly zero counts as facing right. currentMoveDirectionX takes the
        // signed original scale, and CreateWeaponOutputForRangeAttack1 compares it with zero to
        // pick the muzzle rotation.
        if (direction.x < 0.0f)
        {
            this.currentMoveDirectionX = -1.0f * this.animOriginalXScale;
            this.animTransform.localScale = new Vector3(-1.0f * this.animOriginalXScale, this.animTransform.localScale.y, this.animTransform.localScale.z);
            this.shadowAnimTransform.localScale = new Vector3(-1.0f * this.shadowAnimOriginalXScale, this.shadowAnimTransform.localScale.y, this.shadowAnimTransform.localScale.z);
        }
        else if (direction.x >= 0.0f)
        {
            this.currentMoveDirectionX = this.animOriginalXScale;

            this.animTransform.localScale = new Vector3(this.animOriginalXScale, this.animTransform.localScale.y, this.animTransform.localScale.z);
            this.shadowAnimTransform.localScale = new Vector3(this.shadowAnimOriginalXScale, this.shadowAnimTransform.localScale.y, this.shadowAnimTransform.localScale.z);
        }
    }

    protected void ForceFlip()
    {
        // The same mirroring as Flip, with an even random choice of side.
        if (UnityEngine.Random.Range(0, 100) < 50)
        {
            this.currentMoveDirectionX = -1.0f * this.animOriginalXScale;
            this.animTransform.localScale = new Vector3(-1.0f * this.animOriginalXScale, this.animTransform.localScale.y, this.animTransform.localScale.z);
            this.shadowAnimTransform.localScale = new Vector3(-1.0f * this.shadowAnimOriginalXScale, this.shadowAnimTransform.localScale.y, this.shadowAnimTransform.localScale.z);
        }
        else
        {
            this.currentMoveDirectionX = this.animOriginalXScale;

            this.animTransform.localScale = new Vector3(this.animOriginalXScale, this.animTransform.localScale.y, this.animTransform.localScale.z);
            this.shadowAnimTransform.localScale = new Vector3(this.shadowAnimOriginalXScale, this.shadowAnimTransform.localScale.y, this.shadowAnimTransform.localScale.z);
        }
    }

    protected override void SelectWalkAnimation(Vector3 direction)
    {
        // A zero Y keeps the previous vertical direction, so a purely horizontal move does not
        // switch attack 1 between its front and back muzzle points.
        if (direction.y != 0)
        {
            //this.currentMoveDirectionY is the direction comming from A* to move between paths, that's why I have to put this checking here
            this.currentMoveDirectionY = direction.y; 
        }
        this.anim.SetFloat("MoveDirectionY", direction.y);
        this.shadowAnim.SetFloat("MoveDirectionY", direction.y);

    }

    /// <summary>
    /// FixedUpdate is called every fixed framerate frame, if MonoBehaviour is enabled.
    /// </summary>
    protected override void FixedUpdate()
    {
        // Regeneration runs on every fixed step while alive. The tower search runs only in the
        // Moving action.
        if (this.isAlive)
        {
            this.HandleInvincibility();

            this.RegenerateHealth(Time.fixedDeltaTime);

            if (this.currentAction == Creep2DCurrentAction.Moving)
            {
                this.LookForTowerToAttack();
            }
        }
        else if (this.currentAction == Creep2DCurrentAction.Dead)
        {
            // Moving to DeadStateProcessed makes this branch run only once per death.
            this.currentAction = Creep2DCurrentAction.DeadStateProcessed;

            // An exit by teleport spawns the replacement and removes this creep without the death
            // sequence. The sprite colour is reset to opaque white first.
            if (this.exitFromScene == true)
            {
                this.PutNewTeleporterInGame();
                this.creepSprite.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                this.RemoveCreepFromScene();
            }
            else
            {
                //clean up our melle units that are attacking
                this.CleanUpMeleeChallengeReceivedWhenDying();

                // A real death releases the locked tower weight and reports the boss kill to
                // GameManager2D, then the death sequence starts.
                this.CleanupBeforeDeath();

                GameManager2D.current.BigBossKilled_WonTheGame();

                this.StartDeathSequence();
            }
        }
        else if (this.currentAction != Creep2DCurrentAction.Dead && this.currentAction != Creep2DCurrentAction.DeadStateProcessed)
        {
            // A creep marked not alive in any other action is moved to Dead, so the next fixed
            // step processes it.
            this.currentAction = Creep2DCurrentAction.Dead;
        }

    }

    private void SetCreepAttackRadius()
    {
        CircleCollider2D circleCollider = this.creepRangeAttackSight.gameObject.GetComponent<CircleCollider2D>();

        // The sight trigger matches the distance used by the ground-unit range checks.
        circleCollider.radius = this.rangeAttackDistance;
    }

    #endregion

    #region ------- Attack Towers Action --------

    /// <summary>
    /// Sets the tower in this.lockedTower which creep is currently attacking.
    /// </summary>
    /// <param name="newTower">new Tower which will be the locked one</param>
    protected override void SetLockedTarget(Tower2D newTower)
    {
        // Only reports this creep's weight on the tower to GameManager2D; callers store the tower
        // in lockedTargetRange themselves.
        if (newTower != null)
        {
            GameManager2D.current.CreepLockedOnToTower(newTower.towerID, this.weight);
        }
    }

    protected void ResetLockedTarget(Tower2D lockedTw)
    {
        // Undoes SetLockedTarget's weight. A null tower does nothing, so callers may pass an empty
        // lock.
        if (lockedTw != null)
        {
            GameManager2D.current.CreepLockedOffTower(lockedTw.towerID, this.weight);
        }
    }

    public override void CleanupBeforeDeath()
    {
        if (this.lockedTargetRange != null)
        {
            //we need to cleanup our stuff in GM2d before we are removed
            this.ResetLockedTarget(this.lockedTargetRange);
        }

        base.CleanupBeforeDeath();
    }

    #endregion

    //-------------------------------------------------------------------
    #region ------- C O M M O N  A C T I O N -------
    //-------------------------------------------------------------------

    public override void AnimationCompleted(int animID)
    {
        // Events are ignored once the creep is dead or leaving. 900 marks a teleport exit and 800
        // ends the drop-in. 2011, 2021 and 2031 deliver the outputs of attacks 1, 2 and 3. 201,
        // 202 and 203 end those attacks and start their cooldowns.
        if(this.isAlive == true)
        {
            if(animID == 900)
            {
                this.exitFromScene = true;

                this.isAlive = false;
                this.currentAction = Creep2DCurrentAction.Dead;
            }

            if (animID == 800)
            {
                this.EndDropInSequence();
            }
            else if (animID == 2011)
            {
                this.CreateWeaponOutputForRangeAttack1(this.tempRangeAttackTower);
            }
            else if (animID == 2021)
            {
                // Attacks 2, 4 and 5 share event 2021, so the chosen type decides the output. Any
                // type other than 5 or 2 is the summon.
                if (this.rangeAttackTypeID == 5)
                {
                    this.CreateTeleportAttack();
                }
                else if (this.rangeAttackTypeID == 2)
                {
                    this.CreateWeaponOutputForRangeAttack2(this.tempRangeAttackTower);
                }
                else
                {
                    this.SummonACreep();

                }
            }
            else if (animID == 2031)
            {
                this.CreateWeaponOutputForRangeAttack3(this.tempRangeAttackTower);
            }
            else if (animID == 201 || animID == 202 || animID == 203)
            {
                if (animID == 201)
                {
                    this.nextRangeAttackAvailableTime1 = Time.time + this.rangeAttackReloadTime1;
                }
                else if (animID == 202)
                {
                    // Event 202 likewise ends attacks 2, 4 and 5, and the summon cooldown is the
                    // fallback.
                    if (this.rangeAttackTypeID == 5)
                    {
                        this.nextRangeAttackAvailableTime5 = Time.time + this.rangeAttackReloadTime5;
                    }
                    else if (this.rangeAttackTypeID == 2)
                    {
                        this.nextRangeAttackAvailableTime2 = Time.time + this.rangeAttackReloadTime2;
                    }
                    else
                    {
                        this.nextRangeAttackAvailableTime4 = Time.time + this.rangeAttackReloadTime4;
                    }
                }
                else if (animID == 203)
                {
                    this.nextRangeAttackAvailableTime3 = Time.time + this.rangeAttackReloadTime3;
                }

                // After any attack, the next search waits 0.5 to 1 second.
                this.UpdateLookForTowerToAttackTime();
                // The && short-circuit runs TowerNotMovingAndReady only after DoTowerAliveCheck
                // passes. A target that is still valid keeps the lock and the creep turns to face
                // it. Otherwise the lock and its weight are released.
                if (this.DoTowerAliveCheck(this.lockedTargetRange) == true && this.lockedTargetRange.TowerNotMovingAndReady() == true)
                {
                    this.LookAtLockedTarget(this.lockedTargetRange);
                    this.currentAction = Creep2DCurrentAction.Idle;

                    this.anim.SetInteger("AnimState", (int)this.currentAction);
                    this.anim.speed = this.otherAnimationSpeed;
                }
                else
                {
                    this.ResetLockedTarget(this.lockedTargetRange);
                    this.lockedTargetRange = null;

                    this.currentAction = Creep2DCurrentAction.Idle;

                    this.anim.SetInteger("AnimState", (int)this.currentAction);
                    this.anim.speed = this.otherAnimationSpeed;
                }

            }
        }
    }

    private void LookAtLockedTarget(Tower2D tw)
    {
        // Faces the tower with the same flip and vertical-direction logic as movement, which also
        // sets the direction used to place attack 1 muzzles.
        Vector3 direction = (tw.GetTransform().position - trans.position).normalized;

        Flip(direction);

        SelectWalkAnimation(direction);
    }

    /// <summary>
    /// This function resumes moving animation, and calculate all variable values so that 
    /// we are in a consistent state and calling LookForTowerToAttack make sanse.
    /// </summary>
    private void GoBackToWalkFromReload()
    {
        // Delays the next search. With a melee challenge accepted the creep stays put. With no
        // lock, it requests a path from where it stands to movingFinalDestination.
        this.UpdateLookForTowerToAttackTime();

        if (this.meleeChallangeAccepted == true)
        {
            //if we have melee attack accepted, we don't want to walk away from the tower
        }
        else if (this.lockedTargetRange == null)
        {
            this.currentAction = Creep2DCurrentAction.Idle;

            this.anim.SetInteger("AnimState", 0);//0 is the value for WALK
            this.anim.speed = this.otherAnimationSpeed;
            this.SeekerStartPath(this.trans.position, this.movingFinalDestination);
        }
    }

    public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
    {
        // Damage is ignored during the drop-in. The death itself is finished in FixedUpdate.
        if (this.invincible == false && this.isAlive == true && this.dropIn == false)
        {
            AudioManager.current.AU_CreepTakeDamage();
            this.CalculateDamage(damageAmount, weapon);

            if (this.currentHealth <= 0.0f)
            {
                // deathCauser records which attacker's damage brought health to zero or below.
                this.deathCauser = damageCauser; //save who killed this creep
                AudioManager.current.AU_PhasewalkerDestroyed();
                this.isAlive = false;
                this.currentAction = Creep2DCurrentAction.Dead;
            }
        }
    }

    /// <summary>
    /// Updates the search for tower time.
    /// </summary>
    private void UpdateLookForTowerToAttackTime()
    {
        // The float Random.Range includes both ends, giving a delay of 0.5 to 1.0 seconds.
        this.lookForTowerToAttackTime = Time.time + UnityEngine.Random.Range(lookForTowerIntervalMin, lookForTowerIntervalMax);
    }

    private bool CheckRangeAttackTimeAvailability()
    {
        this.attackHolder.Clear();

        // Until two encased infantry have been summoned, summoning is the only option, and neither
        // its cooldown nor the level creep limit is checked.
        if (this.healerSummonedCount < 2)
        {
            this.attackHolder.Add(4);
        }
        else
        {
            // Later, each attack whose cooldown time has passed is a candidate, and summoning also
            // needs room in the level.
            if (this.nextRangeAttackAvailableTime5 < Time.time)
            {
                this.attackHolder.Add(5);
            }

            if (this.nextRangeAttackAvailableTime4 < Time.time && GameManager2D.current.CanCreepAddedToLevel() == true)
            {
                this.attackHolder.Add(4);
            }

            if (this.nextRangeAttackAvailableTime3 < Time.time)
            {
                this.attackHolder.Add(3);
            }

            if (this.nextRangeAttackAvailableTime2 < Time.time)
            {
                this.attackHolder.Add(2);
            }

            if (this.nextRangeAttackAvailableTime1 < Time.time)
            {
                this.attackHolder.Add(1);
            }
        }

        if (this.attackHolder.Count > 0)
        {
            // The choice is uniform among ready attacks. At Time.time 20, with cooldown times 5 =
            // 25, 4 = 0, 3 = 10, 2 = 30 and 1 = 15 and room to add creeps, the list is [4, 3, 1],
            // each with a one-in-three chance.
            this.rangeAttackTypeID = this.attackHolder[UnityEngine.Random.Range(0, attackHolder.Count)];
            return true;
        }

        // False when no attack is ready, so the poll does nothing.
        return false;
    }

    private void LookForTowerToAttack()
    {
        // The body runs only once the scheduled search time has passed. The next search is
        // scheduled first, so the early returns below still wait.
        if (this.lookForTowerToAttackTime < Time.time)
        {
            this.UpdateLookForTowerToAttackTime();
            if (this.isFrozen == true)
            {
                return;
            }

            // Teleporting takes priority over attacking.
            if (this.CheckToTeleportAgain() == true)
            {
                return;
            }

            AnimatorStateInfo stateInfo = this.anim.GetCurrentAnimatorStateInfo(0);

            //we ignore other mid-state Idle and only attack when idle or walkling.
            if (stateInfo.IsTag("tag_Idle") || stateInfo.IsTag("tag_Walk"))
            {
                // Attacks start only from animator states tagged idle or walk.
                if (this.CheckRangeAttackTimeAvailability() == true)
                {
                    // Summoning needs no target.
                    if (this.rangeAttackTypeID == 4)
                    {
                        this.StartSummonACreep();
                    }
                    else if (this.rangeAttackTypeID == 5)
                    {
                        // Attack 5 needs a ground unit in sight whose Tower2DGroundUnit reports
                        // CanBeTeleported.
                        Tower2D tw = this.creepRangeAttackSight.GetTowerInRangeByMovement(GameManager2D.UnitMovementType.Ground);

                        if (tw != null)
                        {
                            Tower2DGroundUnit gu = tw.GetComponent<Tower2DGroundUnit>();
                            if (gu.CanBeTeleported() == true)
                            {
                                this.ProcessTowerForRangeAttack(tw);
                            }
                        }
                    }
                    else
                    {

                        //if the boss is already locked on tower then the boss don't change its target not even if a cherry is passing through the boss 
                        //sight range
                        if (this.lockedTargetRange == null)
                        {
                            //Tower that creep can attack which was first detected.
                            //WARNING: (this can be called only if nothing attacked creep last time this function was called.)
                            Tower2D tw = this.creepRangeAttackSight.GetTowerInRange();

                            // Nothing happens when no tower is in sight; the next poll tries
                            // again.
                            if (tw != null)
                            {
                                this.ProcessTowerForRangeAttack(tw);
                            }
                            else
                            {

                            }
                        }
                        else
                        {
                            // An existing lock is re-checked instead of choosing another tower.
                            this.ProcessLockedTowerForRangeAttack();
                        }
                    }
                }
                else
                {

                }
            }
            else
            {

            }//idle or walk check finished

        }
        else
        {

        }

    }

    private void ProcessLockedTowerForRangeAttack()
    {
        if (this.lockedTargetRange != null)
        {
            if (this.lockedTargetRange.IsAlive() == true)
            {
                // Fixed towers do not move, so only the attack-and-leave behavior can end their
                // lock here.
                if (this.lockedTargetRange.towerType == Tower2D.TowerType.Fixed)
                {
                    if (this.creepAttackingBehavior == CreepAI2DBase.CreepAttackingBehavior.AttackAndLeave)
                    {
                        //We are still in sight and can attack the tower again
                        int returnValue = UnityEngine.Random.Range(0, 100);

                        // With attackStopAndMoveonProbability at 70, values 0 to 69 keep attacking
                        // (70%) and 70 to 99 release the lock and walk on.
                        if (returnValue < this.attackStopAndMoveonProbability)
                        {
                            this.RangeAttackTower(this.lockedTargetRange);
                        }
                        else
                        {
                            this.ResetLockedTarget(this.lockedTargetRange);
                            this.lockedTargetRange = null;

                            this.GoBackToWalkFromReload();
                        }
                    }
                    else
                    {
                        this.RangeAttackTower(this.lockedTargetRange);
                    }
                }
                else //check only distance if the tower is a ground one
                {
                    //but we have to check if the tower is still in range. 
                    if (Vector3.Distance(this.trans.position, this.lockedTargetRange.GetTransform().position) <= this.rangeAttackDistance)
                    {
                        // Ground units can move, so the lock holds only while they are within
                        // rangeAttackDistance.
                        this.RangeAttackTower(this.lockedTargetRange);
                    }
                    else
                    {
                        this.ResetLockedTarget(this.lockedTargetRange);
                        this.lockedTargetRange = null;

                        this.GoBackToWalkFromReload();
                    }

                }
            }
            else
            {
                // A dead tower is released and the creep resumes walking.
                this.ResetLockedTarget(this.lockedTargetRange);
                this.lockedTargetRange = null;

                this.GoBackToWalkFromReload();
            }
        }
        else
        {
            this.ResetLockedTarget(this.lockedTargetRange);
            this.lockedTargetRange = null;

            this.GoBackToWalkFromReload();
        }
    }

    private void ProcessTowerForRangeAttack(Tower2D tw)
    {
        if (tw.IsAlive() == true)
        {
            // GameManager2D may refuse when too much attacker weight is already on this tower.
            if (GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw) == true)
            {
                if (tw.towerType == Tower2D.TowerType.Fixed)
                {
                    // Fixed towers are locked without a distance check, because being in sight
                    // counts as being in range.
                    this.SetLockedTarget(tw);
                    this.lockedTargetRange = tw;

                    this.RangeAttackTower(tw);
                }
                else if (tw.towerType == Tower2D.TowerType.GroundUnit)
                {
                    if (Vector3.Distance(this.trans.position, tw.GetTransform().position) <= this.rangeAttackDistance)
                    {
                        // Any earlier lock is released before the ground unit is taken, keeping
                        // the weights paired.
                        this.ResetLockedTarget(this.lockedTargetRange);
                        this.SetLockedTarget(tw);
                        this.lockedTargetRange = tw;

                        this.RangeAttackTower(tw);
                    }
                    else
                    {
                        /*else creep can't attair tower right now*/
                    }
                }
            }
            else
            {
                //No Attack, weight of attackers is too much already

            }
        }
        else
        {
            //no attack don't check this tower again
        }
    }

    /// <summary>
    /// First check if we can range attack the locked target, then do rangeattack action
    /// </summary>
    /// <param name="tw"></param>
    private void RangeAttackTower(Tower2D tw)
    {
        //before we do the attack, (since this state is delayed) we need a alive check
        if (this.DoTowerAliveCheck(tw) == true && this.CheckDistanceToLockedTowerWithInAttackRange(tw) == true)
        {
            // The check is repeated because this can run some time after the tower was chosen. A
            // fixed tower always passes the distance check.
            this.DoRangeAttack(tw);
        }
        else
        {
            // On failure the current lock is released, not the tower that was passed in.
            this.ResetLockedTarget(this.lockedTargetRange);
            this.lockedTargetRange = null;
        }
    }

    private void StartSummonACreep()
    {
        // Only starts the animation; the summon happens on event 2021 and its cooldown on event
        // 202.
        this.currentAction = Creep2DCurrentAction.Attacking;

        this.anim.SetInteger("AnimState", RANGE_ATTACK_ANIM_ID);
        this.anim.SetInteger("AttackTypeID", this.rangeAttackTypeID);
        this.anim.speed = this.otherAnimationSpeed;
    }

    private void SummonACreep()
    {
        // Summoned creeps appear on the graph nodes connected to the node nearest the boss, one
        // per connection.
        Node node = AstarPath.active.GetNearest(this.transform.position).node;

        List<Node> connections = new List<Node>();
        if (node != null)
        {
            node.GetConnections(connections.Add);
            if (connections.Count > 0)
            {
                // The integer Random.Range excludes 3, so this is always 2. Fewer appear with
                // fewer connections or when the level has no room.
                int numberOfCreepToSummon = UnityEngine.Random.Range(2,3);

                for (int i = 0; i < numberOfCreepToSummon; i++)
                {
                    if (i < connections.Count && GameManager2D.current.CanCreepAddedToLevel() == true)
                    {
                        int typeOfCreepToSummon = Creep2DTypeAI.ID_Infantry_encased;
                        // The first four summons are encased infantry and raise
                        // healerSummonedCount. After that, randomN1 57 to 99 (43%) gives a bat, 29
                        // to 56 (28%) infantry plus, and 0 to 28 (29%) encased infantry.
                        if (this.healerSummonedCount < 4)
                        {
                            this.healerSummonedCount++;
                        }
                        else
                        {
                            int randomN1 = UnityEngine.Random.Range(0, 100);
                            if (randomN1 > 56)
                            {
                                typeOfCreepToSummon = Creep2DTypeAI.ID_Bat;
                            }
                            else if (randomN1 > 28)
                            {
                                typeOfCreepToSummon = Creep2DTypeAI.ID_Infantry_plus;
                            }
                        }

                        //Bat and Infantry Encased or Infantry Plus, any one of them is accepted.
                        SummonerPoint spawnPoint = ObjectPoolManager.CreatePooled((GameObject)this.summonPointPrefab, (Vector3)connections[i].position, Quaternion.identity).GetComponent<SummonerPoint>();
                        // markerID must be an integer string, or int.Parse throws.
                        spawnPoint.Init(int.Parse(this.markerID), this.movingFinalDestination, typeOfCreepToSummon);
                    }
                }

                // The summon sound plays whenever the node has connections, even if no creep was
                // added.
                AudioManager.current.AU_Phasewalker_summon();
            }
        }
    }

    private void DoRangeAttack(Tower2D tw)
    {
        // Turns toward the tower before the attack animation, which fixes the muzzle side for
        // attack 1.
        this.LookAtLockedTarget(tw);

        this.currentAction = Creep2DCurrentAction.Attacking;
        this.anim.SetInteger("AnimState", 2);
        this.anim.SetInteger("AttackTypeID", this.rangeAttackTypeID);
        this.anim.speed = this.otherAnimationSpeed;

        // Stored for the output methods that AnimationCompleted calls when the attack's event
        // arrives.
        this.tempRangeAttackTower = tw;
    }

    private void CreateTeleportAttack()
    {
        // The teleport effect is centred on the boss and receives teleportRange5; its behaviour
        // lives in Subboss03Teleport.
        Subboss03Teleport sp = ObjectPoolManager.CreatePooled((GameObject)this.teleportPrefab, this.trans.position, Quaternion.identity).GetComponent<Subboss03Teleport>();
        sp.Init(this.teleportRange5);
    }

    private void CreateWeaponOutputForRangeAttack1(Tower2D tw)
    {
        Vector3 outputPoint1 = Vector3.zero;
        Vector3 outputPoint2 = Vector3.zero;
        Quaternion rotation = Quaternion.identity;
        // A negative last vertical direction means facing down, so the front anchors are used. X
        // facing then picks 333 or 210 degrees for the front, and 27 or 150 degrees for the back.
        if (this.currentMoveDirectionY < 0)
        {
            outputPoint1 = this.Range_F_1_1.position;
            outputPoint2 = this.Range_F_1_2.position;

            if (this.currentMoveDirectionX > 0.0f)
            {
                rotation = Quaternion.Euler(0, 0, 333);
            }
            else
            {
                rotation = Quaternion.Euler(0, 0, 210);
            }
        }
        else
        {
            outputPoint1 = this.Range_B_1_1.position;
            outputPoint2 = this.Range_B_1_2.position;

            if (this.currentMoveDirectionX > 0.0f)
            {
                rotation = Quaternion.Euler(0, 0, 27);
            }
            else
            {
                rotation = Quaternion.Euler(0, 0, 150);
            }
        }

        // Both muzzle flashes play even if the target is gone.
        ObjectPoolManager.CreatePooled((GameObject)this.rangeAttack_1_MuzzleFlash, outputPoint1, rotation);
        ObjectPoolManager.CreatePooled((GameObject)this.rangeAttack_1_MuzzleFlash, outputPoint2, rotation);

        // Damage lands only if the tower is still alive and still inside the sight collider.
        if (this.DoTowerAliveCheck(tw) == true && this.creepRangeAttackSight.TowerInRange(tw.towerID) == true)
        {
            ObjectPoolManager.CreatePooled((GameObject)this.rangeAttack_1_HitReaction, tw.GetPointInsideTower(), rotation);
            ObjectPoolManager.CreatePooled((GameObject)this.rangeAttack_1_HitReaction, tw.GetPointInsideTower(), rotation);
            tw.TakeDamage(this.creepID, this.rangeDamageAmount1, GameManager2D.UsedWeapon.ShortRange);
        }

        AudioManager.current.AU_Phasewalker_canon();
        // attackCount is shared by attacks 1 to 3. With frequentCount 4, the voice line plays on
        // counts 0, 4, 8 and so on. frequentCount must not be zero, since integer modulo by zero
        // throws.
        if (this.attackCount % this.frequentCount == 0)
        {
            AudioManager.current.AU_Phasewalker();
        }

        // Attack 1 counts even when it misses.
        this.attackCount++;
    }

    private void CreateWeaponOutputForRangeAttack2(Tower2D tw)
    {
        if (this.DoTowerAliveCheck(tw) == true && this.creepRangeAttackSight.TowerInRange(tw.towerID) == true)
        {
            // The pillar is created at the tower position and aimed at the centre of
            // tempRangeAttackTower, which is the same tower as tw when called from
            // AnimationCompleted.
            Creep03PilarAttack pm = ObjectPoolManager.CreatePooled((GameObject)this.pilarAttackManager, tw.GetTransform().position, Quaternion.identity).GetComponent<Creep03PilarAttack>();
            pm.Init(this.tempRangeAttackTower.GetCenter(), this.rangeDamageAmount2, this.creepID, true);

            AudioManager.current.AU_Phasewalker_lava();

            if (this.attackCount % this.frequentCount == 0)
            {
                AudioManager.current.AU_Phasewalker();
            }

            // Attacks 2 and 3 count only when they fire.
            this.attackCount++;
        }
    }

    private void CreateWeaponOutputForRangeAttack3(Tower2D tw)
    {
        if (this.DoTowerAliveCheck(tw) == true && this.creepRangeAttackSight.TowerInRange(tw.towerID) == true)
        {
            // The thumper is centred on the boss, not the tower; its area and damage come from the
            // attack 3 parameters.
            Creep13GroundThumper gt = ObjectPoolManager.CreatePooled((GameObject)this.groundThumperPrefab, this.trans.position, Quaternion.identity).GetComponent<Creep13GroundThumper>();
            gt.Init(this.areaOfEffect3, this.rangeDamageAmount3, this.creepID);

            AudioManager.current.AU_Phasewalker_tail();

            if (this.attackCount % this.frequentCount == 0)
            {
                AudioManager.current.AU_Phasewalker();
            }

            GameManager2D.current.ShakeCamera_SmallShake();

            this.attackCount++;
        }
    }

    /// <summary>
    /// Makes the range attack output when the animation is complete.
    /// </summary>
    private void CreateRangeWeaponOutput(Tower2D tw)
    {
    }

    #endregion

    #region --- calculaions ---
    /// <summary>
    /// Determines whether this instance can be attack  the locked target.
    /// </summary>
    /// <returns><c>true</c> if this instance can be attack  the locked target; otherwise, <c>false</c>.</returns>
    protected bool CheckDistanceToLockedTowerWithInAttackRange(Tower2D tw)
    {
        // Only ground units can move out of range, so fixed towers always count as within range.
        if (tw.towerType == Tower2D.TowerType.GroundUnit)
        {
            if (Vector3.Distance(this.trans.position, tw.GetTransform().position) <= this.rangeAttackDistance)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        return true;
    }

    public override bool MeleeChallengeReceived(String towerID, RigBase2D rig)
    {
        // Challenges are refused while intercepting or during the drop-in.
        if (this.currentAction == Creep2DCurrentAction.Intercepting || this.dropIn == true)
        {
            return false;
        }
        else
        {
            //save the name of the unit that is attacking him
            this.meleeChallangesReceived.Add(towerID);

            // A repeated ID is added again, and MeleeChallengerWithdrawChallenge removes one entry
            // per call.
            this.meleeChallangeAccepted = true;

            return true;
        }
    }

    /// <summary>
    /// This function is called when creep is dying, we Cleanupb
    /// </summary>
    protected override void CleanUpMeleeChallengeReceivedWhenDying()
    {
        // Tells each living challenger that this creep is gone. It runs on death and before
        // teleporting.
        if (this.meleeChallangesReceived.Count > 0)
        {
            this.meleeChallangeAccepted = false;

            Tower2D tw = null;

            for (int index = 0; index < this.meleeChallangesReceived.Count; index++)
            {
                tw = GameManager2D.current.GetTowerByID(this.meleeChallangesReceived[index]);

                if (tw != null && tw.IsAlive() == true)
                {
                    // Expects every challenger to carry a Tower2DGroundUnit component.
                    tw.GetComponent<Tower2DGroundUnit>().CreepIChallengedForMeleeIsDead();
                }
            }
        }

    }

    public override void MeleeChallengerWithdrawChallenge(String towerID)
    {
        if (this.meleeChallangesReceived.Contains(towerID) == true)
        {
            this.meleeChallangesReceived.Remove(towerID);

            // The accepted flag clears only when the last challenger withdraws.
            if (this.meleeChallangesReceived.Count == 0)
            {
                this.meleeChallangeAccepted = false;
                //dont return to our sleep state, let the creep ai decide what to do next.
            }

        }
    }

    public override void BaseBattleDoubleDamage()
    {
        // Only the three tower-hitting attacks hold damage values.
        this.rangeDamageAmount1 = this.rangeDamageAmount1 * 2f;
        this.rangeDamageAmount2 = this.rangeDamageAmount2 * 2f;
        this.rangeDamageAmount3 = this.rangeDamageAmount3 * 2f;

        base.BaseBattleDoubleDamage();
    }

    public override void BaseBattleDoubleHealth()
    {
        // Skipped while entering or leaving the scene; DoInitWithPositionAndHealth calls the base
        // version directly instead.
        if (this.currentAction == Creep2DCurrentAction.EnteringScene)
        {
            return;
        }

        base.BaseBattleDoubleHealth();
    }

    private void RegenerateHealth(float deltaTime)
    {
        if (this.invincible == false)
        {
            this.healthRegenTimer += deltaTime;

            // The timer counts fixed steps. Once it passes one second, it resets and adds a single
            // step's share. With baseHealth 1000, fraction 0.05 and fixedDeltaTime 0.02, that is
            // 1000 × 0.05 × 0.02 = 1 health about every 1.02 seconds, capped at baseHealth.
            if (this.healthRegenTimer > 1.0f)
            {
                this.healthRegenTimer = 0.0f;

                this.currentHealth += this.baseHealth * this.healthRegenPercentage * deltaTime;
                if (this.currentHealth > this.baseHealth)
                {
                    this.currentHealth = this.baseHealth;
                }

                this.UpdateHealthBar();
            }

        }
    }

    #endregion

    #region --- OnDestroy ---

    /// <summary>
    /// This function is called when the MonoBehaviour will be destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        // Drops references before the base cleanup. shadowAnim must still be assigned here, since
        // StopPlayback is called on it.
        this.creepRangeAttackSight = null;

        if (this.unitsThatAreMeleeAttackingMe != null)
        {
            this.unitsThatAreMeleeAttackingMe.Clear();
            this.unitsThatAreMeleeAttackingMe = null;
        }

        this.shadowAnim.StopPlayback();
        this.shadowAnim = null;
        this.shadowAnimTransform = null;

        this.lockedTargetRange = null;

        this.tempRangeAttackTower = null;

        //Gameobject pointers
        this.Range_B_1_1 = null;
        this.Range_B_1_2 = null;
        this.Range_B_2_1 = null;
        this.Range_F_1_1 = null;
        this.Range_F_1_2 = null;
        this.Range_F_2_1 = null;
        this.rangeAttack_1_MuzzleFlash = null;
        this.rangeAttack_1_HitReaction = null;
        this.pilarAttackManager = null;

        this.shadowSprite = null;

        this.groundThumperPrefab = null;
        this.summonPointPrefab = null;

        base.OnDestroy();

    }
    #endregion
}
