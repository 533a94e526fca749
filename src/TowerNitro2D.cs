/*
 * Defines the Nitro tower. It reads its stats from per-level tables and passes them to two weapon
 * components: the HandleNitro mortar for the main levels, and the NitroFieldHandler freezing field
 * once a special upgrade exists. Start, the upgrade callbacks and UnlockLevelsByInterruption each
 * rebuild the parameters and push them into the components. Passive effects from other units
 * change damage or reload, and the tower forwards the new values. On death or removal the field is
 * stopped so its freeze effects leave the creeps, and the tower also formats HUD text that
 * includes a damage-per-second figure.
 */
using System;
using UnityEngine;

public class TowerNitro2D : Tower2DFixed
{
    public HandleNitro nitro;
    public NitroFieldHandler nitroField;
    
    //NITRO
    private float nitroReloadTime;
    private float nitroDamageAmount;
    private float nitroSplashArea;
    private float nitroMovingSpeed;
    private float nitroAttackRange;
    /// <summary>
    /// Range before the CuffDecker passive adjustment; nitroAttackRange holds the adjusted value.
    /// </summary>
    private float nitroAttackRangeBase;
    private float thresholdRange;

    //NITRO_FIELD
    private float nitroFieldReloadTime;
    private float nitroFieldAttackDuration;
    private float nitroFieldRangeRadious;
    private float nitroFieldRangeRadiousBase;
    private float nitroFieldDamgeAmount;



    /// <summary>
    /// Damage captured by each InitParameters_NITRO call and restored when the damage passive is
    /// removed.
    /// </summary>
    float nitroDamageAmountBase;
    public GameObject AttachmentSprite_L4;
    public GameObject AttachmentSprite_L6;
    public GameObject AttachmentSprite_EMVoid;

    protected override void Start()
    {
        // BuildTimeLevel and ArmourLevel are filled in before base.Start is called, so they are
        // already in place for it.
        BuildTimeLevel = GameManager2D.current.Nitro_BuildTime;
        ArmourLevel = GameManager2D.current.Nitro_Armour;

        base.Start();

        // On level 21, initialisation is skipped when startInterrupted is set, because
        // UnlockLevelsByInterruption has already configured the tower and its attachments. On
        // every other level, Start hides the attachments and initialises the mortar.
        if (ApplicationManager.CurrentLevel != 21)
        {
            AttachmentSprite_L4.SetActive (false);
            AttachmentSprite_L6.SetActive (false);
            AttachmentSprite_EMVoid.SetActive (false);

            InitParameters_NITRO();
        }
        else 
        {
            if ((ApplicationManager.CurrentLevel == 21)&&(!startInterrupted))
            {
                AttachmentSprite_L4.SetActive (false);
                AttachmentSprite_L6.SetActive (false);
                AttachmentSprite_EMVoid.SetActive (false);

                InitParameters_NITRO();
            }
        }
    }

    //*********************************************************************//
    //*                         INIT METHODS                              *//
    //*********************************************************************//




    public void InitParameters_NITRO()
    {
        // The health table holds 11 entries per level, one for each armour value; for example,
        // level 2 with armour 3 reads index 1*11 + 3 = 14. The other tables have one entry per
        // level, indexed from levelNo, which starts at 1.
        towerBaseHealth = hz.NITRO_health[(levelNo - 1) * 11 + GameManager2D.current.Nitro_Armour];
        nitroReloadTime = hz.NITRO_reload[levelNo - 1];
        nitroDamageAmount = hz.NITRO_damage[levelNo - 1];
        nitroSplashArea = hz.NITRO_splashArea[levelNo - 1];
        nitroMovingSpeed = hz.NITRO_movingSpeed[levelNo - 1];
        nitroAttackRangeBase = hz.NITRO_towerRange[levelNo - 1];
        nitroAttackRange = AdjustAttackRangeOfTowersByCuffDeckerPassiveEffect(nitroAttackRangeBase);

        thresholdRange = hz.NITRO_towerRangeMin[levelNo - 1];

        // Resets current health to full for the new level.
        towerHealth = towerBaseHealth;
        // Damage is reloaded from the table, so after an upgrade it starts without any earlier
        // passive increase, and this becomes the new baseline.
        nitroDamageAmountBase = nitroDamageAmount;

        // Reconfiguring the mortar also empties its target list and puts it back into Waiting.
        nitro.InitParameters(nitroReloadTime, nitroDamageAmount, nitroSplashArea, nitroMovingSpeed,
            nitroAttackRange, thresholdRange, CreepsExitPosition(), towerID);

        // Reaching level 6 through any init path, including a restore, sets the achievement.
        if (levelNo == 6)
        {
            DataManager.current.SetAchivement("T3_Upgrade_NITRUS_Tower_Completely_In_Game");
        }
    }

    public override void CanAttackTheTower (bool state)
    {
        base.CanAttackTheTower (state);

        // The level checks are exact matches, so only the sprite for the current level is turned
        // on; level 5 shows neither sprite.
        if (state) 
        {
            if (levelNo == 4)
            {
                AttachmentSprite_L4.SetActive (true);
            }
            if (levelNo == 6)
            {
                AttachmentSprite_L6.SetActive (true);
            }
            if (specialUpgradeNo == 1)
            {
                AttachmentSprite_EMVoid.SetActive (true);
            }

            if (levelNo >= 1)
            {
                AttachFlashEffect (mainAttachmentSprite);
            }
        }


    }

    public void InitParameters_NITRO_FIELD()
    {
        // The special-upgrade tables are indexed from specialUpgradeNo starting at 1, so this must
        // run only once specialUpgradeNo is at least 1. The field restarts in Ready.
        nitroFieldReloadTime = hz.NITRO_FIELD_reload[specialUpgradeNo - 1];
        nitroFieldAttackDuration = hz.NITRO_FIELD_duration[specialUpgradeNo - 1];
        nitroFieldRangeRadiousBase = hz.NITRO_FIELD_rangeFreeze[specialUpgradeNo - 1];
        nitroFieldRangeRadious = AdjustAttackRangeOfTowersByCuffDeckerPassiveEffect(nitroFieldRangeRadiousBase);
        nitroFieldDamgeAmount = hz.NITRO_FIELD_damageOverNitro[specialUpgradeNo - 1];

        nitroField.InitParameters(nitroFieldReloadTime, nitroFieldAttackDuration, nitroFieldRangeRadious, nitroFieldDamgeAmount);
    }

    //*********************************************************************//
    //*                         UNLOCK METHODS                            *//
    //*********************************************************************//

    public override void UnlockLevelsByInterruption(int newLevelNo, int newSpecialUpgradeNo, int controlTowerLevelNo, float newHealth, float originalHealth)
    {
        // Set first so that Start, if it runs afterwards on level 21, does not reinitialise the
        // tower and hide what is set up here.
        startInterrupted = true;
        levelNo = newLevelNo;
        BuildTimeLevel = GameManager2D.current.Nitro_BuildTime;
        ArmourLevel = GameManager2D.current.Nitro_Armour;

        AttachmentSprite_L4.SetActive (false);
        AttachmentSprite_L6.SetActive (false);
        AttachmentSprite_EMVoid.SetActive (false);

        if (levelIndicator)
        {
            levelIndicator.SwitchMainUpgradeOnInterruption(newLevelNo);
        }


        // Stats come from the tables for the new level; health is overwritten further down with
        // the values passed in.
        InitParameters_NITRO();

        // specialUpgradeNo changes only when a special upgrade is given; a value of 0 keeps the
        // current one.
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

            InitParameters_NITRO_FIELD();
        }

        // Here the attachments use >=, so level 6 shows both the L4 and the L6 sprites.
        if (levelNo >= 4)
        {
            AttachmentSprite_L4.SetActive (true);
        }
        if (levelNo >= 6)
        {
            AttachmentSprite_L6.SetActive (true);
        }
        if (specialUpgradeNo >= 1)
        {
            AttachmentSprite_EMVoid.SetActive (true);
        }

        if (levelNo >= 1)
        {
            AttachFlashEffect (mainAttachmentSprite);
        }


        this.newHealth = newHealth;
        this.originalHealth = originalHealth;

        TowerSpawnAnim = null;

        // The health bar is built with originalHealth as full health, and current health is then
        // set to newHealth.
        towerHealth = towerBaseHealth = originalHealth;
        InitHealthBar ();

        towerHealth = newHealth;
        healthBar.UpdateHealthBar(newHealth);
        
    }



    //*********************************************************************//
    //*                         MAIN UPRADE & SPECIAL UPRADE              *//
    //*********************************************************************//



    public override void InitMainUpgradeParameters()
    {
        // Base bookkeeping runs first, then the stats for the new levelNo are loaded.
        base.InitMainUpgradeParameters();
        InitParameters_NITRO();
    }

    public override void InitSpecialUpgradeParameters()
    {
        base.InitSpecialUpgradeParameters();
        InitParameters_NITRO_FIELD();
    }



    //*********************************************************************//
    //*                         TOWER INFO METHODS                        *//
    //*********************************************************************//


    public override string GetTowerInfo()
    {
        // Both description arrays are indexed from 1: this one from levelNo, and the one below
        // from specialUpgradeNo.
        return TowerDescriptions2D.NitusMortorInfo[levelNo - 1];
    }

    public override string GetTowerInfoAlt()
    {
        return TowerDescriptions2D.NitusMortorAltInfo[specialUpgradeNo - 1];
    }

    //*********************************************************************//
    //*                       ATTACK & DESTROY METHODS                    *//
    //*********************************************************************//


    public override void TakeDamage(String damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
    {
        if (isAlive)
        {
            // The hit is converted by GetTakeDamageAmount before it is subtracted. The burn visual
            // receives the remaining fraction of health; for example, 150 of 600 gives 0.25.
            towerHealth -= GetTakeDamageAmount(damageAmount);
            UpdateTowerFixedHealthBar();
            AudioManager.current.AU_TowerTakeDamage();
            TowerBurn.StartBurn(towerHealth / towerBaseHealth);
            // At zero or below, the tower reports its destruction, stops the field, re-enables the
            // base collider and is marked dead before DestroyTower. Setting isAlive to false also
            // makes any further hits do nothing.
            if (towerHealth <= 0)
            {
                SetExplosion();
                StopShowingInformation_On_HUD();
                GameManager2D.current.Inform_TowerGetDestroyed(false, this);

                if (specialUpgradeNo >= 1)
                {
                    nitroField.StopWorking();
                }

                RemoveReferencesOnSellAndDestroy();

                towerBase.EnableCollider();
                isAlive = false;
                GameManager2D.current.TowerRemovedFromGame(towerID);
                AudioManager.current.AU_TowerDestroyed();
                DestroyTower();
            }
        }
    }


    //*********************************************************************//
    //*                         PASSIVE EFFECTS                           *//
    //*********************************************************************//



    public override void AddEffect_IncreseDamageDealt_ReduceDamageReceived(float damageDealtPct, float damageReceivedPct)
    {
        // Increases compound from the current value: 100 with 0.2 gives 120, and a second
        // application gives 144. The mortar uses the new value for its next shots.
        nitroDamageAmount = nitroDamageAmount + (nitroDamageAmount * damageDealtPct);
        nitro.SetNitroDamageAmount = nitroDamageAmount;

        base.AddEffect_IncreseDamageDealt_ReduceDamageReceived(damageDealtPct, damageReceivedPct);
    }

    public override void RemoveEffect_IncreseDamageDealt_ReduceDamageReceived(float damageDealtPct, float damageReceivedPct)
    {
        // Restores the stored base regardless of the percentages, which undoes all stacked
        // increases at once.
        nitroDamageAmount = nitroDamageAmountBase;
        nitro.SetNitroDamageAmount = nitroDamageAmount;

        base.RemoveEffect_IncreseDamageDealt_ReduceDamageReceived(damageDealtPct, damageReceivedPct);
    }

    public override void RigShaktiFieldEffectFireAtLocation(Vector3 location, GameObject gObj)
    {
        // The forced shot bypasses the mortar's target lock and reload.
        nitro.Attack_for_RIG_Shakthi(location, gObj);
    }


    public override void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct)
    {
        // Only the rate-of-fire factor is passed on; the animation and moving-speed percentages
        // are not forwarded.
        nitro.AddEffect_SheharaZane_IncreaseRateOfFire(rateOfFireIncreasePct);
    }

    public override void RemoveEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct)
    {
        nitro.RemoveEffect_SheharaZane_IncreaseRateOfFire();
    }



    //*********************************************************************//
    //*                            CREEP STATUS                           *//
    //*********************************************************************//


    public override void DropInCreepEnterScene(CreepAI2DBase newCreep, GameManager2D.UnitMovementType creepMovement)
    {
        // The mortar adds the creep only if it lies within range by distance.
        nitro.InformDropInCreepsAppear(newCreep, creepMovement);
    }

    //*********************************************************************//
    //*                            SUPPORT METHODS                        *//
    //*********************************************************************//

    protected override void RemoveReferencesOnSellAndDestroy()
    {
        // Only a tower with a special upgrade has a field to stop.
        if (specialUpgradeNo >= 1)
        {
            nitroField.StopWorking();
        }
    }

    protected override void Inform_Informations_To_HUD()
    {
        if(informationHandler != null)
        {
            // The main figure is damage per second; for example, 60 damage with a 2.5 s reload
            // shows "24.0". The field figure is twice the stored field damage, and its block is
            // flagged by whether a special upgrade exists.
            informationHandler.ShowInformation_CANNON_ROCKET_NITRO("NITRUS MORTAR", "/" + towerBaseHealth.ToString("0"),
            (nitroDamageAmount / nitroReloadTime).ToString("0.0"), "NITRUS",
            (specialUpgradeNo >= 1), "ELECTRO MAGNETIC VOID", (nitroFieldDamgeAmount * 2).ToString("0.0"), "NITRUS", true);
            Inform_CurrentHealth_To_HUD();
        }
    }


    protected override void Inform_CurrentHealth_To_HUD()
    {
        if(informationHandler != null)
        {
            // Health is rounded to a whole number for display.
            int intTowerHealth = (int)Mathf.Round(towerHealth);
            informationHandler.ShowCurrentHealth_CANNON_ROCKET_NITRO(intTowerHealth.ToString("0"));
        }
    }


    public override void OnDestroy()
    {
        // Drops the component and sprite references before the base cleanup runs.
        nitro = null;
        nitroField = null;
        AttachmentSprite_L4 = null;
        AttachmentSprite_L6 = null;
        AttachmentSprite_EMVoid = null;
        
        base.OnDestroy();
    }
}
