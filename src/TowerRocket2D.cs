/*
 * Runs a rocket tower. Per-level stats are read from the arrays on hz and pushed into its
 * HandleRocket, and on a special upgrade into its HandleHeatSeeker too. Stats are refreshed
 * through InitMainUpgradeParameters and InitSpecialUpgradeParameters, or through
 * UnlockLevelsByInterruption when a tower is restored mid-level. Tower effects are forwarded to
 * the rocket, and to the seeker once seekerActivated is set. HandleRocket calls
 * SetShotingAnimationStatus on each shot, which starts the animator; FixedUpdate stops it again
 * after a random share of the reload time.
 */
using UnityEngine;

public class TowerRocket2D : Tower2DFixed
{
    public HandleRocket rocket;
    public HandleHeatSeeker seeker;

    float rocketReloadTime;
    float rocketDamageAmount;
    float rocketSpalashRadious;
    float rocketAttackRange;
    float rocketAttackRangeBase;
    float rocketSpeed;
    float thresholdRange;

    float seakerReloadTime;
    float seakerDamageAmount;
    float seakerSpalashRadious;
    float seakerSpeed;

    /// <summary>
    /// Set true only by InitParameters_HEAT_SEAKER; every call forwarded to seeker below checks it.
    /// </summary>
    bool seekerActivated;
    bool rocketShooting;
    float shootRotationTime;
    float shootRotationTimeBase;

    /// <summary>
    /// Unboosted rocket damage, kept so the damage effect can be removed by restoring it instead of
    /// dividing.
    /// </summary>
    float rocketDamageAmountBase;

    public GameObject L4_SpriteAttachment;
    public GameObject L6_SpriteAttachment;

    protected override void Start()
    {
        // BuildTimeLevel and ArmourLevel are assigned before base.Start runs. Both branches below
        // do the same work. On level 21 they are skipped when startInterrupted is set, because
        // UnlockLevelsByInterruption has then already initialised the tower.
        BuildTimeLevel = GameManager2D.current.Rocket_BuildTime;
        ArmourLevel = GameManager2D.current.Rocket_Armour;

        base.Start();

        if (ApplicationManager.CurrentLevel != 21)
        {
            seekerActivated = false;
            InitParameters_ROCKET();
            if (_Animator)
            {
                _Animator.speed = 0;
            }

            L4_SpriteAttachment.SetActive(false);
            L6_SpriteAttachment.SetActive(false);
        }
        else if (ApplicationManager.CurrentLevel == 21 && startInterrupted == false)
        {
            seekerActivated = false;
            InitParameters_ROCKET();
            if (_Animator)
            {
                _Animator.speed = 0;
            }

            L4_SpriteAttachment.SetActive(false);
            L6_SpriteAttachment.SetActive(false);
        }
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();

        // The animator keeps spinning for shootRotationTime after a shot, then pauses and draws a
        // new duration for the next shot.
        if (rocketShooting)
        {
            shootRotationTime -= Time.fixedDeltaTime;
            if (shootRotationTime < 0)
            {
                _Animator.speed = 0f;
                // The duration falls between a fifth and a half of the reload: a 2 second reload
                // gives 0.4 to 1.0 seconds.
                shootRotationTimeBase = UnityEngine.Random.Range(rocketReloadTime / 5f, rocketReloadTime / 2f);
                shootRotationTime = shootRotationTimeBase;

                rocketShooting = false;
            }
        }
    }

    //++ Main Upgrade(Ball)
    public void InitParameters_ROCKET()
    {
        // The health array holds 11 entries per level, chosen by the armour upgrade: level 3 with
        // armour 2 reads index 2 × 11 + 2 = 24. Every lookup here needs levelNo of at least 1.
        towerBaseHealth = hz.ROCKET_health[(levelNo - 1) * 11 + GameManager2D.current.Rocket_Armour];
        rocketReloadTime = hz.ROCKET_reload[levelNo - 1];
        rocketDamageAmount = hz.ROCKET_damage[levelNo - 1];
        rocketSpalashRadious = hz.ROCKET_splashRadious[levelNo - 1];
        rocketAttackRangeBase = hz.ROCKET_towerRange[levelNo - 1];  
        // The adjusted range is the one stored and handed to HandleRocket, which scales its
        // trigger to it.
        rocketAttackRange = AdjustAttackRangeOfTowersByCuffDeckerPassiveEffect(rocketAttackRangeBase);
        rocketSpeed = hz.ROCKET_rocketSpeed[levelNo - 1];
        thresholdRange = hz.ROCKET_towerRangeMin[levelNo - 1];
        rocketDamageAmountBase = rocketDamageAmount;

        shootRotationTime = shootRotationTimeBase = UnityEngine.Random.Range(rocketReloadTime / 5f, rocketReloadTime / 2f);

        towerHealth = towerBaseHealth;

        // Pushes the stats down; this also empties the rocket's in-range list and restarts its
        // reload.
        rocket.InitParameters(rocketReloadTime, rocketDamageAmount, rocketAttackRange, rocketSpalashRadious, thresholdRange, rocketSpeed, CreepsExitPosition(), towerID);

		if(levelNo == 6) {
			DataManager.current.SetAchivement ("T2_Upgrade_ROCKET_Tower_Completely_In_Game");
		}
    }

    public override void CanAttackTheTower(bool state)
    {
        base.CanAttackTheTower(state);

        // Shows the level 4 attachment only at exactly level 4 and the level 6 one only at exactly
        // level 6. Flash effects are attached whenever state is true.
        if (state)
        {
            if (levelNo == 4)
            {
                L4_SpriteAttachment.SetActive(true);
            }
            if (levelNo == 6)
            {
                L6_SpriteAttachment.SetActive(true);
            }

            if (levelNo >= 1)
            {
                AttachFlashEffect(mainAttachmentSprite);
                AttachFlashEffect(_Animator.gameObject);
            }
        }
    }

    //++ Special Upgrade(Rocket)
    public void InitParameters_HEAT_SEAKER()
    {
        // Reads the seeker arrays by specialUpgradeNo, which must be at least 1. It then marks the
        // seeker active, so effects and special shots reach it from then on.
        seakerReloadTime = hz.ROCKET_HS_reload[specialUpgradeNo - 1];
        seakerDamageAmount = hz.ROCKET_HS_damage[specialUpgradeNo - 1];
        seakerSpalashRadious = hz.ROCKET_HS_splashRadious[specialUpgradeNo - 1];
        seakerSpeed = hz.ROCKET_HS_speed[specialUpgradeNo - 1];

        seeker.InitParameters(seakerReloadTime, seakerDamageAmount, seakerSpalashRadious, seakerSpeed, TowerPosition, CreepsExitPosition(), towerID);

        seekerActivated = true;
    }

    //Set up unlocked tower after interruption
    public override void UnlockLevelsByInterruption(int newLevelNo, int newSpecialUpgradeNo, int controlTowerLevelNo, float newHealth, float originalHealth)
    {
        // Set first so that Start, on level 21, skips its own initialisation. Attachments are
        // hidden here and shown again below according to the level.
        startInterrupted = true;
        levelNo = newLevelNo;

        L4_SpriteAttachment.SetActive(false);
        L6_SpriteAttachment.SetActive(false);

        BuildTimeLevel = GameManager2D.current.Rocket_BuildTime;
        ArmourLevel = GameManager2D.current.Rocket_Armour;

        if (levelIndicator)
        {
            levelIndicator.SwitchMainUpgradeOnInterruption(newLevelNo);
        }

        InitParameters_ROCKET();
        // The animator is fetched from spriteGameObjaect and paused before the animation calls
        // below use it.
        _Animator = spriteGameObjaect.GetComponent<Animator>();
        _Animator.speed = 0;

        // The special upgrade is restored only when it is at least 1, and the seeker stats are
        // loaded after the animation switch.
        if (newSpecialUpgradeNo >= 1)
        {
            specialUpgradeNo = newSpecialUpgradeNo;

            if (SpecialUpgradeTower)
            {
                SpecialUpgradeTower.SetActive(true);
            }

            if (levelIndicator)
            {
                levelIndicator.SwitchSpecialUpgradeOnInterruption(specialUpgradeNo);
            }

            AnimationToNextLevelByInterruption();

            InitParameters_HEAT_SEAKER();
        }

        if (levelNo >= 4)
        {
            L4_SpriteAttachment.SetActive(true);
        }
        if (levelNo >= 6)
        {
            L6_SpriteAttachment.SetActive(true);
        }

        if (levelNo >= 1)
        {
            AttachFlashEffect(mainAttachmentSprite);
            AttachFlashEffect(_Animator.gameObject);
        }

        this.newHealth = newHealth;
        this.originalHealth = originalHealth;

        TowerSpawnAnim = null;

        // towerBaseHealth and towerHealth both equal originalHealth while InitHealthBar runs,
        // which replaces the array value set by InitParameters_ROCKET. Current health then drops
        // to newHealth and the bar shows it; original 200 with new 150 leaves a base of 200 with
        // 150 shown.
        towerHealth = towerBaseHealth = originalHealth;
        InitHealthBar();
        towerHealth = newHealth;

        healthBar.UpdateHealthBar(newHealth);
    }

    public override void InitMainUpgradeParameters()
    {
        base.InitMainUpgradeParameters();

        InitParameters_ROCKET();
    }

    public override void InitSpecialUpgradeParameters()
    {
        base.InitSpecialUpgradeParameters();

        InitParameters_HEAT_SEAKER();
    }

    public override string GetTowerInfo()
    {
        return TowerDescriptions2D.TowersRocketInfo[levelNo - 1];
    }

    public override string GetTowerInfoAlt()
    {
        return TowerDescriptions2D.TowersRocketAltInfo[specialUpgradeNo - 1];
    }

    public override void AnimationToNextLevel()
    {
        // Only the first special upgrade switches the animator to the seeker rotation state, and
        // the animation starts paused until a shot sets its speed.
        if (specialUpgradeNo == 1)
        {
            if (_Animator)
            {
                _Animator.speed = 0;
                _Animator.SetInteger("AnimationState", 1);
                _Animator.Play("RocketHeatSeakerRotation");
            }
        }
    }

    public virtual void AnimationToNextLevelByInterruption()
    {
        if (_Animator)
        {
            _Animator.speed = 0;
            _Animator.SetInteger("AnimationState", 1);
            _Animator.Play("RocketHeatSeakerRotation");
        }
    }

    //======================= Tower Effect Overrides.

    public override void SetShotingAnimationStatus(bool _status)
    {
        // The speed is set to 1 whatever _status is; FixedUpdate pauses it again once
        // rocketShooting times out.
        rocketShooting = _status;

        if (_Animator)
        {
            _Animator.speed = 1f;
        }
    }

    public override void AddEffect_IncreseDamageDealt_ReduceDamageReceived(float damageDealtPct, float damageReceivedPct)
    {
        // Compounds on the current damage: 20 with 0.25 gives 25, and a second add gives 31.25.
        // Only the rocket's damage changes here.
        rocketDamageAmount = rocketDamageAmount + (rocketDamageAmount * damageDealtPct);
        rocket.SetRocketDamageAmount = rocketDamageAmount;

        base.AddEffect_IncreseDamageDealt_ReduceDamageReceived(damageDealtPct, damageReceivedPct);
    }

    public override void RemoveEffect_IncreseDamageDealt_ReduceDamageReceived(float damageDealtPct, float damageReceivedPct)
    {
        // Restores the unboosted value in one step, dropping every stacked increase.
        rocketDamageAmount = rocketDamageAmountBase;
        rocket.SetRocketDamageAmount = rocketDamageAmount;

        base.RemoveEffect_IncreseDamageDealt_ReduceDamageReceived(damageDealtPct, damageReceivedPct);
    }

    public override void RigShaktiFieldEffectFireAtLocation(Vector3 location, GameObject gObj)
    {
        // The rocket always fires at the location. The seeker fires only once activated, and its
        // method body in HandleHeatSeeker is empty.
        rocket.RocketAttackFor_RIG_Shakthi(location, gObj);
        if (seekerActivated)
        {
            seeker.SeekerAttack_for_RIG_Shakthi(location, gObj);
        }
    }

    public override void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct)
    {
        // The seeker is scaled only if it is already activated when the effect is added.
        rocket.AddEffect_SheharaZane_IncreaseRateOfFire(rateOfFireIncreasePct);
        if (seekerActivated)
        {
            seeker.AddEffect_SheharaZane_IncreaseRateOfFire(rateOfFireIncreasePct);
        }
    }

    public override void RemoveEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct)
    {
        rocket.RemoveEffect_SheharaZane_IncreaseRateOfFire();
        if (seekerActivated)
        {
            seeker.RemoveEffect_SheharaZane_IncreaseRateOfFire();
        }
    }


    protected override void Inform_Informations_To_HUD()
    {
        if (informationHandler != null)
        {
            // The rocket figure is damage per second from the current, possibly boosted damage:
            // damage 30 with a 1.5 second reload shows 20.0.
            informationHandler.ShowInformation_CANNON_ROCKET_NITRO("SPLASH ROCKET", "/" + towerBaseHealth.ToString("0"), (rocketDamageAmount / rocketReloadTime).ToString("0.0"), "REGULAR",
                (specialUpgradeNo >= 1), "MAGMA SEEKER", seakerDamageAmount.ToString("0.0"), "REGULAR", false);

            Inform_CurrentHealth_To_HUD();
        }
    }

    protected override void Inform_CurrentHealth_To_HUD()
    {
        if (informationHandler != null)
        {
            // Mathf.Round sends a half to the even integer, so 12.5 shows as 12.
            int currentHealthRound = (int)Mathf.Round(towerHealth);
            informationHandler.ShowCurrentHealth_CANNON_ROCKET_NITRO(currentHealthRound.ToString("0"));
        }
    }

    //for T4 droping CreepsList
    public override void DropInCreepEnterScene(CreepAI2DBase newCreep, GameManager2D.UnitMovementType creepMovement)
    {
        rocket.InformDropInCreepsAppear(newCreep, creepMovement);
    }

	public override void OnDestroy() {
		rocket = null;
		seeker = null;

		L4_SpriteAttachment = null;
		L6_SpriteAttachment = null;
		
		base.OnDestroy();
	}
}
