/*
 * Runs the Rig selection screen: which teams are unlocked, which Rig each team holds, which Rigs
 * are owned, and the special attack upgrade level of the shown Rig. Start calls InitRIGData, which
 * works out the unlocked teams from the last level played and tints the owned Rigs. It then
 * resolves duplicate picks through findUnusedRig, labels each held Rig with its team number and
 * fills the TeamHolder panels. Rig and team indexes are parsed from GameObject names, and team
 * assignments and upgrades are read and written through DataManager. SetRIGtoTeam swaps
 * assignments so no two teams share a Rig, then rebuilds everything with InitRIGData.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RIGUIController : CO_RIGinfo
{
	/// <summary>
	/// Fixed sizes: three team toggles and ten Rig toggles, matching the team loops and
	/// ResetRigSelection's ten-step loop.
	/// </summary>
	public UICheckbox[] Teams = new UICheckbox[3];
	public UICheckbox[] RIGs = new UICheckbox[10];
	public UILabel[] RIG_AttrLbls;
	public UISprite RIG_Sprite;
    
	public UICheckbox[] RIG_SPupgradeLevels;
	public UILabel[] RIG_SPLabels;
	
	private List<UILabel> TeamLabels = new List<UILabel>();
	private GameObject currentRIG;
	
	public TeamHolder[] TeamInfo = new TeamHolder[3];
	
	/// <summary>
	/// The team whose Rig is being edited; it stays 0 until OnTeamClick parses a team object's
	/// name.
	/// </summary>
	private int TeamIndex;
	private ApplicationManager _appManager;
	private DataManager _dataManager;

	private int LevelsCompleted;
	private int unlockedTeams;
	/// <summary>
	/// Rig ids the player can select: 0, 1 and 2 always, then any purchased ids. GetUnlockedCOs
	/// rebuilds this array.
	/// </summary>
	private int[] availableCOs;
	
	private GameObject currentRig;
	
	

	public UIImageButton BtnSelect;
	public UIImageButton BtnBuy;
	public UIImageButton BtnUpgrade;
	
	private const int MAX_UPGRADE_LEVEL = 6;
	private const int MAX_TEAM_COUNT = 3;
	void Start()
	{
		_appManager = ApplicationManager.current;
		_dataManager = _appManager.dataManager;
		
		
		InitRIGData();

		int _rigID = _dataManager.GetTeamData (ApplicationManager.HERO_TYPE.RIGG, TeamIndex);

		SetCurrentRIG(RIGs[_rigID].gameObject);
	}
	
	void InitRIGData()
	{

		// get the levels completed from the data manager
		LevelsCompleted = _dataManager.LastLevelPlayed_OnSlot;
		
		//get the number of unlocked teams based on levels completed
		unlockedTeams = ApplicationManager.TeamsAllowedPerLevel[LevelsCompleted];
		
		
		//enable the colliders of teams based on unlocked teams
		Teams[0].collider.enabled = false;
		Teams[1].collider.enabled = false;
		Teams[2].collider.enabled = false;
		
		
		// A value outside 1 to 3 leaves all three colliders off and hides no holder.
		switch(unlockedTeams)
		{
		case 1 :
			Teams[0].collider.enabled = true;
			TeamInfo[1].gameObject.SetActive(false);
			TeamInfo[2].gameObject.SetActive(false);
			break;
		case 2 :
			Teams[0].collider.enabled = true;
			Teams[1].collider.enabled = true;
			TeamInfo[2].gameObject.SetActive(false);
			break;
		case 3 :
			Teams[0].collider.enabled = true;
			Teams[1].collider.enabled = true;
			Teams[2].collider.enabled = true;
			break;
		}

		for(int x = 0 ; x < MAX_TEAM_COUNT ; x++)
		{
			// Refreshes each team button's tint to match whether its collider was enabled.
			Teams[x].GetComponent<UIButton>().UpdateColor(Teams[x].collider.enabled, true);
		}
		//reset the team labels
		
		ResetRigSelection();
		

		
		//loop through the unlocked teams and get set their team labels
		for(int i = 0; i < unlockedTeams; i++)
		{
			// This loop runs before the labelling loop, so any reassignment that findUnusedRig
			// writes back is what the labels and holders then read.
			int rigID = _dataManager.GetTeamData (ApplicationManager.HERO_TYPE.RIGG, i);
			Debug.Log ("Team " + i + " : RigID : " + rigID);
			int unusedCOID = findUnusedRig(i, rigID);
			
			Debug.Log ("unusedCOID :::: " + unusedCOID);
			
		}
		
		
		
		// set the team labels
		for(int i = 0; i < unlockedTeams; i++)
		{
			int rigID = _dataManager.GetTeamData (ApplicationManager.HERO_TYPE.RIGG, i);
			
			
			// Only the held Rig's checkbox gets the team number, shown one-based: team 0 shows 1.
			for(int j = 0 ; j < RIGs.Length ; j++)
			{
				
				if(j == rigID)
				{
					
					(RIGs[j]).transform.FindChild("TeamNo").GetComponent<UILabel>().text = (i+1).ToString();
					NGUITools.SetActive((RIGs[j]).transform.FindChild("TeamNo").gameObject,true);
					break;
				}
			}
		}
		
		
		// fill team holders
		FillTeamHolder();
	}
	
	/// <summary>
	/// Clears and hides the TeamNo label on all ten Rig checkboxes and tints the background of each
	/// available Rig cyan. It rebuilds availableCOs first, so the tint uses a fresh list.
	/// </summary>
	void ResetRigSelection()
	{
		GetUnlockedCOs();
		//reset the lables to RIG lables and empty text to team lables as well as the color to grey
		for(int i = 0 ; i < 10 ; i++)
		{
			
			UICheckbox rig = (RIGs[i]);
			
			UILabel tl = ((RIGs[i])).transform.FindChild("TeamNo").GetComponent<UILabel>();
			
			tl.text = string.Empty;
			NGUITools.SetActive(tl.gameObject,false);
			//loop through the availble co's and set the color of those buttons to blueish green
			for(int j = 0 ; j < availableCOs.Length ; j++)
			{
				if(availableCOs[j] == i)
				{
					
					
					UISprite bg = rig.transform.FindChild("Background").GetComponent<UISprite>();
					bg.color = Color.cyan;
					
				}
				
			}
			
			
		}
	}
	
	/// <summary>
	/// Builds availableCOs from the three built-in ids plus the comma-separated purchase string.
	/// "4,7" gives {0, 1, 2, 4, 7}, and a null or empty string gives {0, 1, 2}. int.Parse throws on
	/// any entry that is not a number.
	/// </summary>
	void GetUnlockedCOs()
	{
		int totalCOS = 3;//Native COs
		
		string JSON_Rigs_string = _dataManager.GetPurchasedRigs();
		string[] pur_RigIDs = null;
		if(JSON_Rigs_string != null && JSON_Rigs_string.Length > 0)
		{
			pur_RigIDs = _dataManager.GetPurchasedRigs().Split(new char[]{','});
			
			totalCOS += pur_RigIDs.Length;
		}
		
			
		availableCOs = new int[totalCOS];
		availableCOs[0] = 0;
		availableCOs[1] = 1;
		availableCOs[2] = 2;
		if(pur_RigIDs != null)
		{
			for(int i = 0 ; i < pur_RigIDs.Length ; i++)
			{
				availableCOs[3+i] = int.Parse(pur_RigIDs[i]);
			}	
		}
		
		
	}
	
	/// <summary>
	/// Returns the Rig for team teamIDx, replacing it when an earlier team already holds the same
	/// id. The replacement is the first available id not held by team 0, or, for team 2, by neither
	/// team 0 nor team 1; if none qualifies, the id stays. Example: teams holding 0 and 0 move team
	/// 1 to 1. Team 0 never changes because no team precedes it, and DataManager is only written
	/// when the id changed.
	/// </summary>
	private int findUnusedRig( int teamIDx , int RIGID)
	{
		
		int unusedRig = RIGID;
		bool foundDuplicate = false;
		int[] TeamArray = _dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.RIGG);
		for(int i = 0 ; i < teamIDx ; i++)
		{
			if(TeamArray[i] == RIGID)
			{
				foundDuplicate = true;
			}
		}
		
		if(foundDuplicate)
		{
			for(int i = 0 ; i < availableCOs.Length ; i++)
			{
				
				if(teamIDx == 2)
				{
					if(TeamArray[0] != availableCOs[i] && TeamArray[1] != availableCOs[i])
					{
						unusedRig = availableCOs[i];
						break;
					}
					
				}
				else
				{
					if(teamIDx == 1)
					{
						if(TeamArray[0] != availableCOs[i])
						{
							unusedRig = availableCOs[i];
							break;
						}
					}
				}
			}
		}
		
		
		// Assign New Rig That is Available
		if(unusedRig != RIGID){
			_dataManager.SetTeams(ApplicationManager.HERO_TYPE.RIGG, teamIDx, unusedRig);
		}
		
		return unusedRig;
	}
	
	/// <summary>
	/// Fills holders only for unlocked teams. Sprite names pad ids to two digits: id 3 gives
	/// "CO04", and id 9 gives "CO_SP10" and "RIG10" without an extra zero.
	/// </summary>
	void FillTeamHolder()
	{
		int[] TeamArray_CO = _dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.CO);
		int[] TeamArray_Rig = _dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.RIGG);
		
		for(int i = 0 ; i < unlockedTeams ; i++)
		{
							
			TeamHolder t1 = TeamInfo[i];
			
			t1.TeamCO_Sprite.spriteName	= "CO" + (TeamArray_CO[i]+1).ToString("D2");
			if(TeamArray_CO[i] == 9){
				t1.TeamCO_SP_Sprite.spriteName = "CO_SP" + (TeamArray_CO[i]+1).ToString();
			}else{
				t1.TeamCO_SP_Sprite.spriteName = "CO_SP0" + (TeamArray_CO[i]+1).ToString();
			}
			t1.TeamRIG_Sprite.spriteName = "RIG" + (TeamArray_Rig[i]+1).ToString("D2");
			if(TeamArray_Rig[i] == 9){
				t1.TeamRIG_SP_Sprite.spriteName = "RIG_SP" + (TeamArray_Rig[i]+1).ToString();
			}else{
				t1.TeamRIG_SP_Sprite.spriteName = "RIG_SP0" + (TeamArray_Rig[i]+1).ToString();
			}

			// Column 1 of the team's CO_Attrs row fills the field effect label.
			t1.TeamCO_FE_Label.text = CO_Attrs[TeamArray_CO[i], 1];
			
			// Upgrade levels are stored per hero id, not per team, so two teams showing the same
			// hero show the same level.
			int RigUpgradeLevel = _dataManager.GetHeroUpgrade(ApplicationManager.HERO_TYPE.RIGG , TeamArray_Rig[i]);
			int COUpgradeLevel = _dataManager.GetHeroUpgrade(ApplicationManager.HERO_TYPE.CO , TeamArray_CO[i]);
			
			t1.TeamCO_SPupgrade_Label.text = COUpgradeLevel.ToString();
			t1.TeamRIG_SPupgrade_Label.text = RigUpgradeLevel.ToString();
			
		}
		
	}
	
	/// <summary>
	/// Shows a Rig as current. The id comes from the two characters after "RIG" in the object name,
	/// so "RIG03" gives 2. Owned Rigs get the Select and Upgrade buttons, and others get only Buy.
	/// The Rig's own checkbox collider is turned on, then its attributes and upgrade slots are
	/// shown.
	/// </summary>
	private void SetCurrentRIG(GameObject _rig)
	{
		currentRig = _rig;
		int _rigIdx = int.Parse(currentRig.name.Substring("RIG".Length,2)) - 1;
		Debug.Log ("Rigindex ----------  "+_rigIdx);
		
		bool _rigFound = false;
		//going through the available co's to see if the selected co is in the available co-s
		for(int i = 0 ; i < availableCOs.Length ; i++)
		{
			Debug.Log (_rigIdx+" ----- Rigindex ----------  "+availableCOs[i]);
			if(_rigIdx == availableCOs[i])
			{
				
				_rigFound = true;
			}
			
		}
		Debug.Log ("found ::::: "+_rigFound);
		//if the rig is found in the list of available rigs then set the select button and hide the buy button		
		if(_rigFound)
		{
			NGUITools.SetActive(BtnSelect.gameObject,true);
			NGUITools.SetActive(BtnBuy.gameObject,false);
			NGUITools.SetActive(BtnUpgrade.gameObject,true);
		}else{
			NGUITools.SetActive(BtnBuy.gameObject,true);
			NGUITools.SetActive(BtnSelect.gameObject,false);
			NGUITools.SetActive(BtnUpgrade.gameObject,false);
		}
		
		
		
		UICheckbox rig = RIGs[_rigIdx];
		rig.collider.enabled = true;
		rig.GetComponent<UIButton>().UpdateColor(rig.collider.enabled, true);
		
		//display the rig labels on the left
		DisplayRIGinfo(currentRig);
		
		// Special Attack upgrades
		SetSpecialAttackUpgrades(_rigIdx);
	}

	/// <summary>
	/// Assigns the shown Rig to TeamIndex. ToggleTeamRig runs before SetTeams, while the old id can
	/// still be read, so a team that held the new Rig gets the old one. With team 0 on 2 and team 1
	/// on 5, giving 5 to team 0 moves 2 to team 1.
	/// </summary>
	protected void SetRIGtoTeam()
	{
		int _rigIdx = int.Parse(currentRig.name.Substring("RIG".Length,2)) - 1;
		
		int oldRigID = _dataManager.GetTeamData (ApplicationManager.HERO_TYPE.RIGG, TeamIndex);
		
		ToggleTeamRig (_rigIdx, oldRigID);
		
		_dataManager.SetTeams (ApplicationManager.HERO_TYPE.RIGG, TeamIndex, _rigIdx);
		
		InitRIGData();
	}
	
	/// <summary>
	/// Copies the Rig's RIG_Attrs row into the labels, one column per label, and reuses the
	/// checkbox background sprite as the large image.
	/// </summary>
	private void DisplayRIGinfo(GameObject _currentRIG)
	{
		int _rigIdx = int.Parse(_currentRIG.name.Substring("RIG".Length,2)) - 1;
		
		for(int i = 0 ; i < RIG_AttrLbls.Length ; i++)
		{
			RIG_AttrLbls[i].text = RIG_Attrs[_rigIdx,i];
		}
		UISprite bg = _currentRIG.transform.FindChild("Background").gameObject.GetComponent<UISprite>();
		
		RIG_Sprite.spriteName = bg.spriteName;
	}

	/// <summary>
	/// Sets up the six upgrade slots from the saved level. All slots are first switched off and
	/// given the Rig's sprite. At level 0 only slot 0 is clickable. At level n, slots below n are
	/// clickable with the checkbox off, slot n is clickable with the checkbox on, and slots above n
	/// stay off. Level 2 gives slots 0 and 1 clickable and checkbox-off and slot 2 open; level 6
	/// gives all six clickable and none open.
	/// </summary>
	private void SetSpecialAttackUpgrades(int Rigindex)
	{

		int upgradeLevel = _dataManager.GetHeroUpgrade(ApplicationManager.HERO_TYPE.RIGG , Rigindex);
		
		for(int i = 0 ; i < MAX_UPGRADE_LEVEL ; i++)
		{
			RIG_SPupgradeLevels[i].collider.enabled = false;
			RIG_SPupgradeLevels[i].GetComponent<UIButton>().UpdateColor(RIG_SPupgradeLevels[i].collider.enabled, true);
			
			RIG_SPupgradeLevels[i].enabled = false;
			UISprite t = RIG_SPupgradeLevels[i].transform.FindChild("Background").GetComponent<UISprite>();
			
			t.spriteName = "RIG_SP" + (Rigindex+1).ToString("D2");

		}
		
		if(upgradeLevel == 0)
		{
			RIG_SPupgradeLevels[0].collider.enabled = true;
			RIG_SPupgradeLevels[0].GetComponent<UIButton>().UpdateColor(true, true);
			RIG_SPupgradeLevels[0].enabled = true;
		}else
		{
			for(int i = 0 ; i < MAX_UPGRADE_LEVEL ; i++)
			{
				if(i < upgradeLevel)
				{
					RIG_SPupgradeLevels[i].collider.enabled = true;
					RIG_SPupgradeLevels[i].GetComponent<UIButton>().UpdateColor(true, true);
					RIG_SPupgradeLevels[i].enabled = false;
				}else if(i == upgradeLevel)
				{
					RIG_SPupgradeLevels[i].collider.enabled = true;
					RIG_SPupgradeLevels[i].GetComponent<UIButton>().UpdateColor(true, true);
					RIG_SPupgradeLevels[i].enabled = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Gives OldRigID to every other unlocked team that currently holds NewRigID; team TeamIndex
	/// itself is skipped.
	/// </summary>
	void ToggleTeamRig(int NewRigID , int OldRigID)
	{
		int[] TeamArray_Rig = _dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.RIGG);
		
		
		
		for(int i = 0 ; i < unlockedTeams ; i++)
		{
			
			if(i != TeamIndex)
			{
				if(TeamArray_Rig[i] == NewRigID)
				{
					_dataManager.SetTeams(ApplicationManager.HERO_TYPE.RIGG, i, OldRigID);
				}
			}
		}
			
	}
	
	/// <summary>
	/// Raises the level by one, up to MAX_UPGRADE_LEVEL. The holders are refilled afterwards so the
	/// team summary matches.
	/// </summary>
	private void UpgradeSpecialAttack()
	{
		
		// The index is parsed from the current Rig's name, as in SetCurrentRIG; at
		// MAX_UPGRADE_LEVEL nothing is saved or redrawn.
		int heroIndex = int.Parse(currentRig.name.Substring("RIG".Length,2)) - 1;
		int upgradeLevel = _dataManager.GetHeroUpgrade(ApplicationManager.HERO_TYPE.RIGG , heroIndex);
		if (upgradeLevel >= MAX_UPGRADE_LEVEL)
			return;
		
		upgradeLevel++;
		_dataManager.SetHeroUpgrade(ApplicationManager.HERO_TYPE.RIGG , heroIndex , upgradeLevel);
		
		SetSpecialAttackUpgrades(heroIndex);
		
		FillTeamHolder();
	}
	
	void OnTeamClick(GameObject _team)
	{
		// The digit after "Team" is one-based: "Team2" gives TeamIndex 1, and then that team's
		// saved Rig is shown.
		TeamIndex = int.Parse(_team.name.Substring("Team".Length,1))-1;
		

		
		int rigIndex =_dataManager.GetTeamData (ApplicationManager.HERO_TYPE.RIGG, TeamIndex);
		UICheckbox rig = RIGs[rigIndex];
		
		SetCurrentRIG(rig.gameObject);
		
		print(TeamIndex);
		
		
	}
	
	/// <summary>
	/// Scenes are loaded by name, so these strings must match scene names in the build.
	/// </summary>
	void LoadCampaign()
	{
		Application.LoadLevel("CampaignNew");
	}
	void LoadCO()
	{
		Application.LoadLevel("CO_Fonts");
	}
	
	protected void BuyRig()
	{
    }
}
