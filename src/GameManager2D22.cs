/*
 * Manages level 21. Start keeps either the mobile or the normal HUD, loads the hearts and the team
 * limit from per-level tables, reads each allowed team's experience into arrays and shows it on
 * the HUD. It then holds play for two seconds before the first wave. ApplicationManager.StartLevel
 * is cleared at the end of Start and set again by the StaringtWave coroutine just before StartWave
 * runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager2D22 : GameManager2D
{
	private int currenLevelNumber;

	public GameObject PlayButtonGroup;
	public GameObject PlayButtonGroupMobile;

	protected override void Awake()
	{
		base.Awake();
		ApplicationManager.isBossBattle = false;
	}

	protected override void Start()
	{
		// This index reads LevelStartHearts and TeamsAllowedPerLevel below, so both tables need at
		// least 22 entries.
		currenLevelNumber = 21;
		
		originalOthoSize = UnityEngine.Camera.main.orthographicSize;
		
		// Only one HUD survives. The other holder is destroyed, the chosen HUD's play-button group
		// is hidden if assigned, and hudController comes from the matching controller.
		if (ApplicationManager.current.isSmallDevice) { //load mobile hud
			HUD_MobileHolder.SetActive(true);
			Destroy(HUD_NormalHoder);
			if(PlayButtonGroupMobile!=null) PlayButtonGroupMobile.SetActive(false);
			hudController = HUD_ControllerMobile.GetComponent<HUDUIController>();
		} 
		else { //load normal hud
			HUD_NormalHoder.SetActive(true);
			Destroy(HUD_MobileHolder);
			if(PlayButtonGroup!=null) PlayButtonGroup.SetActive(false);
			hudController = HUD_Controller.GetComponent<HUDUIController>();
		}
		
		ApplicationManager.current.Hearts = ApplicationManager.LevelStartHearts [currenLevelNumber];
		
		ApplicationManager.NumerOfTeamsAllowed = ApplicationManager.TeamsAllowedPerLevel [currenLevelNumber];
		
		GameDifficultyFactor = 0f;
		
		ShowAvailableNitrus();
		
		hudController.UpdateHeartsString(ApplicationManager.current.Hearts);
		
		_TowerHud = hudController._TowerHUD2D;
		_TowerPlacementHandler2D = GameObject.FindGameObjectWithTag("tag_TowerPlacementHandler").GetComponent<TowerPlacementHandler2D>();
		TowerData = new TowerDataHolder();
		
		GameCommandCentre = null;
		
		isGameTimerSet = true;
		
		flagClickedByTowerUD = false;
		
		GetTowerAttachments();
		GetCommandCenterAttacks();
		GetTowerUpgradeNumbers();		
		GetAchievementCounters();

		// The loop reads this array by team slot, so it must hold at least NumerOfTeamsAllowed
		// entries.
		int[] rigTeams_CO = ApplicationManager.current.dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.CO);

		ExperiencePoints_PerTeams = new float[ApplicationManager.NumerOfTeamsAllowed];
		ExperienceLevel_PerTeams = new int[ApplicationManager.NumerOfTeamsAllowed];
		for(int i=0; i<ApplicationManager.NumerOfTeamsAllowed; i++) {
			ExperiencePoints_PerTeams[i] = ApplicationManager.current.dataManager.GetExperiencePoints(rigTeams_CO[i]);
			ExperienceLevel_PerTeams[i] = ApplicationManager.current.dataManager.GetExperienceLevel(rigTeams_CO[i]);
			// This is the experience needed for the next level. A level past the table's end
			// reuses its last entry: with a 5-entry table, level 7 uses ExperienceLevel[4].
			int expForNextLevel = ExperienceLevel_PerTeams[i] < ApplicationManager.ExperienceLevel.Length ? ApplicationManager.ExperienceLevel[ExperienceLevel_PerTeams[i]] : ApplicationManager.ExperienceLevel[ApplicationManager.ExperienceLevel.Length-1];
			hudController.UpdateSkillValue(i, false, ExperiencePoints_PerTeams[i], expForNextLevel, ExperienceLevel_PerTeams[i]);
		}
		
		//Resting some flags
		TowerHUDRaycastRestriction = hudController.TowerHUDRaycastRestriction;
		NitrusDestination = hudController.NitrusDestination;

		ApplicationManager.StartLevel = false;	//set Update as false	
		
		userInput = this.gameObject.GetComponent<UserInputManager>();

		// StartLevel stays false during the 2 s wait inside StaringtWave, and then the first wave
		// starts.
		StartCoroutine("StaringtWave");
	}
	
	IEnumerator StaringtWave()
	{
		yield return new WaitForSeconds(2.0f);
		ApplicationManager.StartLevel = true;
		StartWave();
	}
	
	public override void InformHumanBaseDestroyed()
	{
		// Awake clears isBossBattle, so this guard only blocks the game-over path if the flag is
		// set after Awake.
		if(!ApplicationManager.isBossBattle) {
		hudController.NotShowingGameStatus = true;
		GameModeNormal(false);
		}
	}

	/// <summary>
	/// The override is empty, so calls to it do nothing in this level.
	/// </summary>
	public override void RemoveFastForwardIndicator()
	{
	}
}
