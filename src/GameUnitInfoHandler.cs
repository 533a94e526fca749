/*
 * Shows one HUD info panel at a time for a selected tower, team rig or creep, and hides it again
 * after a few seconds. Selecting a unit hides all three panels, turns on the matching one, then
 * passes this handler to the unit's ShowInfomationOn_HUD; the ShowInformation_* and
 * ShowCurrentHealth_* methods forward their strings unchanged to the panel handlers. Update runs a
 * timer from the last selection, and once it passes the limit it calls StopShowingInformation. The
 * selected-unit fields and the timer fields are shared by the selection methods, Update and
 * StopShowingInformation.
 */
using UnityEngine;

public class GameUnitInfoHandler : MonoBehaviour
{
    #region VARIABLES

    /// <summary>
    /// A selection sets only its own field, so after picking a tower and then a rig both fields
    /// stay set until StopShowingInformation clears all three.
    /// </summary>
    private Tower2DFixed selectedTower;
    private RigBase2D selectedRig;
    private CreepAI2DBase selectedCreep;

    public TowerInformationsHnadler TowerInfo;
    public TeamInformationsHandler TeamInfo;
    public CreepInformationsHandler CreepInfo;

    /// <summary>
    /// Seconds since the last selection. Every *Selected method resets it to zero.
    /// </summary>
    private float duration;
    /// <summary>
    /// Auto-hide limit in seconds, set in Start.
    /// </summary>
    private float durationMaximum;
    /// <summary>
    /// While false, Update does not advance the timer at all.
    /// </summary>
    private bool showInfo;

    #endregion

    #region START BEGINING_BASED

    void Start()
    {
        // With these values, selecting a unit and then waiting a little over 5 seconds hides its
        // panel.
        duration = 0.0f;
        durationMaximum = 5.0f;

        showInfo = false;
    }
    /// <summary>
    /// Turns all three panels off. Every selection calls it first, so a previously shown panel of
    /// another kind is never left visible.
    /// </summary>
    void Begining()
    {
        TowerInfo.gameObject.SetActive(false);
        TeamInfo.gameObject.SetActive(false);
        CreepInfo.gameObject.SetActive(false);

        return;
    }

    #endregion

    #region TOWERS

    /// <summary>
    /// The steps are: hide all panels, remember the tower, turn on the tower panel, let the tower
    /// send its data through the relay methods below, then restart the timer.
    /// </summary>
    public void TowerSelected(Tower2DFixed selectedTower)
    {
        this.Begining();

        this.selectedTower = selectedTower;

        // The panel is turned on before the tower receives this handler, so data it sends back
        // through the relay methods lands on an active panel.
        TowerInfo.gameObject.SetActive(true);
        selectedTower.ShowInfomationOn_HUD(this);

        showInfo = true;
        // Resetting here restarts the full 5-second window, so selecting again while a panel is
        // shown keeps it up longer.
        duration = 0.0f;

        return;
    }

    /// TOWER Cannon, Rocket, Nitro START
    public void ShowCurrentHealth_CANNON_ROCKET_NITRO(string currentHealth)
    {
        // The relay methods add no logic and only forward to the panel handler that matches the
        // tower kind in their name.
        TowerInfo.ShowCurrentHealth_CANNON_ROCKET_NITRO(currentHealth);

        return;
    }
    public void ShowInformation_CANNON_ROCKET_NITRO(string towerName,
                                                    string healthBase,
                                                    string damage,
                                                    string type,
                                                    bool attachemntEnabled,
                                                    string attachmentName,
                                                    string attachmentDamage,
                                                    string attachmentType,
                                                    bool perSec)
    {
        TowerInfo.ShowInformation_CANNON_ROCKET_NITRO(towerName, healthBase, damage, type, attachemntEnabled, attachmentName, attachmentDamage, attachmentType, perSec);

        return;
    }
    /// Cannon, Rocket, Nitro END

    /// TOWER Factory, Fortress START
    public void ShowCurrentHealth_FACTORY_FORTRESS(string currentHealth)
    {
        TowerInfo.ShowCurrentHealth_FACTORY_FORTRESS(currentHealth);
        return;
    }
    public void ShowInformation_FACTORY_FORTRESS(string towerName,
                                                string baseHealth,
                                                 string respawn,
                                                 string unit_1_name,
                                                 string unit_1_health,
                                                 string unit_1_damage,
                                                 bool attachemntEnabled,
                                                 string unit_2_name,
                                                 string unit_2_health,
                                                 string unit_2_damage)
    {
        TowerInfo.ShowInformation_FACTORY_FORTRESS(towerName, baseHealth, respawn, unit_1_name, unit_1_health, unit_1_damage, attachemntEnabled, unit_2_name, unit_2_health, unit_2_damage);

        return;
    }
    /// Factory, Fortress END

    /// TOWER Control
    public void ShowCurrentHealth_CONTROL(string currentHealth)
    {
        TowerInfo.ShowCurrentHealth_CONTROL(currentHealth);
        return;
    }
    public void ShowInformation_CONTROL(string towerName,
                                        string baseHealth,
                                        string nitrusRespawn,
                                        bool isHeal,
                                        bool isTG,
                                        bool isID,
                                        string healName,
                                        string healRatio,
                                        string healDuration,
                                        string TG_name,
                                        string TG_speedReduction,
                                        string TG_duration,
                                        string ID_name,
                                        string ID_hitDamage,
                                        string ID_burnDamage,
                                        string ID_burnDuration)
    {
        TowerInfo.ShowInformation_CONTROL(towerName, baseHealth, nitrusRespawn, isHeal, isTG, isID, healName, healRatio, healDuration, TG_name, TG_speedReduction, TG_duration, ID_name, ID_hitDamage, ID_burnDamage, ID_burnDuration);

        return;
    }
    /// Control END

    #endregion

    #region TEAM

    public void TeamSelected(RigBase2D selectedRig)
    {
        // Same sequence as TowerSelected, but for the team panel and a rig.
        this.Begining();

        this.selectedRig = selectedRig;

        TeamInfo.gameObject.SetActive(true);
        selectedRig.ShowInfomationOn_HUD(this);

        showInfo = true;
        duration = 0.0f;

        return;
    }
    public void ShowCurrentHealth_TEAM(string current_Health)
    {
        TeamInfo.ShowCurrentHealth_TEAM(current_Health);
        return;
    }
    public void ShowInformation_TEAM(string rig_Name,
                                     string base_Health,
                                     string overall_Damage,
                                     string commander_Name,
                                    string _critical,
                                    string _experience)
    {
        TeamInfo.ShowInformation_Team(rig_Name, base_Health, overall_Damage, commander_Name, _critical, _experience);
        return;
    }


    #endregion

    #region CREEPS
    public void CreepSelected(CreepAI2DBase selectedCreep)
    {
        // Same sequence as TowerSelected, but for the creep panel and a creep.
        this.Begining();

        this.selectedCreep = selectedCreep;

        CreepInfo.gameObject.SetActive(true);
        selectedCreep.ShowInfomationOn_HUD(this);

        showInfo = true;
        duration = 0.0f;

        return;
    }
    public void ShowCurrentHealth_CREEP(string current_Health)
    {
        CreepInfo.ShowCurrentHealth_CREEPS(current_Health);
        return;
    }
    public void ShowInformation_CREEPS(string creep_Name,
                                       string base_Health,
                                       string _damage,
                                       string _lives,
                                        string _resistance)
    {
        CreepInfo.ShowInformation_CREEPS(creep_Name, base_Health, _damage, _lives, _resistance);
        return;
    }
    #endregion

    #region ENEMY TOWER SELECTED

    /// <summary>
    /// Enemy-tower data is routed to the creep panel. It is only visible while that panel is on,
    /// which happens after CreepSelected.
    /// </summary>
    public void ShowCurrentHealth_ENEMYTOWER(string current_Health)
    {
        CreepInfo.ShowCurrentHealth_ENEMYTOWER(current_Health);
        return;
    }
    public void ShowInformation_ENEMYTOWER(string enemyTower_Name,
                                           string baseHealth_EnemyTower,
                                           string damage_EnemyTower)
    {
        CreepInfo.ShowInformation_ENEMYTOWER(enemyTower_Name, baseHealth_EnemyTower, damage_EnemyTower);
        return;
    }

    #endregion

    /// <summary>
    /// Hides the panels and calls HideInformationOn_HUD on every unit still remembered, then
    /// forgets it. It does not reset showInfo or duration; Update does that when it calls this
    /// method.
    /// </summary>
    public void StopShowingInformation()
    {
        this.Begining();

        // Each field may be null if its kind was never selected or was already cleared, so each
        // one is checked on its own.
        if (this.selectedTower != null)
        {
            this.selectedTower.HideInformationOn_HUD();
            this.selectedTower = null;
        }

        if (this.selectedRig != null)
        {
            this.selectedRig.HideInformationOn_HUD();
            this.selectedRig = null;
        }

        if (this.selectedCreep != null)
        {
            this.selectedCreep.HideInformationOn_HUD();
            this.selectedCreep = null;
        }

        return;
    }

    void Update()
    {
        if (showInfo == true)
        {
            // Frame time is added each frame. At about 60 fps, each frame adds roughly 0.0167, so
            // the limit is passed after about 300 frames.
            duration += Time.deltaTime;

            // The comparison is strict, so a duration of exactly 5.0 does not yet hide the panel.
            if (duration > durationMaximum)
            {
                this.StopShowingInformation();

                // Resetting both fields stops the timer until the next selection sets showInfo
                // again.
                duration = 0.0f;
                showInfo = false;
            }
        }

        return;
    }

    /// <summary>
    /// Drops the panel and unit references when this component is destroyed.
    /// </summary>
    void OnDestroy()
    {
        TowerInfo = null;
        TeamInfo = null;
        CreepInfo = null;
        selectedTower = null;
        selectedRig = null;
        selectedCreep = null;
        return;
    }
}
