using UnityEngine;
using System.Collections.Generic;

public class COUIController : CO_RIGinfo
{
	/// <summary>
	/// Hides the base value; SetSpecialAttackUpgrades reads slots 0 to 5, so CO_SPupgradeLevels
	/// needs at least six entries.
	/// </summary>
	private new const int MAX_UPGRADE_LEVEL = 6;
	private const int MAX_TEAM_COUNT = 3;
	public UICheckbox[] Teams = new UICheckbox[MAX_TEAM_COUNT];
	/// <summary>
	/// ResetCOSelection walks indices 0 to 9 directly, so all ten slots must be filled.
	/// </summary>
	public UICheckbox[] COs = new UICheckbox[10];
	public UILabel[] CO_AttrLbls;
	public UISprite CO_Sprite;
	public List<UICheckbox> Team_Defaults= new List<UICheckbox>();
	public UICheckbox[] CO_SPupgradeLevels;
	private List<UILabel> TeamLabels = new List<UILabel>();
	public UILabel[] CO_SPLabels;
	public TeamHolder[] TeamInfo= new TeamHolder[MAX_TEAM_COUNT];
	private GameObject currentCO;
	private int TeamIndex;
	private ApplicationManager _appManager;
	private DataManager _dataManager;
	private int LevelsCompleted;
	private int unlockedTeams;
	public UIImageButton BtnSelect;
	public UIImageButton BtnBuy;
	public UIImageButton BtnUpgrade;
	private int[] availableCOs;


	void Start()
	{
		_appManager = ApplicationManager.current;
		_dataManager = _appManager.dataManager;
		InitCOData();
		// TeamIndex is still 0 here, so the screen opens on team 1's CO.
		int _currentCOindx = _dataManager.GetTeamData(ApplicationManager.HERO_TYPE.CO, TeamIndex);
		SetCurrentCO(COs[_currentCOindx].gameObject);
	}

	/// <summary>
	/// Gets the teams unlocked and the previous CO selected.
	/// Locks/Unlocks every COCheckbox.
	/// </summary>
	void InitCOData()
	{
		LevelsCompleted = _dataManager.LastLevelPlayed_OnSlot;
		// Only values 1 to 3 enable any team; any other value leaves every team collider off.
		unlockedTeams = ApplicationManager.TeamsAllowedPerLevel[LevelsCompleted];
		// Everything starts locked so the switch only has to turn on the unlocked teams.
		Teams[0].collider.enabled = Teams[1].collider.enabled=Teams[2].collider.enabled=false;
		switch(unlockedTeams )
		{
		case 1:
			Teams[0].collider.enabled = true;
			TeamInfo[1].gameObject.SetActive(false);
			TeamInfo[2].gameObject.SetActive(false);
			break;
		case 2:
			Teams[0].collider.enabled = true;
			Teams[1].collider.enabled = true;
			TeamInfo[2].gameObject.SetActive(false);
		
			break;
		case 3:
			Teams[0].collider.enabled = true;
			Teams[1].collider.enabled = true;
			Teams[2].collider.enabled = true;
			break;
		}
		for(int i = 0; i < MAX_TEAM_COUNT; i++) //This will change the color the color of the team 
		{
			// The colour follows the collider so locked teams look greyed out.
			Teams[i].GetComponent<UIButton>().UpdateColor(Teams[i].collider.enabled, true);
		}

		// Must run before findUnusedCO because it fills availableCOs.
		ResetCOSelection();
		// Goes in team order, so each team is checked only against the teams before it.
		for(int i=0; i<unlockedTeams;i++)
		{
			int _currentCO = _dataManager.GetTeamData(ApplicationManager.HERO_TYPE.CO, i);
			Debug.Log("Team "+i+" : COID : "+_currentCO);
			int _newCO = findUnusedCO(i, _currentCO);
			Debug.Log("unusedCOID :::: "+_newCO);
		}
		for(int i = 0; i < unlockedTeams; i++) //This checks for unlocked Teams to display TeamUI in TeamCheckbox
		{
			int _coIndex = _dataManager.GetTeamData(ApplicationManager.HERO_TYPE.CO, i);
			// A saved CO id outside 0 to 9 matches nothing, so no TeamNo label is shown for that
			// team.
			for(int j = 0; j < COs.Length; j++)
			{
				if(j == _coIndex)
				{
					UICheckbox _co = COs[j];
					UILabel _lbl = _co.transform.FindChild("TeamNo").GetComponent<UILabel>();
					_lbl.text = (i+1).ToString();
					NGUITools.SetActive(_lbl.gameObject, true);
					break;
				}
			}
		}

		FillTeamHolder();
	}

	/// <summary>
	/// Team 0 is never changed. For team 1 or 2, a CO already used by an earlier team is swapped
	/// for the first available CO not used by those teams. availableCOs always holds 0, 1 and 2 and
	/// at most two are excluded, so a replacement always exists. Example: teams 0 and 1 both on 4,
	/// team 0 not on 0, so team 1 gets 0.
	/// </summary>
	int findUnusedCO(int teamIDx, int COID){
		int _newCOid = COID;
		bool foundOut =false;
		int[] _currentCOids = _dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.CO);
		for(int i=0;i<teamIDx;i++){
			if(_currentCOids[i] == COID)
				foundOut =true;
		}
		if(foundOut){
			for(int i=0;i<availableCOs.Length;i++){
				if(teamIDx==2){
					if(_currentCOids[0]!=availableCOs[i] && _currentCOids[1]!=availableCOs[i])
					{
						_newCOid = availableCOs[i];
						break;
					}
				}else if(teamIDx==1 && _currentCOids[0]!=availableCOs[i]){
					_newCOid = availableCOs[i];
					break;
				}
			}
		}
		// Saves only when the id changed, so non-duplicates cost no write.
		if(_newCOid != COID)
			_dataManager.SetTeams(ApplicationManager.HERO_TYPE.CO, teamIDx, _newCOid);
		return _newCOid;
	}



	//Fills Teams Holder with what CO/RIG/FE/Upgrades
	void FillTeamHolder()
	{
		int[] _COs = _dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.CO);
		int[] _RIGs = _dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.RIGG);
		for(int i = 0; i < unlockedTeams; i++)
		{
			TeamHolder _team = TeamInfo[i];
			// Sprite numbers are the id plus one, e.g. id 3 gives "CO04".
			_team.TeamCO_Sprite.spriteName = "CO"+ (_COs[i]+1).ToString("D2");
			// Id 9 needs no padding zero, so it gives "CO_SP10" rather than "CO_SP010".
			if(_COs[i]==9)
			{
				_team.TeamCO_SP_Sprite.spriteName = "CO_SP" + (_COs[i]+1).ToString();
			}
			else
			{
				_team.TeamCO_SP_Sprite.spriteName = "CO_SP0" + (_COs[i]+1).ToString();	
			}
			_team.TeamRIG_Sprite.spriteName = "RIG"+ (_RIGs[i]+1).ToString("D2");
			if(_RIGs[i]==9)
			{
				_team.TeamRIG_SP_Sprite.spriteName = "RIG_SP" + (_RIGs[i]+1).ToString();
			}
			else
			{
				_team.TeamRIG_SP_Sprite.spriteName = "RIG_SP0" + (_RIGs[i]+1).ToString();	
			}
			// Column 1 of the CO's CO_Attrs row fills the FE label.
			_team.TeamCO_FE_Label.text = CO_Attrs[_COs[i],1];
			int _rigUpgrade = _dataManager.GetHeroUpgrade(ApplicationManager.HERO_TYPE.RIGG, _RIGs[i]);
			int _coUpgrade = _dataManager.GetHeroUpgrade(ApplicationManager.HERO_TYPE.CO, _COs[i]);
			_team.TeamCO_SPupgrade_Label.text = _coUpgrade.ToString();
			_team.TeamRIG_SPupgrade_Label.text = _rigUpgrade.ToString();
			

		}
	}
/// <summary>
/// Result is {0,1,2} plus the purchased ids in string order. Example: "5,7" gives {0,1,2,5,7}. A
/// null or empty string gives just the three. An empty entry, e.g. from "5,", makes int.Parse throw
/// FormatException.
/// </summary>
void GetUnlockedCOs()
	{
		//The first three are always unlocked
		int _arrayLength = 3;
		
		//Buy CO SKU string:
		string _unlockedCOStr = _dataManager.GetPurchasedCO();
		//Store the ids in this array: 
		string[] _otherUnlockedCOs = null;
		
		if(_unlockedCOStr != null && _unlockedCOStr.Length > 0 )
		{
			_otherUnlockedCOs = _dataManager.GetPurchasedCO().Split(',');
			_arrayLength += _otherUnlockedCOs.Length;
		}
		availableCOs = new int[_arrayLength];
		
		
		availableCOs[0] = 0;
		availableCOs[1] = 1;
		availableCOs[2] = 2;
		
		//Set the rest of the CO's 
		
		if(_otherUnlockedCOs != null)
		{
			for(int i = 0; i < _otherUnlockedCOs.Length; i++)
			{
				availableCOs[i+3] = int.Parse(_otherUnlockedCOs[i]);
			}
		}
	}
	/// <summary>
	/// Clears every TeamNo label and tints unlocked COs cyan. InitCOData puts the team numbers back
	/// afterwards.
	/// </summary>
	void ResetCOSelection()
	{
		//Get all unlocked COs
		GetUnlockedCOs();
		for(int j = 0; j < 10; j++) //This will set every COcheckbox to unselected and show current TeamNo
		{
			UICheckbox _co = COs[j];
			UILabel _lbl = _co.transform.FindChild("TeamNo").GetComponent<UILabel>();
			_lbl.text = string.Empty;
			NGUITools.SetActive(_lbl.gameObject, false);
			
			//Set the unique unlocked COs
			for(int i = 0; i < availableCOs.Length; i++)
			{
				if (availableCOs[i] == j) 
				{
					UISprite _coBg = _co.transform.FindChild("Background").GetComponent<UISprite>();
					_coBg.color = Color.cyan;
					
				}
			}
		}
	}
	/// <summary>
	/// Sets the current CO and the SpecialAttackUpgradeViewer
	/// </summary>
	/// <param name="_co">_co.</param>
	void SetCurrentCO(GameObject _co)
	{
		currentCO = _co;
		// Names must start with "CO" and two digits, e.g. "CO07_CB" gives 6. A shorter or
		// non-numeric name throws.
		int _coIndex= int.Parse(currentCO.name.Substring("CO".Length,2))-1;	//This grabs the last 2 digit of the GameObject name
		
		
		bool _isBoughtCO = false;

		for(int i=0; i<availableCOs.Length ;i++)
		{
			if( _coIndex == availableCOs[i])
			{
				_isBoughtCO = true;
			}
		}
		if(_isBoughtCO == true)
		{
			NGUITools.SetActive(BtnSelect.gameObject, true);
			NGUITools.SetActive(BtnBuy.gameObject, false);
			NGUITools.SetActive(BtnUpgrade.gameObject, true);
		}
		else
		{
		NGUITools.SetActive(BtnBuy.gameObject, true);
			NGUITools.SetActive(BtnSelect.gameObject, false);
			NGUITools.SetActive(BtnUpgrade.gameObject, false);
		}

		
		// Re-enables even a locked CO's collider so the picked one stays clickable.
		COs[_coIndex].collider.enabled = true;
		COs[_coIndex].GetComponent<UIButton>().UpdateColor(COs[_coIndex].collider.enabled, true);
		
		DisplayCOinfo(currentCO); //This Displays the current CO info
		SetSpecialAttackUpgrades(_coIndex); //This sets the special attack upgrade current viewer
	}
	//Called on Battle Scene to set the current CO and the Team info: When current CO is selected it checks whether the current CO is being used by the team 
	//If The current CO is being used by the current Team, Them rest of the viable teams COs will be toggled to the old CO
	// FOr Example: TEAM0 is already using CO07 And you selected CO07 as the current CO, TEAM1 and TEAM2 will have CO08 And CO09 as their CO, Depending on the order of their selection
	protected void BuyCO()
	{

	}
	protected void SetCOtoTeam()
	{
		int _coIndex= int.Parse(currentCO.name.Substring("CO".Length,2))-1;	//This grabs the last 2 digit of the GameObject name
		// Read before SetTeams below, otherwise the old CO is lost and the other team can't take
		// it. Example: team 1 on CO2, team 2 on CO5, team 1 picks CO5, so team 2 gets CO2.
		int _oldCO= _dataManager.GetTeamData(ApplicationManager.HERO_TYPE.CO, TeamIndex);
		//Should Exchange TeamCOs
		ToggleTeamCO(_coIndex, _oldCO);
		_dataManager.SetTeams(ApplicationManager.HERO_TYPE.CO, TeamIndex, _coIndex); //After that then save the new CO to THe Teams
		// Also reruns the duplicate check and the team labels.
		InitCOData(); //Refresh the display
	}
	void OnTeamClick(GameObject _team)
	{
		// Only a single digit is read, e.g. "Team2" gives 1.
		TeamIndex = int.Parse(_team.name.Substring("Team".Length,1))-1;
		int _coIndex = _dataManager.GetTeamData(ApplicationManager.HERO_TYPE.CO, TeamIndex);
		UICheckbox COcheck = COs[_coIndex];
		SetCurrentCO(COcheck.gameObject);
		print(TeamIndex);
	}
	void ToggleTeamCO(int NewCO, int OldCO)
	{
		// This local shadows the COs checkbox field.
		int[] COs = _dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.CO);
		for(int i = 0; i < unlockedTeams; i++)
		{
			if(i != TeamIndex)
			{
				if(COs[i] == NewCO)
					_dataManager.SetTeams(ApplicationManager.HERO_TYPE.CO, i, OldCO);
			}
		}
	}
	//END OF BATTLE FUNCTIONS
	#region CampaignScene Functions

	void SetSpecialAttackUpgrades(int COindex) //Gets the Upgrade level that the user has selected per CO
	{
		// Levels below the saved one are lit but inactive, the saved level is the active one, and
		// higher ones stay off. At 6 or above all six are lit and none is active.
		int _currentUpgrade = _dataManager.GetHeroUpgrade(ApplicationManager.HERO_TYPE.CO, COindex);

		for(int i = 0; i < MAX_UPGRADE_LEVEL; i++)
		{ 
			CO_SPupgradeLevels[i].collider.enabled = false;
			CO_SPupgradeLevels[i].GetComponent<UIButton>().UpdateColor(CO_SPupgradeLevels[i].collider.enabled, true);
			CO_SPupgradeLevels[i].enabled= false;
			UISprite _coSPBg = CO_SPupgradeLevels[i].transform.FindChild("Background").GetComponent<UISprite>();
			// "D2" pads the number, so index 2 gives "CO_SP03" and index 9 gives "CO_SP10".
			_coSPBg.spriteName = "CO_SP" + (COindex+1).ToString("D2");

		}
		if(_currentUpgrade == 0)
		{
			CO_SPupgradeLevels[0].collider.enabled = true;
			CO_SPupgradeLevels[0].GetComponent<UIButton>().UpdateColor(true, true);
			CO_SPupgradeLevels[0].enabled = true;
			
		}
		else 
			for(int i = 0; i < MAX_UPGRADE_LEVEL; i++)
		{ 
			if(i < _currentUpgrade) //This makes it solid but is still clickable and when hover also does not change color and when clicked stays change
				{
					CO_SPupgradeLevels[i].collider.enabled = true;
					CO_SPupgradeLevels[i].GetComponent<UIButton>().UpdateColor(true, true);
					CO_SPupgradeLevels[i].enabled= false;
				}
			else if (i == _currentUpgrade) //This changes color on hover/click and shows information about the level it is on it,
				{
					CO_SPupgradeLevels[i].collider.enabled = true;
					CO_SPupgradeLevels[i].GetComponent<UIButton>().UpdateColor(true, true);
					CO_SPupgradeLevels[i].enabled= true;
				}
			
		}
	}
	void UpgradeSpecialAttack()
	{
		int _coIndex= int.Parse(currentCO.name.Substring("CO".Length,2))-1;
		int _currentUpgrade = _dataManager.GetHeroUpgrade(ApplicationManager.HERO_TYPE.CO, _coIndex);
		if (_currentUpgrade >= MAX_UPGRADE_LEVEL)
			return;
		
		_currentUpgrade+=1; //we have to add because of the way the levels to the special attack is done

		_dataManager.SetHeroUpgrade(ApplicationManager.HERO_TYPE.CO, _coIndex, _currentUpgrade);
		SetSpecialAttackUpgrades(_coIndex);
		// Refreshes the team panels so they show the new level.
		FillTeamHolder();
	}
	void SetDefaults(bool useDataFlow=false) //set default values to the 3 teams that are already unlocked 
	{
		if (useDataFlow == false) 
		{
			int count = 0;
			
			// Team_Defaults order decides team numbers 1, 2, 3. DataFlow.TeamCOs has three slots,
			// so more entries would overflow it.
			foreach (UICheckbox _c in Team_Defaults) //test all team checkoxes
			{
				UILabel _lbl = _c.transform.FindChild("TeamNo").GetComponent<UILabel>(); //get the txt that says "Team no."
				_lbl.text = (count+1).ToString(); //activate the btm by giving it a text in it 
				_lbl.gameObject.SetActive (true);
				TeamLabels.Add (_lbl);
				// Runs before TeamCOs is written. This is fine because GetDATAFLOW calls this
				// branch while isFirstTimeCO is still true, and that path reads Team_Defaults
				// instead.
				AssignToTeam (count);
				// Stores the name part before '_', e.g. "CO03_CB" gives "CO03".
				DataFlow.TeamCOs [count] = Team_Defaults [count].name.Split ('_') [0];
			
				count++;
			}

			Team_Defaults [0].isChecked = true;
			currentCO = Team_Defaults [0].gameObject;
			DataFlow.playerselection [0] = currentCO.name.Split ('_') [0];
		} 
		else if (useDataFlow == true) 
		{
			print ("called");
			TeamLabels.Clear();
			int count= 0;
			foreach (string _str in DataFlow.TeamCOs) //test all team checkoxes
			{
				GameObject[] COs = GameObject.FindGameObjectsWithTag ("CO");
				
				foreach (GameObject _g in COs) 
				{
					if (_str+"_CB" == _g.name) {
						UICheckbox _ui = _g.GetComponent<UICheckbox> ();
						UILabel _lbl = _ui.transform.FindChild ("TeamNo").GetComponent<UILabel> (); //get the txt that says "Team no."
						_lbl.text = (count + 1).ToString (); //activate the btm by giving it a text in it 
						_lbl.gameObject.SetActive (true);
						TeamLabels.Add (_lbl);
						// Setting by index needs Team_Defaults to already hold count+1 entries.
						Team_Defaults [count] = _ui;
						AssignToTeam (count);
					}
					if (DataFlow.playerselection [0]+"_CB"==_g.name) {
						UICheckbox _ui = _g.GetComponent<UICheckbox> ();
						_ui.isChecked = true;
						currentCO=_g;
					}
				}
				// count moves on even without a match, but TeamLabels only grows on a match, so a
				// missing CO shifts the later label indices.
				count++;
			}
		}
		print (currentCO);
		DisplayCOinfo (currentCO);
		SetSpecialAttackRange(currentCO);
	}

	void DisplayCOinfo(GameObject _currentCO) //Displays the current info that is the currentCO recticle is over
	{
		int _coIndex= int.Parse(_currentCO.name.Substring("CO".Length,2))-1;
		// CO_AttrLbls must not have more entries than CO_Attrs has columns.
		for(int i=0; i< CO_AttrLbls.Length; i++)
		{
			CO_AttrLbls[i].text = CO_Attrs[_coIndex,i];
		}
		//set current co sprite to co sprite
		UISprite _coSprite = _currentCO.transform.FindChild("Background").gameObject.GetComponent<UISprite>();

		CO_Sprite.spriteName =_coSprite.spriteName;

	}
	void AssignToTeam(int _teamIndex) //This will set the scriptable TeamObject to set the needed Sprites
	{
		string _coIndex = Team_Defaults [_teamIndex].name.Substring ("CO".Length, 2);
		if (DataFlow.isFirstTimeCO == true) 
		{
			// On first use the RIG sprites reuse the CO's two-digit number.
			TeamInfo [_teamIndex].TeamCO_Sprite.spriteName = "CO" + _coIndex;
			TeamInfo [_teamIndex].TeamCO_SP_Sprite.spriteName = "CO_SP" + _coIndex;
			TeamInfo [_teamIndex].TeamCO_SPupgrade_Label.text = DataFlow.CO_SPlevels[int.Parse (_coIndex) - 1].ToString ();
			TeamInfo [_teamIndex].TeamCO_FE_Label.text = CO_Attrs [int.Parse (_coIndex) - 1, 1];
			TeamInfo [_teamIndex].TeamRIG_Sprite.spriteName = "RIG" + _coIndex;
			TeamInfo [_teamIndex].TeamRIG_SP_Sprite.spriteName = "RIG_SP" + _coIndex;
			TeamInfo [_teamIndex].TeamRIG_SPupgrade_Label.text = DataFlow.RIG_SPlevels[int.Parse (_coIndex) - 1].ToString ();
		} else 
		{
			_coIndex = DataFlow.TeamCOs [_teamIndex].Substring ("CO".Length, 2);
			TeamInfo [_teamIndex].TeamCO_Sprite.spriteName = DataFlow.TeamCOs[_teamIndex];
			TeamInfo [_teamIndex].TeamCO_SP_Sprite.spriteName = "CO_SP" + _coIndex;
			TeamInfo [_teamIndex].TeamCO_SPupgrade_Label.text = DataFlow.CO_SPlevels[int.Parse (_coIndex) - 1].ToString ();
			TeamInfo [_teamIndex].TeamCO_FE_Label.text = CO_Attrs [int.Parse (_coIndex) - 1, 1];
			TeamInfo [_teamIndex].TeamRIG_Sprite.spriteName = DataFlow.TeamRIGs [_teamIndex];
			if (DataFlow.TeamRIGs [_teamIndex].Substring ("RIG".Length, 2) != null) 
			{
				_coIndex = DataFlow.TeamRIGs [_teamIndex].Substring ("RIG".Length, 2);
			}
			// From here _coIndex holds the RIG number taken from TeamRIGs.
			TeamInfo [_teamIndex].TeamRIG_SP_Sprite.spriteName = "RIG_SP" + _coIndex;
			TeamInfo [_teamIndex].TeamRIG_SPupgrade_Label.text = DataFlow.RIG_SPlevels[int.Parse (_coIndex) - 1].ToString ();
		}
	}
	/// <summary>
	/// Level 6 is treated as maxed: all boxes lit, the last one unchecked and disabled, and level 6
	/// info shown. Below 6, boxes up to the level are lit and the box at the level is checked and
	/// shows level+1. Example: level 2 lights boxes 0 to 2, checks box 2 and shows upgrade 3.
	/// </summary>
	void SetSpecialAttackRange(GameObject _currentCO) //This Sets the different checkboxes highlight
	{
		int _coIndex= int.Parse(_currentCO.name.Substring("CO".Length,2))-1; //This finds the index position in the array "CO_SPupgradeLevels"
		for(int i=0; i <CO_SPupgradeLevels.Length; i++) 
		{
			if(DataFlow.CO_SPlevels[_coIndex] == 6)
			{
				// At max level no box has to stay checked.
				CO_SPupgradeLevels[i].optionCanBeNone = true;
			}
			else
				CO_SPupgradeLevels[i].optionCanBeNone = false; 
			if(i <= DataFlow.CO_SPlevels[_coIndex])
			{
				CO_SPupgradeLevels[i].collider.enabled = true; 
				CO_SPupgradeLevels[i].GetComponent<UIButton>().UpdateColor(true, true);;
				if(i == (DataFlow.CO_SPlevels[_coIndex]) || i == 5)
				{
					CO_SPupgradeLevels[i].enabled = true; //This will only work for the current level
					if(DataFlow.CO_SPlevels[_coIndex] == 6)
					{
						CO_SPupgradeLevels[i].isChecked = false;
						DisplaySpecialAttackInfo(_coIndex,6);
						CO_SPupgradeLevels[i].enabled = false;
					}
					else
						{
						CO_SPupgradeLevels[i].isChecked = true;
						DisplaySpecialAttackInfo(_coIndex,(i+1)); //This will display special attack info for the current level
						}
						
				}
				else
				{ 
					CO_SPupgradeLevels[i].enabled = false; 
					CO_SPupgradeLevels[i].isChecked = false;
				}

			}
			else
			{
				CO_SPupgradeLevels[i].collider.enabled = false; 
				CO_SPupgradeLevels[i].GetComponent<UIButton>().UpdateColor(false, true);
			}
			
			UISprite _coSPBg = CO_SPupgradeLevels[i].transform.FindChild("Background").GetComponent<UISprite>();
			_coSPBg.spriteName = "CO_SP" + (_coIndex+1).ToString("D2");
			
		}
	}
	void DisplaySpecialAttackInfo(int _COindex, int _upgradeIndex)
	{
		CO_SPLabels[0].text = CO_SPname[_COindex];
		// _upgradeIndex runs 1 to 6, so CO_SPinfo's second dimension must reach index 6.
		CO_SPLabels[1].text =_upgradeIndex.ToString()+"-"+CO_SPinfo[_COindex,_upgradeIndex];
	}
	#endregion //THese are the functions for the campaign scene
	#region DATAFLOW FUNCTIONS
	void GetDATAFLOW()
	{
		if (DataFlow.isFirstTimeCO == true) 
		{
			SetDefaults (false);
			// Cleared after the defaults are stored so later loads restore from DataFlow.
			DataFlow.isFirstTimeCO = false;
		}
		else
		{
			SetDefaults(true);
		}
	}
	void SetDATAFLOW()
	{
		//This is Already in their lists
	}
	void SetCurrentCO2(GameObject _co) //This Sets the data related to the TeamRecticles
	{
		currentCO = _co;
		DisplayCOinfo(currentCO);
		SetSpecialAttackRange(currentCO);
		// Kept in DataFlow so the choice survives a scene load.
		DataFlow.playerselection [0] = currentCO.name.Split ('_') [0];

	}
	void SetCOtoTeam2() //This would be the equivalent to drag and drop
	{
		UILabel _lblColor = currentCO.transform.FindChild ("TeamNo").gameObject.GetComponent<UILabel> ();
		if (_lblColor.text == (TeamIndex + 1).ToString ()) {
			return;
		}
		// If the CO belongs to another team, the two teams swap labels. Example: team 1 on CO02,
		// team 2 on CO05, team 1 picks CO05, so CO02 shows "2" and CO05 shows "1".
		if (_lblColor.text != string.Empty) {
			int _indx = int.Parse (_lblColor.text) - 1;
			TeamLabels [TeamIndex].text = _lblColor.text;
			TeamLabels [_indx] = TeamLabels [TeamIndex];
			_lblColor.text = (TeamIndex + 1).ToString (); //Get the correct color for the
			TeamLabels [TeamIndex] = _lblColor;
		} else 
		{
			TeamLabels [TeamIndex].text = null;
			_lblColor.text = (TeamIndex + 1).ToString ();
			TeamLabels [TeamIndex] = _lblColor;
		}
		// Rebuilds Team_Defaults and TeamCOs in team-number order from each label's parent, so
		// each TeamNo label must be a direct child of its CO checkbox.
		for (int i = 0; i < TeamLabels.Count; i++) {
			Team_Defaults [i] = TeamLabels [i].transform.parent.gameObject.GetComponent<UICheckbox> ();
			DataFlow.TeamCOs[i] = Team_Defaults [i].name.Split ('_') [0];
			AssignToTeam (i);
		}
	}
	void UpgradeSpecialAttack2()
	{
		int _COindex = int.Parse(currentCO.name.Substring("CO".Length,2))-1; //Get the index position of the currentCO
		if (DataFlow.CO_SPlevels[_COindex] == 6)
			return;
		DataFlow.CO_SPlevels[_COindex]+=1;
		SetSpecialAttackRange(currentCO);
		// All teams are refreshed because any of them may use this CO.
		for (int i = 0; i < Team_Defaults.Count; i++) {
			AssignToTeam (i);
		}
	}
	#endregion //These are the scene function used only whe DataFlow is used
	void LoadCampaign()
	{
		Application.LoadLevel("CampaignNew");
	}
	void LoadRIGG()
	{
		Application.LoadLevel("RIGG");
	}

}
