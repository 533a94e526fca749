/*
 * Manages an officers' den screen where each unlocked team is assigned one commanding officer. On
 * Start it reads the last level played to get the number of unlocked teams, builds the list of
 * available officers (three defaults plus purchased ones), sets every officer unit to disabled,
 * available or assigned, and shows the details of the first team's officer. The player picks a
 * team, then confirms the officer currently shown. That officer replaces the team's old one, and
 * any other team holding it receives the old one. The change is saved and the whole screen is
 * rebuilt.
 */
using UnityEngine;

public class OfficersDenController : MonoBehaviour
{
	// - Member variables
	#region MEMORY_VARIABLES

	private const int MAX_CO_COUNT = 10;
	private const int MAX_TEAM_COUNT = 3;

	private ApplicationManager _appManager;
	private DataManager _dataManager;

	// CONTROLLER
	public OfficersTeamSelection[] TeamSelections;
	public OfficersCoUnitController[] Officers;
	public OfficersTeamInfoSection[] TeamInfo;
	
	// CO INFO
	public UILabel Selected_CO_Title;
	public UISprite Selected_CO_Image;
	public UILabel Selected_CO_Desc;
	public UILabel Selected_FieldEffect;
	public UILabel Selected_PassiveEffect;
	public UILabel Selected_FieldEffect_Desc;
	public UILabel Selected_PassiveEffect_Desc;
	public UIButton Selected_COSelectBtn;

	public UISlider ExperienceBar;
	public UISlider FieldEffectBar;
	public UISlider PassiveEffectBar;

	public UILabel ExperienceAmount;
	public UILabel SelectedCO_ExperiencetillNextLevel;

	private int[]	availableCOs;
	private int UnlockTeamsAllowedPerLevel;

	private int SelectedTeamID;
	private int SelectedCO;

	private int[] teamArr;
	
	#endregion
	
	#region UNITY_INTERFACE
	
	private void Start(){
		_dataManager = ApplicationManager.current.dataManager;
		InitOfficersDen();
	}
	
	#endregion
	
	#region CUSTOM_INTERFACE

	private void InitOfficersDen(){
		int LastLevelPlayed = _dataManager.LastLevelPlayed_OnSlot;
		// The team count is looked up by level index and drives the loops below, so it must not
		// exceed the lengths of TeamSelections, TeamInfo or the saved team array.
		UnlockTeamsAllowedPerLevel = ApplicationManager.TeamsAllowedPerLevel[LastLevelPlayed];
		
		for(int i=0; i < UnlockTeamsAllowedPerLevel; ++i){
			TeamSelections[i].MakeActive();
			TeamInfo[i].MakeActive(i);
		}
		
		// SelectedTeamID starts at 0, so the first team is highlighted at start, and after a
		// rebuild the team just edited stays highlighted.
		TeamSelections[SelectedTeamID].Background.color = new Color(0f, 0.329f, 0.995f, 1f);
		
		// Order matters: SetCOStatus needs availableCOs, and FillSelectedCOInfo needs the teamArr
		// filled by SetCOStatus.
		GetUnlockedCOs();
		SetCOStatus();
		FillSelectedCOInfo(teamArr[0]);
		
	}
	
	private void SetCOStatus()
	{
		teamArr = _dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.CO);
		
		//Clear status
		for(int i = 0; i < Officers.Length; ++i)
		{
			Officers[i].DisableUnit();
		}
		
		//Set available CO
		for(int i = 0; i < availableCOs.Length; ++i)
		{
			// Officer ids are used directly as indices into Officers, so every available id must
			// be below Officers.Length.
			Officers[availableCOs[i]].MakeAvailable();
		}
		
		for(int tmID = 0; tmID < UnlockTeamsAllowedPerLevel; ++tmID){
			int COID = teamArr[tmID];
			// findUnusedCO may replace a duplicate officer, save the change and reload teamArr
			// before it returns.
			int CO = findUnusedCO(tmID, COID);
			Officers[CO].EnableUnit(tmID);
		}
	}
	//===================CO_STATUS_SETTINGS =========================
	//===============================================================

	public void FillSelectedCOInfo(int COID){
		Selected_CO_Desc.text =  COinfo.CO_Attrs[COID, 3] + "\n\n" + COinfo.CO_Attrs[COID, 4];
		Selected_CO_Title.text =  COinfo.CO_Attrs[COID, 0];
		Selected_FieldEffect.text =  COinfo.CO_Attrs[COID, 1];
		Selected_PassiveEffect.text =  COinfo.CO_Attrs[COID, 2];
		
		Selected_FieldEffect_Desc.text =  COinfo.CO_Attrs[COID, 5];
		Selected_PassiveEffect_Desc.text =  COinfo.CO_Attrs[COID, 6];

		// ifCOReadyToSelect also stores COID in SelectedCO when it returns true, which fixes the
		// officer that SelectTheCOForCurrentTeam will assign.
		NGUITools.SetActive(Selected_COSelectBtn.gameObject, ifCOReadyToSelect(COID));
		
		// CO EXPERIENCE INFO
		//---------------------
		int expLevel = ApplicationManager.current.dataManager.GetExperienceLevel(COID);
		int points = ApplicationManager.current.dataManager.GetExperiencePoints(COID);
		int pointsTillNextLevel = ApplicationManager.current.GetMaxExperiencePoints(expLevel) - (int)(points);
		SelectedCO_ExperiencetillNextLevel.text = ""+pointsTillNextLevel;
		
		// The bar fills one percent per level and the label is one-based, e.g. expLevel 24 gives
		// 0.24 and "25".
		float expVal = expLevel * 0.01f;
		ExperienceBar.sliderValue = expVal;
		ExperienceAmount.text = (expLevel+1).ToString("D2");
		
		//---------------------
		// CO FIELD & PASSIVE STATS
		int fieldStep = 0;
		int passiveStep = 0;
		// Every ten levels add one step, and an odd step count gives the field bar the extra step.
		// For example, expLevel 29 gives COStep 3, so field is 2 and passive is 1, and the bars
		// read 0.4 and 0.2.
		int COStep = (int)((expLevel + 1) * 0.1f);
		if(COStep % 2 == 0)
		{
			fieldStep = passiveStep = COStep/2;
		}
		else
		{
			fieldStep = (COStep-1) / 2 + 1;
			passiveStep = fieldStep - 1;
		}
		
		FieldEffectBar.sliderValue = 0.2f * fieldStep;
		PassiveEffectBar.sliderValue = 0.2f * passiveStep;
	}
	
	public bool ifCOReadyToSelect(int COID){
		// An officer that already leads the selected team cannot be picked again.
		if(COID == teamArr[SelectedTeamID])
			return false;
		
		for(int i = 0; i < availableCOs.Length; ++i)
		{
			if(availableCOs[i] == COID)
			{
				SelectedCO = COID;
				return true;
			}
		}
		return false;
	}
	
	private void GetUnlockedCOs(){
		// Officers 0, 1 and 2 are always available. Purchased ids come as a comma-separated string
		// and are appended after them, and int.Parse throws on any non-numeric entry.
		int COCount = 3;
		string purchased = _dataManager.GetPurchasedCO();
		string[] purchaseList = null;
		if(purchased != null && purchased.Length > 0){
			purchaseList = _dataManager.GetPurchasedCO().Split(',');
			COCount += purchaseList.Length;
		}
		availableCOs = new int[COCount];
		
		availableCOs[0] = 0;
		availableCOs[1] = 1;
		availableCOs[2] = 2;
		if(purchaseList != null){
			for(int i = 0; i < purchaseList.Length; ++i){
				availableCOs[i + 3] = int.Parse(purchaseList[i]);	
			}
		}
	}
	
	private void ResetTeamSelection(){
		for(int i = 0; i < TeamSelections.Length; ++i)
		{
			TeamSelections[i].Background.color = new Color(1f, 1f, 1f, 1f);
		}
	}
	
	//================== SCENE CONTROLS =====================
	//=======================================================
	protected void GoBackToCampaign(){
		UnityEngine.Application.LoadLevel("CampaignNew");
	}
	protected void SwitchRooms(){
		UnityEngine.Application.LoadLevel("rig_GUI");
	}
	//================== TEAM CONTROLS ==========================
	protected void SelectedTeam(GameObject obj){
		// Reads the single character after "Team0" in the parent's name, so "Team01" gives index
		// 0.
		SelectedTeamID = int.Parse(obj.transform.parent.name.Substring("Team0".Length,1)) - 1;
		
		ResetTeamSelection();
		TeamSelections[SelectedTeamID].Background.color = new Color(0f, 0.329f, 0.995f, 1f);
	}
	
	protected void SelectTheCOForCurrentTeam(){
		int OldCO = _dataManager.GetTeamData(ApplicationManager.HERO_TYPE.CO, SelectedTeamID);
		// The swap runs before the save so that another team holding the new officer gets the old
		// one. The screen is then rebuilt from the stored data.
		ToggleTeamCO(SelectedCO, OldCO);
		
		_dataManager.SetTeams(ApplicationManager.HERO_TYPE.CO, SelectedTeamID, SelectedCO);
		InitOfficersDen();
	}
	
	private void ToggleTeamCO(int NewCO, int OldCO){
		// This local array hides the teamArr field.
		int[] teamArr = _dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.CO);
		
		for(int i = 0; i < UnlockTeamsAllowedPerLevel; ++i){
			if(i == SelectedTeamID) continue;
			if(teamArr[i] == NewCO){
				_dataManager.SetTeams(ApplicationManager.HERO_TYPE.CO, i, OldCO);
			}
		}
	}
	
	/// <summary>
	/// If an earlier team already has COID, the first available officer that no earlier team uses
	/// is taken instead. For example, with teams {1,1,2}, team 1 becomes 0. Only teams 1 and 2 are
	/// checked, and if nothing is free COID stays.
	/// </summary>
	private int findUnusedCO(int teamIDx, int COID){
		int CO = COID;
		// if an earlier team already uses this CO, pick another available one
		bool found = false;
		// Re-reads the assignments so that replacements saved for earlier teams are taken into
		// account.
		teamArr = _dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.CO);
		// check for availability
		for(int i = 0; i < teamIDx; ++i){
			if(teamArr[i] == COID){
				found = true;
			}
		}
		if(found){
			for(int i = 0; i < availableCOs.Length; ++i){
				if(teamIDx == 2)
				{
					if(teamArr[0] != availableCOs[i] && teamArr[1] != availableCOs[i]){
						CO = availableCOs[i];
						break;
					}
				}
				else if(teamIDx == 1)
				{
					if(teamArr[0] != availableCOs[i]){
						CO = availableCOs[i];
						break;
					}
				}
			}
		}
		
		if(CO != COID)
			_dataManager.SetTeams(ApplicationManager.HERO_TYPE.CO, teamIDx, CO);

		return CO;
	}
	#endregion
	
}
