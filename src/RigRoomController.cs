/*
 * Runs the rig room. On Start it reads how many team slots the last played level allows, builds
 * the usable rig IDs (three base rigs plus purchased ones), colours each rig tile, repairs
 * duplicate team assignments and shows team 1's rig. A tile tap fills the info panel through
 * FillSelectedCOInfo; a team slot tap, then the select button, assigns the shown rig to that slot
 * and rebuilds the room. Upgrades take two taps: SelectAttribUpgrade highlights a step and shows
 * its cost, then ConfirmAttribUpgrade pays nitrus and saves the level.
 */
using UnityEngine;
using System;
using System.Globalization;

public class RigRoomController : MonoBehaviour {

    /// <summary>
    /// Static, so the last shown rig stays readable from other scripts and outlives this instance;
    /// FillSelectedCOInfo and both eligibility checks overwrite it.
    /// </summary>
    public static int SelectedRigID = 0;
    private const int MAX_CO_COUNT = 10;
    private const int MAX_TEAM_COUNT = 3;
    private ApplicationManager _appManager;
    private DataManager _dataManager;
    public OfficersTeamSelection[] TeamSelections;
    public RigUnitController[] rigs;
    public OfficersTeamInfoSection[] TeamInfo;
    public UILabel Selected_Rig_Title;
    public UISprite Selected_Rig_Image;
    public UILabel Selected_Rig_Class;
    public UILabel Selected_Rig_Melee_Damage;
    public UILabel Selected_Rig_Cannon_Damage;
    public UILabel Selected_Rig_Rocket_Damage;
    public UILabel Selected_FieldEffectTitile;
    public UILabel Selected_FieldEffect;
    public UILabel Selected_FieldEffect_Desc;
    public UILabel Select_EffectValueTitle;
    public UIButton Selected_COSelectBtn;

    public UILabel NitusAmount;
    public UILabel SelecteAttibuteAmount;
    public UILabel SelecteAttibuteCost;

    public UILabel SpeedAmount;
    public UILabel ArmorAmount;
    public UILabel TotalDamageAmount;
    public UILabel ReloadSpeedAmount;

    public UILabel SelectAttribTitle;
    public UILabel SelectCostLabel;

    public UILabel[] FieldEffectStats;

    /// <summary>
    /// Rig IDs the player may use: 0, 1 and 2 first, then purchased IDs in saved order; filled by
    /// GetUnlockedCOs.
    /// </summary>
    int[] availableCOs;
    int UnlockTeamsAllowedPerLevel = 0;
    int SelectedTeamID = 0;

    /// <summary>
    /// Rig ID per team slot, indexed by team; reloaded from the data manager by SetCOStatus and
    /// findUnusedCO.
    /// </summary>
    int[] teamArr;
    /// <summary>
    /// Upgrade step highlighted by SelectAttribUpgrade; null means nothing is waiting for
    /// confirmation.
    /// </summary>
    RigUpgradeButton SelectedAttrib;
    public RigAttributeHandler ArmorUpgradesHandler;
    public RigAttributeHandler TotalDamageUpgradesHandler;
    public RigAttributeHandler SpeedUpgradesHandler;
    public RigAttributeHandler ReloadSpeedsHandler;
    public RigAttributeHandler FieldEffectHandler;
    public RigAttributeHandler EffectReloadHandler;
    // Use this for initialization
    void Start() {

        _dataManager = ApplicationManager.current.dataManager;
        InitOfficersDen();        
    }

    void InitOfficersDen()
    {
        NitusAmount.text = ApplicationManager.current.dataManager.NitrousPerSlot.ToString();
        int levelID = _dataManager.LastLevelPlayed_OnSlot;
        // Number of team slots for the last played level; the loops here and in SetCOStatus expect
        // TeamSelections, TeamInfo and the team array to have at least this many entries.
        UnlockTeamsAllowedPerLevel = ApplicationManager.TeamsAllowedPerLevel[levelID];
        for(int i =0 ;i<UnlockTeamsAllowedPerLevel ; i ++)
        {
            TeamSelections[i].MakeActive();
            TeamInfo[i].MakeActive(i);
        }

        TeamSelections[SelectedTeamID].Background.color = new Color(0.0f, 0.329f, 0.995f,1);
        // GetUnlockedCOs must run before SetCOStatus, which reads availableCOs, and SetCOStatus
        // loads teamArr before it is read below.
        GetUnlockedCOs();
        SetCOStatus();

        SelectedRigID = teamArr[0];
        FillSelectedCOInfo(teamArr[0]);
        
    }

    void SetCOStatus() {
        teamArr = _dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.RIGG);

        // Every tile starts grey, available ones turn blue, then tiles on a team also get the team
        // number; rigs is indexed by rig ID.
        for(int i=0; i<rigs.Length; i++)
        {            
            rigs[i].DisableUnit();
        }

        foreach (int i in availableCOs)
        {
            rigs[i].MakeAvailable();
        }

        for(int i=0; i<UnlockTeamsAllowedPerLevel; i++)
        {
            // findUnusedCO replaces teamArr with a fresh copy, so later passes read any ID it just
            // saved.
            int coID = teamArr[i];
            int teamCOIndex = findUnusedCO(i, coID);
            rigs[teamCOIndex].EnableUnit(i);
        }
    }

  
    void hideLables() {

       
        NGUITools.SetActive(SelectCostLabel.gameObject, false);
        NGUITools.SetActive(Select_EffectValueTitle.gameObject, false);
        SelectAttribTitle.text = string.Empty;
        SelecteAttibuteAmount.text = string.Empty;
        SelecteAttibuteCost .text = string.Empty;
        Select_EffectValueTitle.text = string.Empty;

    }

    public void FillSelectedCOInfo(int RIGID)
    {
		Debug.Log (">>>> " + RIGID);
        hideLables();
        SelectedAttrib = null;
        SelectedRigID = RIGID;
        int FieldEffectLevel = ApplicationManager.current.dataManager.GetRigCurrentLevel_Attrib(RIGID, DataManager.RIG_ATTRIBUTES.FIELD_EFFECT);
        // Rig_Attrs columns: 0 title, 1 class, 2 field effect name (shown in two labels), 3
        // description.
        Selected_Rig_Title.text = CO_RIGinfo.Rig_Attrs[RIGID, 0];
        Selected_Rig_Class.text =  CO_RIGinfo.Rig_Attrs[RIGID, 1];
        Selected_FieldEffect.text =  CO_RIGinfo.Rig_Attrs[RIGID, 2];
        Selected_FieldEffectTitile.text = CO_RIGinfo.Rig_Attrs[RIGID, 2];
        Selected_FieldEffect_Desc.text = CO_RIGinfo.Rig_Attrs[RIGID, 3];
        int TotalDamageLevel = ApplicationManager.current.dataManager.GetRigCurrentLevel_Attrib(RIGID, DataManager.RIG_ATTRIBUTES.TOTAL_DAMAGE);
        int ReloadSpeedLevel = ApplicationManager.current.dataManager.GetRigCurrentLevel_Attrib(RIGID, DataManager.RIG_ATTRIBUTES.RELOAD_SPEED);
        ShowRig_DamageData(RIGID, TotalDamageLevel, ReloadSpeedLevel);

        // Field effect text for the rig's saved level, split on '|' into one piece per stat label.
        string fieldEffect = CO_RIGinfo.Rig_Attrib_Effect[RIGID, FieldEffectLevel];       
        ShowFieldEffectStats(fieldEffect);

        // The select button shows only for an owned rig that is not already on the selected team.
        NGUITools.SetActive(Selected_COSelectBtn.gameObject, ifCOReadyToSelect(RIGID));
        // Runs last so the upgrade indicators read the newly set SelectedRigID.
        ResetSelectAttribButton();
    }

    public void ShowRig_DamageData(int RIGID, int currentDamageLevel, int currentReloadLevel)
    {
        // Both strings hold melee|cannon|rocket values for the saved levels; invariant culture
        // keeps '.' as the decimal point on any device locale.
        string partValue = CO_RIGinfo.Rig_Attrib_DamageStr[RIGID, currentDamageLevel];
        string partReload = CO_RIGinfo.Rig_Attrib_DamageReload_Str[RIGID, currentReloadLevel];

        Debug.Log("----------- >>> " + partValue);
        Debug.Log("----------- >>> " + partReload);

        string[] vals = partValue.Split('|');
        string[] reload = partReload.Split('|');

        if (vals.Length > 0)
        {
            // Each value is damage divided by reload, to one decimal, or "N/A" when damage is 0.
            // Example: "30|0|12" over "2|1|4" shows 15.0, N/A and 3.0.
            Selected_Rig_Melee_Damage.text = float.Parse(vals[0], CultureInfo.InvariantCulture) == 0? "N/A": (float.Parse(vals[0], CultureInfo.InvariantCulture) / float.Parse(reload[0], CultureInfo.InvariantCulture)).ToString("F1");
            Selected_Rig_Cannon_Damage.text = float.Parse(vals[1], CultureInfo.InvariantCulture) == 0 ? "N/A" : (float.Parse(vals[1], CultureInfo.InvariantCulture) / float.Parse(reload[1], CultureInfo.InvariantCulture)).ToString("F1");
            Selected_Rig_Rocket_Damage.text = float.Parse(vals[2], CultureInfo.InvariantCulture) == 0 ? "N/A" : (float.Parse(vals[2], CultureInfo.InvariantCulture) / float.Parse(reload[2], CultureInfo.InvariantCulture)).ToString("F1");
        }
    }
    private void ResetFieldEffectStats()
    {
        for (int i = 0; i < FieldEffectStats.Length; i++)
        {
            NGUITools.SetActive(FieldEffectStats[i].gameObject, false);
        }
    }
    public void ShowFieldEffectStats(string strVal)
    {
        // Hides every stat label, then shows one per piece; strVal must not split into more pieces
        // than FieldEffectStats has labels.
        string[] strArr = strVal.Split('|');
        ResetFieldEffectStats();
        for (int i = 0; i < strArr.Length; i++)
        {            
            NGUITools.SetActive(FieldEffectStats[i].gameObject, true);
            FieldEffectStats[i].text = strArr[i];
        }
    }
 
    public void ShowUpgradeAttribValues(string title, string value, string cost, string ValueTitle) {
        NGUITools.SetActive(SelectCostLabel.gameObject, true);
        NGUITools.SetActive(Select_EffectValueTitle.gameObject, true);
        SelectAttribTitle.text = title;        
        SelecteAttibuteAmount.text = value;        
        SelecteAttibuteCost.text = cost;
        Select_EffectValueTitle.text = ValueTitle;
    }

    public void ResetSelectAttribButton() {
        // All six groups are cleared first, then each gets the rig's saved level for its
        // attribute.
        ArmorUpgradesHandler.ResetButtons();
        SpeedUpgradesHandler.ResetButtons();
        TotalDamageUpgradesHandler.ResetButtons();
        ReloadSpeedsHandler.ResetButtons();
        FieldEffectHandler.ResetButtons();
        EffectReloadHandler.ResetButtons();
        ArmorUpgradesHandler.Set_UpgradeIndicator(ApplicationManager.current.dataManager.GetRigCurrentLevel_Attrib(SelectedRigID, DataManager.RIG_ATTRIBUTES.ARMOR)); 
        SpeedUpgradesHandler.Set_UpgradeIndicator(ApplicationManager.current.dataManager.GetRigCurrentLevel_Attrib(SelectedRigID, DataManager.RIG_ATTRIBUTES.SPEED));
        TotalDamageUpgradesHandler.Set_UpgradeIndicator(ApplicationManager.current.dataManager.GetRigCurrentLevel_Attrib(SelectedRigID, DataManager.RIG_ATTRIBUTES.TOTAL_DAMAGE));
        ReloadSpeedsHandler.Set_UpgradeIndicator(ApplicationManager.current.dataManager.GetRigCurrentLevel_Attrib(SelectedRigID, DataManager.RIG_ATTRIBUTES.RELOAD_SPEED));
        FieldEffectHandler.Set_UpgradeIndicator(ApplicationManager.current.dataManager.GetRigCurrentLevel_Attrib(SelectedRigID, DataManager.RIG_ATTRIBUTES.FIELD_EFFECT));
        EffectReloadHandler.Set_UpgradeIndicator(ApplicationManager.current.dataManager.GetRigCurrentLevel_Attrib(SelectedRigID, DataManager.RIG_ATTRIBUTES.EFFECT_RELOAD)); 
    }

    public bool ifCOReadyToSelect(int COID) {
        // A rig already on the selected team is not offered again; otherwise it must be owned. A
        // match also stores the ID in SelectedRigID.
        if (COID == teamArr[SelectedTeamID])
        {
            return false;
        }

        for(int i=0; i < availableCOs.Length; i++)
        {
            if (availableCOs[i] == COID){
                SelectedRigID = COID;
                return true;
            }
        }        
        return false;
    }

    public bool ifCOEligible(int COID)
    {
        // Same ownership test without the team check; gates upgrade purchases.
        for (int i = 0; i < availableCOs.Length; i++)
        {
            if (availableCOs[i] == COID)
            {
                SelectedRigID = COID;
                return true;
            }
        }
        return false;
    }

    void GetUnlockedCOs()
    {
        int baseArrayCount = 3;
        string coList = _dataManager.GetPurchasedRigs();
        string[] coArr = null;

        // A null or empty purchase list leaves only the three base rigs. Example: "4,7" gives {0,
        // 1, 2, 4, 7}; repeated IDs are kept as they are.
        if(coList != null && coList.Length > 0) {
            coArr = coList.Split(',');


            baseArrayCount += coArr.Length;
        }
        
        availableCOs  = new int[baseArrayCount];
        availableCOs[0] = 0;
        availableCOs[1] = 1;
        availableCOs[2] = 2;
        if (coArr != null)
        {
            for (int i = 0; i < coArr.Length; i++)
            {
                availableCOs[i + 3] = int.Parse(coArr[i]);
            }
        }
    }
		
	private void ResetTeamSelection(){
		for (int i = 0; i < TeamSelections.Length; i++) {
			TeamSelections [i].Background.color = new Color(1.0f, 1.0f, 1.0f, 1);
		}		
	}

    #region Button Callbacks

    protected void GoBackToCampaign()
    {
        Application.LoadLevel("CampaignNew");
    }
    protected void SwitchRooms()
    {
        Application.LoadLevel("co_GUI");
    }

    protected void SelectedTeam(GameObject obj)
    {
        // Parent names like "Team02" give digit 2 and index 1; only one digit after "Team0" is
        // read.
        SelectedTeamID =int.Parse( obj.transform.parent.name.Substring("Team0".Length, 1)) - 1;
        ResetTeamSelection();
        TeamSelections[SelectedTeamID].Background.color = new Color(0.0f, 0.329f, 0.995f, 1);


    }

    /// <summary>
    /// A tapped step that is ready (the one after the rig's saved level) is highlighted, and its
    /// attribute, value at that level and cost are shown.
    /// </summary>
    protected void SelectAttribUpgrade(GameObject obj)
    {
        RigUpgradeButton button = obj.GetComponent<RigUpgradeButton>();
        if (!button.isReadyToUpgrade)
        {
            return;
        }
        // Clears every group first so only the tapped step shows as selected.
        ResetSelectAttribButton();
        button.SelectedToUpgrade();
        SelectedAttrib = button;
        int level = _dataManager.GetRigCurrentLevel_Attrib(SelectedRigID, button.AttribType);
        // Picked by the enum's integer value, so this order has to match
        // DataManager.RIG_ATTRIBUTES.
        float[][,] values = { CO_RIGinfo.Rig_Attrib_Speeds, CO_RIGinfo.Rig_Attrib_Armor, CO_RIGinfo.Rig_Attrib_Damage,
            CO_RIGinfo.Rig_Attrib_Reload, CO_RIGinfo.Rig_Attrib_FieldEffect, CO_RIGinfo.Rig_Attrib_FieldEffectRecharge };
        // Shows the next level's value and the cost listed for the current level, which depends
        // only on level, not on the rig. Example: saved level 2 shows value column 3, cost entry 2
        // and "LEVEL 3".
        ShowUpgradeAttribValues(button.AttribType.ToString().Replace('_', ' '), values[(int)button.AttribType][SelectedRigID, level + 1].ToString(),
            CO_RIGinfo.Rig_Attrib_Costs[level].ToString(), "LEVEL " + (level + 1));
    }

    /// <summary>
    /// Buys the highlighted step for an owned rig when the nitrus covers its cost.
    /// </summary>
    protected void ConfirmAttribUpgrade()
    {
        if (SelectedAttrib == null || !ifCOEligible(SelectedRigID))
        {
            return;
        }
        int level = _dataManager.GetRigCurrentLevel_Attrib(SelectedRigID, SelectedAttrib.AttribType);
        int cost = CO_RIGinfo.Rig_Attrib_Costs[level];
        // Not enough nitrus: nothing is paid or saved and the highlight stays.
        if (_dataManager.NitrousPerSlot < cost)
        {
            return;
        }
        // The cost is passed as a negative amount; the new level is saved next and the label
        // re-read from the data manager.
        _dataManager.SetNitrous(-cost);
        _dataManager.Set_Rig_Attribute(SelectedRigID, SelectedAttrib.AttribType, level + 1);
        AudioManagerRigRoom.current.AU_ConfirmUpgrade();
        NitusAmount.text = _dataManager.NitrousPerSlot.ToString();
        hideLables();
        SelectedAttrib = null;
        ResetSelectAttribButton();
    }

    protected void SelectTheCOForCurrentTeam()
    {
        int existingCOID = _dataManager.GetTeamData(ApplicationManager.HERO_TYPE.RIGG, SelectedTeamID);
     
        // Swap first so no other slot keeps the chosen rig, then save it to this slot and rebuild
        // the room, which also resets the shown rig to team 1's.
        ToggleTeamCO(SelectedRigID, existingCOID);

        _dataManager.SetTeams(ApplicationManager.HERO_TYPE.RIGG, SelectedTeamID, SelectedRigID);
        InitOfficersDen();
    }

    /// <summary>
    /// Any other slot holding NewCO gets OldCO. Example: teams [0,1,2], slot 0 selected, rig 2
    /// chosen: slot 2 gets 0, then slot 0 gets 2, giving [2,1,0].
    /// </summary>
    void ToggleTeamCO(int NewCO, int OldCO) {
        int[] teamList = _dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.RIGG);
            
        for(int i=0; i<UnlockTeamsAllowedPerLevel; i++) {
            if(i != SelectedTeamID && teamList[i] == NewCO) {
                _dataManager.SetTeams(ApplicationManager.HERO_TYPE.RIGG, i, OldCO);
            }
        }
    }
    /// <summary>
    /// If an earlier slot already holds COID, the first available rig not used by earlier slots
    /// replaces it and is saved; only slots 1 and 2 search. Example: [1,1,2] at slot 1 picks 0,
    /// giving [1,0,2]. If no rig fits, COID comes back unchanged.
    /// </summary>
    int findUnusedCO(int teamIDx, int COID) {
        int resutlID = COID;
        bool foundSame = false;
        teamArr = _dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.RIGG);
        for (int i = 0; i < teamIDx; i++)
        {
            if (teamArr[i] == COID)
            {
                foundSame = true;
            }
        }
        if (foundSame)
        {
            for (int j = 0; j < availableCOs.Length; j++)
            {
                if (teamIDx == 2)
                {
                    if (teamArr[0] != availableCOs[j] && teamArr[1] != availableCOs[j])
                    {
                        resutlID = availableCOs[j];
                        break;
                    }
                }
                else if (teamIDx == 1)
                {
                    if (teamArr[0] != availableCOs[j])
                    {
                        resutlID = availableCOs[j];
                        break;
                    }
                }
                
            }
        }

        if (resutlID != COID)
        {
            _dataManager.SetTeams(ApplicationManager.HERO_TYPE.RIGG, teamIDx, resutlID);
        }
        return resutlID;
    }
    #endregion
}
