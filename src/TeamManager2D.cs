/*
 * Spawns up to three player teams, each a rig prefab instance paired with a CO record, and routes
 * player-triggered rig and CO field effects to them. Start calls PlaceTeamsOnGame, which takes rig
 * and CO id lists from a tagged special-mission object if one exists, otherwise from the data
 * manager. It loads the matching prefabs into rigHolder and instantiates one rig per tagged team
 * position into teamsOnGame. TeamDied marks a slot destroyed and schedules its return; outside
 * CO_BATTLE mode, FixedUpdate respawns the slot once Time.time passes that time. The slot index
 * 0–2 is shared by teamsOnGame, rigHolder, COExperience and the per-team destroyed and respawn
 * fields, and rig health can be carried between levels in PlayerPrefs under "level_rig_data".
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public class TeamManager2D : MonoBehaviour {

	// Public accessible variables
	public static TeamManager2D current;
	/// <summary>
	/// The numeric values (NikaNiels = 0 through Korishiya = 7) are compared against COInfo.coId in
	/// ApplyCOFieldEffect and cast from the CO list in PlaceTeamsOnGame, so reordering them changes
	/// which CO each stored id means.
	/// </summary>
	public enum COIDs { NikaNiels, ArkoSen, CuffDecker, MahaRhiko, MorbiusTheft, SheharaZane, CassiusDecker, Korishiya};
	/// <summary>
	/// Compared against RigInfo.effectId in ApplyRigFieldEffect; the values Dozer = 0 through Rei =
	/// 7 are the same numbers LoadNeededRigsToGame maps to prefab paths, so the two must stay in
	/// step.
	/// </summary>
	public enum RigIDs { Dozer, Shakti, Hawkeye, Urana, Knuckles, Thraxis, Nemesis, Rei};
	// End

	private TeamDataHolder dataHolder;
	/// <summary>
	/// Set by TeamDied and cleared by FixedUpdate just before the respawn; while a flag is set,
	/// that slot is skipped for group selection, group movement and both field-effect dispatchers.
	/// </summary>
	private bool team_1_Destroyed;
	private bool team_2_Destroyed;
	private bool team_3_Destroyed;
	/// <summary>
	/// Absolute Time.time at which the slot may respawn, set by TeamDied to death time plus the
	/// rig's comeBackFromDeathTime; only read while the matching destroyed flag is true.
	/// </summary>
	private float team1ResponTime;
	private float team2ResponTime;
	private float team3ResponTime;

	// Inspector accessible variables
	[SerializeField]
	private GameObject[] rigHolder = new GameObject[3];
	/// <summary>
	/// Spawned through ObjectPoolManager.CreatePooled when the matching CO effect fires; ArkoSen
	/// and MahaRhiko need no prefab because their effects act directly on guard-range factories.
	/// </summary>
	public GameObject NikaNielsEffectApplicatorPrefab;
	public GameObject CuffDeckerEffectApplicatorPrefab;
	public GameObject SheharaZaneEffectApplicatorPrefab;
	public GameObject MorbiusTheftEffectApplicatorPrefab;
	public GameObject CassiusDeckerEffectApplicatorPrefab;
	public GameObject KorishiyaEffectApplicatorPrefab;
	//End

	//Private variables
	private char[] splitIdentifier = new char[]{','};
	/// <summary>
	/// Indexed by team slot; an entry stays null when PlaceTeamsOnGame finds no position object for
	/// that slot, and ResponTeam overwrites it with a fresh instance.
	/// </summary>
	private RigBase2D[] teamsOnGame = new RigBase2D[3];
	/// <summary>
	/// Normalized CO experience per slot, filled during placement and refreshed only by
	/// UpdateCOExperienceNormalized; GetCOExperienceNormalized returns this cached value.
	/// </summary>
	private float[] COExperience = new float[3];
	//End

	void Awake () {
		// Set in Awake so that other components can already reach the manager through current in
		// their own Start, which runs after every Awake in the loaded scene.
		current = this;
		// Created before Start because PlaceTeamsOnGame, ResponTeam and the cooldown getters all
		// look up RigInfo and COInfo through this holder.
		dataHolder = new TeamDataHolder();
	}

	void OnDestroy() {
		for(int i = rigHolder.Length - 1; i==0; i--) {
			Destroy(rigHolder[i]);
		}
		rigHolder = null;

		for(int i = teamsOnGame.Length - 1; i == 0; i--) {
			Destroy(teamsOnGame[i]);
		}
		teamsOnGame = null;

		// Dropping the prefab references, together with clearing current below, keeps later
		// callers from reaching this destroyed manager through the static field.
		NikaNielsEffectApplicatorPrefab = null;
        CuffDeckerEffectApplicatorPrefab = null;
        SheharaZaneEffectApplicatorPrefab = null;
        MorbiusTheftEffectApplicatorPrefab = null;
        CassiusDeckerEffectApplicatorPrefab = null;
        KorishiyaEffectApplicatorPrefab = null;

		current = null;
	}

	void Start () {
		// Saved rig health survives into this level only when a TeamManagerValueChanger sits on
		// the same object; otherwise the key is deleted before placement, so GetHealthForLastLevel
		// falls back to the health it is given.
		if(gameObject.GetComponent<TeamManagerValueChanger>() == null && PlayerPrefs.HasKey("level_rig_data")) {
			PlayerPrefs.DeleteKey("level_rig_data");
		}
		PlaceTeamsOnGame();
		Dictionary<string, Tower2D>  allTowers = GameManager2D.current.GetAllTowersInPlay();
	}

    void FixedUpdate() {
        // Respawns are suspended in CO_BATTLE mode, so destroyed slots stay down there. Each flag
        // is cleared before ResponTeam runs, which makes a slot respawn once per death; e.g. a
        // respawn time of 38 fires on the first fixed step where Time.time exceeds 38.
        if( GameManager2D.current.Game_Mode != GameManager2D.GameMode.CO_BATTLE ) {
            if ( team_1_Destroyed  && team1ResponTime < Time.time ) {
                team_1_Destroyed = false;
                ResponTeam(0);
            }

			if ( team_2_Destroyed  && team2ResponTime < Time.time ) {
                team_2_Destroyed = false;
                ResponTeam(1);
            }

			if ( team_3_Destroyed  && team3ResponTime < Time.time ) {
                team_3_Destroyed = false;
                ResponTeam(2);
            }
        }
    }

	/// <summary>
	/// NumerOfTeamsAllowed decides which slots are considered: 1 covers slot 0, 2 covers slots 0–1,
	/// and 3 covers slots 0–2, while any other value touches nothing and returns false. The result
	/// is true when at least one considered slot is alive, so callers can tell whether any rig took
	/// part.
	/// </summary>
	public bool SelectAllRigsInGameForGroupMovement(bool showSelection) {
		bool teamAlive = false;
		switch(ApplicationManager.NumerOfTeamsAllowed) {
			case 1: 
				if(!team_1_Destroyed) {
					ToggleRigSelection(0, showSelection);
					teamAlive = true;
				}
			break;
			case 2: 
				if(!team_1_Destroyed) {
					ToggleRigSelection(0, showSelection);
					teamAlive = true;
				}
				if(!team_2_Destroyed) {
					ToggleRigSelection(1, showSelection);
					teamAlive = true;
				}
			break;
			case 3: 
				if(!team_1_Destroyed) {
					ToggleRigSelection(0, showSelection);
					teamAlive = true;
				}
				if(!team_2_Destroyed) {
					ToggleRigSelection(1, showSelection);
					teamAlive = true;
				}
				if(!team_3_Destroyed) {
					ToggleRigSelection(2, showSelection);
					teamAlive = true;
				}
			break;
		}
		return teamAlive;
	}

	/// <summary>
	/// Expects a placed rig in the slot; true routes to UserSelectedTower(true) and false routes to
	/// UnselectUnit.
	/// </summary>
	private void ToggleRigSelection(int index, bool showSelection) {
		RigBase2D rig = teamsOnGame[index];
		if(showSelection) {
			rig.UserSelectedTower(true);
		}
		else {
			rig.UnselectUnit();
		}
	}

	/// <summary>
	/// Each live slot i reads newPositions[i], so the list needs an entry for every slot up to the
	/// highest live one; e.g. with two teams and only slot 1 alive, newPositions[1] is still read.
	/// </summary>
	public void MoveAllRigsToANewLocation(List<Vector3> newPositions) {
		switch(ApplicationManager.NumerOfTeamsAllowed) {
			case 1: 
				if(!team_1_Destroyed) {
					MoveRigToNewLocation(0, newPositions[0]);
				}
			break;
			case 2: 
				if(!team_1_Destroyed) {
					MoveRigToNewLocation(0, newPositions[0]);
				}
				if(!team_2_Destroyed) {
					MoveRigToNewLocation(1, newPositions[1]);
				}
			break;
			case 3: 
				if(!team_1_Destroyed) {
					MoveRigToNewLocation(0, newPositions[0]);
				}
				if(!team_2_Destroyed) {
					MoveRigToNewLocation(1, newPositions[1]);
				}
				if(!team_3_Destroyed) {
					MoveRigToNewLocation(2, newPositions[2]);
				}
			break;
		}

	}

	private void MoveRigToNewLocation(int index, Vector3 position) {
		RigBase2D rig  = teamsOnGame[index];
		rig.MoveToLocationByUserInput(position, false);
	}

	/// <summary>
	/// The index picks the prefab in rigHolder, so LoadNeededRigsToGame must already have filled
	/// that slot. The new rig is initialised with the looked-up rig and CO info and the team id,
	/// then returned without being stored; callers put it into teamsOnGame themselves.
	/// </summary>
	public RigBase2D PutTeamOnGround(int index, int rigId, int coId, Vector3 location, int teamID) {
		RigInfo rigInfo = dataHolder.GetRigInfoForGameById(rigId);
		COInfo coInfo = dataHolder.GetCOInfoForGameById(coId);
		GameObject rigObj = (GameObject)Instantiate(rigHolder[index], location, Quaternion.identity);
		RigBase2D toReturn = rigObj.GetComponent<RigBase2D>();
		toReturn.InitRig(rigInfo, coInfo, teamID);
		return toReturn;
	}

	public float GetCOExperienceNormalized(int teamID) {
		return COExperience[teamID];
	}

	/// <summary>
	/// Reads the CO id from the rig currently in the slot, so the slot must hold a placed rig.
	/// </summary>
	public void UpdateCOExperienceNormalized(int teamID) {
		RigBase2D rig = teamsOnGame[teamID];
		COExperience[teamID] = ApplicationManager.current.dataManager.GetExperiencePointsNormalized(rig.GetCOId());
	}

	/// <summary>
	/// Maps each rig id to a Resources prefab path, using the same numbers as RigIDs, for the first
	/// numberOfRigs entries only; an id outside 0–7 leaves that rigHolder slot unchanged. For
	/// example, teamsRig {2, 0} with numberOfRigs 2 loads RigHawkeye into slot 0 and RigDozer into
	/// slot 1.
	/// </summary>
	private void LoadNeededRigsToGame(int[] teamsRig, int numberOfRigs) {
		int currentRig;
		for(int i = 0; i < numberOfRigs; i++) {
			currentRig = teamsRig[i];
			if(currentRig == 2) {
				rigHolder[i] = Resources.Load("RigPrefabs/RigHawkeye") as GameObject;
			}
			else if(currentRig == 1) {
				rigHolder[i] = Resources.Load("RigPrefabs/RigShakti") as GameObject;
			}
			else if(currentRig == 0) {
				rigHolder[i] = Resources.Load("RigPrefabs/RigDozer") as GameObject;
			}
			else if(currentRig == 3) {
				rigHolder[i] = Resources.Load("RigPrefabs/RigUrana") as GameObject;
			}
			else if(currentRig == 4) {
				rigHolder[i] = Resources.Load("RigPrefabs/RigKnuckles") as GameObject;
			}
			else if(currentRig == 5) {
				rigHolder[i] = Resources.Load("RigPrefabs/RigThraxis") as GameObject;
			}
			else if(currentRig == 6) {
				rigHolder[i] = Resources.Load("RigPrefabs/RigNemesis") as GameObject;
			}
			else if(currentRig == 7) {
				rigHolder[i] = Resources.Load("RigPrefabs/RigRei") as GameObject;
			}
		}
	}

	private void PlaceTeamsOnGame() {
		int[] coList = null;
		int[] rigList = null;
		int numberOfRigs = ApplicationManager.NumerOfTeamsAllowed;
		// A special-mission object replaces the saved team entirely, and the length of its
		// rigList, rather than NumerOfTeamsAllowed, sets how many slots are placed.
		if(GameObject.FindGameObjectWithTag("tag_SpecialMissionRIgCOList")) {
			SpecialMissionRigCOList specialTeam = GameObject.FindGameObjectWithTag("tag_SpecialMissionRIgCOList").GetComponent<SpecialMissionRigCOList>();
			coList = specialTeam.coList;
			rigList = specialTeam.rigList;
			numberOfRigs = specialTeam.rigList.Length;
		}
		else {
			coList = ApplicationManager.current.dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.CO);
			rigList = ApplicationManager.current.dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.RIGG);
		}
		// Prefabs are loaded before the loop because PutTeamOnGround instantiates from rigHolder
		// by slot index.
		LoadNeededRigsToGame(rigList, numberOfRigs);

		string tagForLocation;
		GameObject positionObj;
		for(int i = 0; i < numberOfRigs; i++) {
			// The slot number is 1-based in the tag; e.g. i = 0 looks up "tag_Team01_Position".
			tagForLocation = "tag_Team0" + (i + 1) + "_Position";
            positionObj = GameObject.FindGameObjectWithTag(tagForLocation);

			// A slot without a position object is skipped: it gets no rig, no passive skill and no
			// experience value, and teamsOnGame[i] stays null.
			if(positionObj != null) {
				COInfo info = dataHolder.GetCOInfoForGameById(coList[i]);
				// The CO's passive skill is registered before the rig is spawned, using the same
				// COInfo that later supplies the id for the experience lookup.
				COPassiveSkillManager2D.current.SetPassiveSkillForCO((COIDs)coList[i], info);
				teamsOnGame[i] =  PutTeamOnGround(i, rigList[i], coList[i], positionObj.transform.position,i);
				COExperience[i] = ApplicationManager.current.dataManager.GetExperiencePointsNormalized(info.coId);

				GA.API.Design.NewEvent("NITROPIA_TEAM_IN_LEVEL", ApplicationManager.CurrentLevel, rigList[i], coList[i]);
			}
		}
	}

	/// <summary>
	/// Re-reads the lists the same way as PlaceTeamsOnGame, so the respawned rig and CO match the
	/// slot's originals. The prefab already in rigHolder is reused, and the slot is overwritten
	/// with the new instance. Power-ups are re-enabled and the team is reported alive with a zero
	/// timer; the respawn sound plays even when no position object is found.
	/// </summary>
	private void ResponTeam(int teamIndex) {
		int[] coList = null;
		int[] rigList = null;
		if(GameObject.FindGameObjectWithTag("tag_SpecialMissionRIgCOList")) {
			SpecialMissionRigCOList specialTeam = GameObject.FindGameObjectWithTag("tag_SpecialMissionRIgCOList").GetComponent<SpecialMissionRigCOList>();
			coList = specialTeam.coList;
			rigList = specialTeam.rigList;
		}
		else {
			coList = ApplicationManager.current.dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.CO);
			rigList = ApplicationManager.current.dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.RIGG);
		}

		string tagForLocation;
		GameObject positionObj;
		tagForLocation = "tag_Team0" + (teamIndex + 1) + "_Position";

        positionObj = GameObject.FindGameObjectWithTag(tagForLocation);

		if(positionObj != null) {
			teamsOnGame[teamIndex] =  PutTeamOnGround(teamIndex, rigList[teamIndex], coList[teamIndex], positionObj.transform.position,teamIndex);
			GameManager2D.current.Enable_CO_Powerup(teamIndex);
			GameManager2D.current.Enable_Rig_Powerup(teamIndex);
			GameManager2D.current.UpdateTeamStatus(teamIndex, true, 0f);
		}

        AudioManager.current.AU_RIG_Respawn();
	}

	/// <summary>
	/// Finds the first slot whose rig reports the given team id; because PlaceTeamsOnGame passes
	/// the slot index as the team id, slot and id normally coincide. The special-effect reset, the
	/// removal of the dead unit and the sound all run after the loop, even when no slot matched.
	/// </summary>
	public void TeamDied(int teamID, RigBase2D deadUnit) {
        for(int i = 0; i < teamsOnGame.Length; i++) {
			RigBase2D currentInfo  = teamsOnGame[i];
			if(currentInfo != null && teamID.Equals(currentInfo.GetTeamID())) {
				if(i == 0) {
					GameManager2D.current.Disable_CO_Powerup(0);
					GameManager2D.current.Disable_Rig_Powerup(0);
            		team_1_Destroyed = true;
			
			        // Example: a death at Time.time 30 with comeBackFromDeathTime 8 sets the
			        // respawn time to 38, and the UI is told the same 8-second wait.
			        team1ResponTime = Time.time + currentInfo.AssignedRigInfo.comeBackFromDeathTime;
		            GameManager2D.current.UpdateTeamStatus(teamID, false, currentInfo.AssignedRigInfo.comeBackFromDeathTime);
					break;
				}
				else if(i == 1) {
					GameManager2D.current.Disable_CO_Powerup(1);
					GameManager2D.current.Disable_Rig_Powerup(1);
            		team_2_Destroyed = true;
			
					team2ResponTime = Time.time + currentInfo.AssignedRigInfo.comeBackFromDeathTime;
		            GameManager2D.current.UpdateTeamStatus(teamID, false, currentInfo.AssignedRigInfo.comeBackFromDeathTime);
					break;
				}
				else if(i == 2) {
					GameManager2D.current.Disable_CO_Powerup(2);
					GameManager2D.current.Disable_Rig_Powerup(2);
            		team_3_Destroyed = true;
		
			        team3ResponTime = Time.time + currentInfo.AssignedRigInfo.comeBackFromDeathTime;
		            GameManager2D.current.UpdateTeamStatus(teamID, false, currentInfo.AssignedRigInfo.comeBackFromDeathTime);
					break;
				}
			}
		}
        GameManager2D.current.ResetSpecialEffectsNew();
        deadUnit.RemoveRigUnit();

        AudioManager.current.AU_RIG_Destroyed();
	}



	public RigBase2D GetGameRigByIndex(int index) {
		return teamsOnGame[index];
	}

	/// <summary>
	/// Only a live slot 0–2 is used; a destroyed slot or an out-of-range index returns false. The
	/// rig's effectId picks the rig-specific component, whose result becomes the return value, and
	/// each branch plays its sound first. Urana and Rei additionally require clickedOnPath and
	/// return false after the sound when it is not set. An effectId matching no branch returns true
	/// with no effect applied.
	/// </summary>
	public bool ApplyRigFieldEffect(int index, Vector3 location, GameObject obj, bool clickedOnPath) {
		RigBase2D selectedRig = null;
		if(index == 0 && !team_1_Destroyed) {
			selectedRig = teamsOnGame[0];
		}
		else if(index == 1 && !team_2_Destroyed) {
			selectedRig = teamsOnGame[1];
		}
		else if(index == 2 && !team_3_Destroyed) {
			selectedRig = teamsOnGame[2];
		}

		if (selectedRig != null) {
			if(selectedRig.AssignedRigInfo.effectId == (int)RigIDs.Hawkeye) {
                AudioManager.current.AU_Hawkeye_Momentum();
                Debug.Log("Apply RigHawkeyeFieldEffect " + selectedRig + " at " + location + " " + Time.time);
				return ApplyRigHawkeyeFieldEffect(selectedRig, location);
			}
			else if(selectedRig.AssignedRigInfo.effectId == (int)RigIDs.Shakti) {
                AudioManager.current.AU_Shakti_Rainforce();
                Debug.Log("Apply RigShaktiFieldEffect " + selectedRig + " at " + location + " " + Time.time);
				return ApplyRigShaktiFieldEffect(selectedRig, location, obj);
			}
			else if(selectedRig.AssignedRigInfo.effectId == (int)RigIDs.Dozer) {
                AudioManager.current.AU_Dozer_Malveolence();
                Debug.Log("Apply RigDozerFieldEffect " + selectedRig + " at " + location + " " + Time.time);
				return ApplyRigDozerFieldEffect(selectedRig, location);
			}
			else if(selectedRig.AssignedRigInfo.effectId == (int)RigIDs.Urana) {
                AudioManager.current.AU_Urana_Aerius();
                AudioManager.current.AU_UranaTalk();
				if(!clickedOnPath) {
					return false;
				}
				return ApplyRigUranaFieldEffect(selectedRig, location);
			}
			else if(selectedRig.AssignedRigInfo.effectId == (int)RigIDs.Knuckles) {
                AudioManager.current.AU_KnucklesTalk();
                AudioManager.current.AU_Knuckles_Pummel_Tap();
				return ApplyRigKnucklesFieldEffect(selectedRig, location);
			}	
			else if(selectedRig.AssignedRigInfo.effectId == (int)RigIDs.Thraxis) {
                AudioManager.current.AU_Thraxis_Karma();
				return ApplyRigThraxisFieldEffect(selectedRig, location);
			}
			else if(selectedRig.AssignedRigInfo.effectId == (int)RigIDs.Nemesis) {
                AudioManager.current.AU_Nemesis_FE();
				return ApplyRigNemesisFieldEffect(selectedRig, location);
			}	
			else if(selectedRig.AssignedRigInfo.effectId == (int)RigIDs.Rei) {
                AudioManager.current.AU_Rei_FE();
				if(!clickedOnPath) {
					return false;
				}
				return ApplyRigReiFieldEffect(selectedRig, location);
			}	
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same slot selection as ApplyRigFieldEffect, but the branch is chosen by the CO id and each
	/// effect receives the COInfo. Among the COs, only ArkoSen requires clickedOnPath.
	/// CassiusDecker and Korishiya also get the clicked object and can return false when it is not
	/// a valid target.
	/// </summary>
	public bool ApplyCOFieldEffect(int index, Vector3 location, GameObject obj, bool clickedOnPath) {
		RigBase2D selectedRig = null;
		if(index == 0 && !team_1_Destroyed) {
			selectedRig = teamsOnGame[0];
		}
		else if(index == 1 && !team_2_Destroyed) {
			selectedRig = teamsOnGame[1];
		}
		else if(index == 2 && !team_3_Destroyed) {
			selectedRig = teamsOnGame[2];
		}
		if (selectedRig != null) {
			if(selectedRig.AssignedCOInfo.coId == (int)COIDs.CuffDecker) {
                AudioManager.current.AU_CuffDecker_Audacity();
                Debug.Log("Apply COCuffDeckerFieldEffect " + obj + " at " + location  + " " + Time.time);
				return ApplyCOCuffDeckerFieldEffect(selectedRig.AssignedCOInfo, selectedRig, location);
			}
			else if(selectedRig.AssignedCOInfo.coId == (int)COIDs.ArkoSen) {
                AudioManager.current.AU_ArkoSen_Recon();
                Debug.Log("Apply COArkoSenFieldEffect " + obj + " at " + location + " " + Time.time);
				if(!clickedOnPath) {
					return false;
				}
				return ApplyCOArkoSenFieldEffect(selectedRig.AssignedCOInfo, selectedRig, location);
			}
			else if(selectedRig.AssignedCOInfo.coId == (int)COIDs.NikaNiels) {
                AudioManager.current.AU_NikaNiles_QIMantra();
                Debug.Log("Apply CONikaNielsFieldEffect " + obj + " at " + location  + " " + Time.time);
				return ApplyCONikaNielsFieldEffect(selectedRig.AssignedCOInfo, selectedRig, location);
			}	
			else if(selectedRig.AssignedCOInfo.coId == (int)COIDs.MahaRhiko) {
                AudioManager.current.AU_MahaRhiko_Swarm();
                Debug.Log("Apply MahaRhikoFieldEffect " + obj + " at " + location  + " " + Time.time);
				return ApplyCOMahaRhikoFieldEffect(selectedRig.AssignedCOInfo, selectedRig, location);
			}
			else if(selectedRig.AssignedCOInfo.coId == (int)COIDs.MorbiusTheft) {
                AudioManager.current.AU_Morbius_Impass();
                Debug.Log("Apply MorbiusTheftFieldEffect " + obj + " at " + location + " " + Time.time);
				return ApplyCOMorbiusTheftFieldEffect(selectedRig.AssignedCOInfo, selectedRig, location);
			}	
			else if(selectedRig.AssignedCOInfo.coId == (int)COIDs.SheharaZane) {
                AudioManager.current.AU_SharaSen_Ruination();
                Debug.Log("Apply SheharaZaneFieldEffect " + obj + " at " + location + " " + Time.time);
				return ApplyCOSheharaZaneFieldEffect(selectedRig.AssignedCOInfo, selectedRig, location);
			}	
			else if(selectedRig.AssignedCOInfo.coId == (int)COIDs.CassiusDecker) {
                AudioManager.current.AU_CassiusDecker_Collateral();
                Debug.Log("Apply CassiusDeckerFieldEffect to " + obj + " at " + location   + " " + Time.time);
				return ApplyCOCassiusDeckerFieldEffect(selectedRig.AssignedCOInfo, selectedRig, location, obj);
			}
			else if(selectedRig.AssignedCOInfo.coId == (int)COIDs.Korishiya) {
                AudioManager.current.AU_Korishiya_Target();
                Debug.Log("Apply KorishiyaFieldEffect to " + obj + " at " + location + " " + Time.time);
				return ApplyCOKorishiyaFieldEffect(selectedRig.AssignedCOInfo, selectedRig, location, obj);
			}	
			return true;
		}
		return false;
	}

	/// <summary>
	/// Expects an index of a placed slot 0–2. After the rig is notified, ArkoSen and MahaRhiko also
	/// switch on the effect display on ground or flying guard factories respectively.
	/// </summary>
	public void InformCOEffectActivated(int index) {
		RigBase2D selectedRig = null;
		if(index == 0 ) {
			selectedRig = teamsOnGame[0];
		}
		else if(index == 1) {
			selectedRig = teamsOnGame[1];
		}
		else if(index == 2) {
			selectedRig = teamsOnGame[2];
		}

		selectedRig.InformCOEffectActivated();
		if(selectedRig.AssignedCOInfo.coId == (int)COIDs.ArkoSen) {
			ApplyCOArkoSenFieldEffectSelectUnits(true);
		}
		else if(selectedRig.AssignedCOInfo.coId == (int)COIDs.MahaRhiko) {
			ApplyCOMahaRhikoFieldEffectSelectUnits(true);
		}
	}

	/// <summary>
	/// Mirrors InformCOEffectActivated and switches the ArkoSen or MahaRhiko display on guard
	/// factories back off.
	/// </summary>
	public void InformCOEffectDeactivated(int index) {
		RigBase2D selectedRig = null;
		if(index == 0 ) {
			selectedRig = teamsOnGame[0];
		}
		else if(index == 1) {
			selectedRig = teamsOnGame[1];
		}
		else if(index == 2) {
			selectedRig = teamsOnGame[2];
		}
		if(selectedRig != null) {
			selectedRig.InformCOEffectDeactivated();
		}
		if(selectedRig.AssignedCOInfo.coId == (int)COIDs.ArkoSen) {
			ApplyCOArkoSenFieldEffectSelectUnits(false);
		}
		else if(selectedRig.AssignedCOInfo.coId == (int)COIDs.MahaRhiko) {
			ApplyCOMahaRhikoFieldEffectSelectUnits(false);
		}
	}
	
	/// <summary>
	/// Uses the 3D physics query, so it returns only 3D colliders within effectRange of the
	/// position; 2D colliders such as those searched in ApplyCOKorishiyaFieldEffect are not
	/// included.
	/// </summary>
	public Collider[] CaptureItemsInRangeToApplyEffect(Vector3 position, float effectRange) {
        Collider[] hitColliders = Physics.OverlapSphere(position, effectRange);
		return hitColliders;
	}

	/// <summary>
	/// Each rig helper below fetches the component named for that rig and returns its
	/// InformApplyRigEffect result, which becomes ApplyRigFieldEffect's result.
	/// </summary>
	private bool ApplyRigReiFieldEffect(RigBase2D selectedRig, Vector3 location) {
		return selectedRig.GetComponent<RigRei2D>().InformApplyRigEffect(location);
	}

	private bool ApplyRigNemesisFieldEffect(RigBase2D selectedRig, Vector3 location) {
		return selectedRig.GetComponent<RigNemesis2D>().InformApplyRigEffect(location);
	}

	private bool ApplyRigThraxisFieldEffect(RigBase2D selectedRig, Vector3 location) {
		return selectedRig.GetComponent<RigThraxis2D>().InformApplyRigEffect(location);
	}

	private bool ApplyRigKnucklesFieldEffect(RigBase2D selectedRig, Vector3 location) {
		return selectedRig.GetComponent<RigKnuckles2D>().InformApplyRigEffect(location);
	}

	private bool ApplyRigUranaFieldEffect(RigBase2D selectedRig, Vector3 location) {
		return selectedRig.GetComponent<RigUrana2D>().InformApplyRigEffect(location);
	}

	private bool ApplyRigDozerFieldEffect(RigBase2D selectedRig, Vector3 location) {
		return selectedRig.GetComponent<RigDozer2D>().InformApplyRigEffect(location);
	}

	private bool ApplyRigHawkeyeFieldEffect(RigBase2D selectedRig, Vector3 location) {
		return selectedRig.GetComponent<RigHawkeye2D>().InformApplyRigEffect(location);
	}

	private bool ApplyRigShaktiFieldEffect(RigBase2D selectedRig, Vector3 location, GameObject clickedPositionObj) {
		return selectedRig.GetComponent<RigShakti2D>().InformApplyRigEffect(location, clickedPositionObj);
	}

	/// <summary>
	/// effectParameters is a comma-separated list parsed with the invariant culture, so '.' is the
	/// decimal separator on any device locale. The order here is range, time, shake value, ramp and
	/// duration; a missing entry throws on indexing. The time value also tells the rig when to
	/// remove its effect icon.
	/// </summary>
	private bool ApplyCONikaNielsFieldEffect(COInfo info, RigBase2D effectCauser, Vector3 location) {
		string[] paramList = info.effectParameters.Split(splitIdentifier);
		float range = float.Parse(paramList[0], CultureInfo.InvariantCulture);
		float time = float.Parse(paramList[1], CultureInfo.InvariantCulture);
		float shakeValue = float.Parse(paramList[2], CultureInfo.InvariantCulture);
		float ramp = float.Parse(paramList[3], CultureInfo.InvariantCulture);
		float dur = float.Parse(paramList[4], CultureInfo.InvariantCulture);
        CONikaNielsEffectApplicator o = ObjectPoolManager.CreatePooled(
                            NikaNielsEffectApplicatorPrefab, 
                            location, Quaternion.identity).
                            GetComponent<CONikaNielsEffectApplicator>();
        o.Init(range, time, shakeValue, ramp, dur);
        effectCauser.InformCOEffectIconRemoveByTime(time);
		return true;
	}

	/// <summary>
	/// Parameter order is range, speed decrease, damage reduce percent and time; time also
	/// schedules the icon removal on the rig.
	/// </summary>
	private bool ApplyCOCuffDeckerFieldEffect(COInfo info, RigBase2D effectCauser, Vector3 location) {
		string[] paramList = info.effectParameters.Split(splitIdentifier);
		float range = float.Parse(paramList[0], CultureInfo.InvariantCulture);
		float speedDecreaseAmount = float.Parse(paramList[1], CultureInfo.InvariantCulture);
		float damaageReducePercent = float.Parse(paramList[2], CultureInfo.InvariantCulture);
		float time = float.Parse(paramList[3], CultureInfo.InvariantCulture);

        COCuffDeckerEffectApplicator cco = ObjectPoolManager.CreatePooled(
                            CuffDeckerEffectApplicatorPrefab, 
                            location, Quaternion.identity).
                            GetComponent<COCuffDeckerEffectApplicator>();
        cco.Init(range, speedDecreaseAmount, damaageReducePercent, time);
		effectCauser.InformCOEffectIconRemoveByTime(time);
		return true;
	}

	/// <summary>
	/// Sends every ground-moving guard factory toward the location using range and the two speed
	/// values. The CO effect is deactivated and true is returned whether or not any factory exists,
	/// so this effect never reports failure.
	/// </summary>
	private bool ApplyCOArkoSenFieldEffect(COInfo info, RigBase2D effectCauser, Vector3 location) {
		string[] paramList = info.effectParameters.Split(splitIdentifier);
		float range = float.Parse(paramList[0], CultureInfo.InvariantCulture);
		float speedIncrease = float.Parse(paramList[1], CultureInfo.InvariantCulture);
		float speedDecrease = float.Parse(paramList[2], CultureInfo.InvariantCulture);

        // Guard factories are located by tag on each call, so factories created after level start
        // are included.
        GameObject[] toControl = GameObject.FindGameObjectsWithTag("tag_FactoryGuardRange");
		if(toControl.Length > 0) {
			for(int i = 0; i < toControl.Length; i++) {
                GuardRangeFactory2D currentGuardRangeFactory = toControl[i].GetComponent<GuardRangeFactory2D>();
				if(currentGuardRangeFactory.GetGuardsMovement() == GuardRangeFactory2D.GuardRangersMovementType.Ground) {
					currentGuardRangeFactory.MoveToNewPositionOrderedByArkoSen(location, range, speedIncrease, speedDecrease);
				}
			}
			effectCauser.InformCOEffectDeactivated();
			return true;
		}
		else {
			effectCauser.InformCOEffectDeactivated();
			return true;
		}
	}

	/// <summary>
	/// Toggles the ArkoSen effect display on ground-moving guard factories only; with no tagged
	/// factories it does nothing.
	/// </summary>
	private void ApplyCOArkoSenFieldEffectSelectUnits(bool showEffect) {
        GameObject[] toControl = GameObject.FindGameObjectsWithTag("tag_FactoryGuardRange");
		if(toControl.Length > 0) {
			for(int i = 0; i < toControl.Length; i++) {
                GuardRangeFactory2D currentGuardRangeFactory = toControl[i].GetComponent<GuardRangeFactory2D>();
				if(currentGuardRangeFactory.GetGuardsMovement() == GuardRangeFactory2D.GuardRangersMovementType.Ground) {
					currentGuardRangeFactory.ArkoSenFieldEffectActivated(showEffect);
				}
			}
		}
	}

	/// <summary>
	/// Same flow as the ArkoSen effect but restricted to flying guard factories; it also always
	/// deactivates the CO effect and returns true.
	/// </summary>
	private bool ApplyCOMahaRhikoFieldEffect(COInfo info, RigBase2D effectCauser, Vector3 location) {
		string[] paramList = info.effectParameters.Split(splitIdentifier);
		float range = float.Parse(paramList[0], CultureInfo.InvariantCulture);
		float speedIncrease = float.Parse(paramList[1], CultureInfo.InvariantCulture);
		float speedDecrease = float.Parse(paramList[2], CultureInfo.InvariantCulture);

        GameObject[] toControl = GameObject.FindGameObjectsWithTag("tag_FactoryGuardRange");
		if(toControl.Length > 0) {
			for(int i = 0; i < toControl.Length; i++) {
                GuardRangeFactory2D currentGuardRangeFactory = toControl[i].GetComponent<GuardRangeFactory2D>();
				if(currentGuardRangeFactory.GetGuardsMovement() == GuardRangeFactory2D.GuardRangersMovementType.Flying) {
					currentGuardRangeFactory.MoveToNewPositionOrderedByMahaRhiko(location,range, speedIncrease, speedDecrease);
				}
			}
			effectCauser.InformCOEffectDeactivated();
			return true;
		}
		else {
			effectCauser.InformCOEffectDeactivated();
			return true;
		}
	}

	/// <summary>
	/// Toggles the MahaRhiko display on flying guard factories only.
	/// </summary>
	private void ApplyCOMahaRhikoFieldEffectSelectUnits(bool showEffect) {
        GameObject[] toControl = GameObject.FindGameObjectsWithTag("tag_FactoryGuardRange");
		if(toControl.Length > 0) {
			for(int i = 0; i < toControl.Length; i++) {
                GuardRangeFactory2D currentGuardRangeFactory = toControl[i].GetComponent<GuardRangeFactory2D>();
				if(currentGuardRangeFactory.GetGuardsMovement() == GuardRangeFactory2D.GuardRangersMovementType.Flying) {
					currentGuardRangeFactory.MahaRhikoFieldEffectActivated(showEffect);
				}
			}
		}
	}

	/// <summary>
	/// Parameter order is range, damage area time, animation speed decrease rate, speed decrease
	/// rate and time; the last value drives the icon removal.
	/// </summary>
	private bool ApplyCOSheharaZaneFieldEffect(COInfo info, RigBase2D effectCauser, Vector3 location) {
		string[] paramList = info.effectParameters.Split(splitIdentifier);
		float range = float.Parse(paramList[0], CultureInfo.InvariantCulture);
		float damageAreaTime = float.Parse(paramList[1], CultureInfo.InvariantCulture);
		float animationSpeedDecreaseRate = float.Parse(paramList[2], CultureInfo.InvariantCulture);
		float speedDecreaseRate = float.Parse(paramList[3], CultureInfo.InvariantCulture);
		float time = float.Parse(paramList[4], CultureInfo.InvariantCulture);
        
        COSheharaZaneEffectApplicator cco = ObjectPoolManager.CreatePooled(
                            SheharaZaneEffectApplicatorPrefab, 
                            location, Quaternion.identity).
                            GetComponent<COSheharaZaneEffectApplicator>();
        cco.Init(range, damageAreaTime, animationSpeedDecreaseRate, speedDecreaseRate, time);

		effectCauser.InformCOEffectIconRemoveByTime(time);
		return true;
	}

	/// <summary>
	/// Takes only range and time; time is passed both to the applicator and to the icon removal.
	/// </summary>
	private bool ApplyCOMorbiusTheftFieldEffect(COInfo info, RigBase2D effectCauser, Vector3 location) {
		string[] paramList = info.effectParameters.Split(splitIdentifier);
		float range = float.Parse(paramList[0], CultureInfo.InvariantCulture);
		float time = float.Parse(paramList[1], CultureInfo.InvariantCulture);
        
        COMorbiusTheftEffectApplicator cco = ObjectPoolManager.CreatePooled(
                            MorbiusTheftEffectApplicatorPrefab, 
                            location, Quaternion.identity).
                            GetComponent<COMorbiusTheftEffectApplicator>();
        cco.Init(range, time);

		effectCauser.InformCOEffectIconRemoveByTime(time);
		return true;
	}

	/// <summary>
	/// Succeeds only on a clicked, live Tower2D of GroundUnit type with no CO inside. On any other
	/// target it returns false without deactivating the CO effect, which leaves the effect
	/// available for another click. The bomb is spawned 0.2 units above the unit's destroyed-icon
	/// position and attached to that factory unit.
	/// </summary>
	private bool ApplyCOCassiusDeckerFieldEffect(COInfo info, RigBase2D effectCauser, Vector3 location, GameObject clickedUnit) {
		if(clickedUnit == null) {
			return false;
		}

		Tower2D towerComponent = clickedUnit.GetComponent<Tower2D>();
		if(towerComponent != null && towerComponent.IsAlive()) {
			if(!towerComponent.isCOInside && towerComponent.towerType == Tower2D.TowerType.GroundUnit) {
				FactoryUnitBase2D selectedFactoryUnit = clickedUnit.GetComponent<FactoryUnitBase2D>();
				string[] paramList = info.effectParameters.Split(splitIdentifier);
				// Parameter order here is damage per second, then time.
				float damagePerSec = float.Parse(paramList[0], CultureInfo.InvariantCulture);
				float time = float.Parse(paramList[1], CultureInfo.InvariantCulture);

                Vector3 iconPos = selectedFactoryUnit.GetBasedGotDestroyedIconPosition() + new Vector3(0, 0.2f, 0);

                COCassiusDeckerFieldEffect cco = ObjectPoolManager.CreatePooled(
                                    CassiusDeckerEffectApplicatorPrefab, 
                                    iconPos, 
                                    Quaternion.identity).
                                    GetComponent<COCassiusDeckerFieldEffect>();
                cco.Init(effectCauser.towerID, damagePerSec, time, selectedFactoryUnit);

                selectedFactoryUnit.AttachCassiusDeckerBomb(cco.gameObject);
				effectCauser.InformCOEffectDeactivated();
				return true;
			}
			else {
				return false;
			}
		}
		else {
			return false;
		}
	}

	/// <summary>
	/// With no clicked object, it searches a 0.4-unit circle around the location for the nearest
	/// creep that is alive, of MovingCreep type and not already under the Korishiya effect. With a
	/// clicked object, that object is checked against the same conditions. The CO effect is
	/// deactivated only when an effect is attached; otherwise false is returned.
	/// </summary>
	private bool ApplyCOKorishiyaFieldEffect(COInfo info, RigBase2D effectCauser, Vector3 location, GameObject clickedUnit) {		
		if(clickedUnit == null) {
			CreepAI2DBase theCreepToApply = null;
			int theCreepToApplyIndex = -1;
			// 10000 is the starting "nearest" distance, so any eligible creep inside the 0.4
			// radius replaces it; the index stays -1 when none qualifies.
			float theCreepToApplyDistance = 10000;
			float currentDistance;
            // Uses the 2D physics query, so only 2D colliders tagged "tag_Creep" are considered
            // here.
            Collider2D[] toControl = Physics2D.OverlapCircleAll(location, 0.4f);
            for(int i = 0; i < toControl.Length; i++) {
                if(toControl[i].gameObject.tag.Equals("tag_Creep")) {
					theCreepToApply = toControl[i].gameObject.GetComponent<CreepAI2DBase>();
					if(theCreepToApply != null && theCreepToApply.IsAlive() && theCreepToApply.GetCreepType() == CreepAI2DBase.CreepType.MovingCreep && !theCreepToApply.IsKorishiyaEffectActive()) {
						currentDistance = Vector3.Distance(theCreepToApply.GetCenter(), location);
						if(currentDistance < theCreepToApplyDistance) {
							theCreepToApplyDistance = currentDistance;
							theCreepToApplyIndex = i;
						}
					}
				}
			}
			if(theCreepToApplyIndex != -1) {
				// The component is fetched again by the stored index, because theCreepToApply
				// holds the last creep examined, not the nearest one.
				theCreepToApply = toControl[theCreepToApplyIndex].gameObject.GetComponent<CreepAI2DBase>();
                COKorishiyaEffect cos = ObjectPoolManager.CreatePooled(
                                KorishiyaEffectApplicatorPrefab, 
                                theCreepToApply.GetKorishiyaEffectAttachPoint(), 
                                Quaternion.identity).
                                GetComponent<COKorishiyaEffect>();
                theCreepToApply.AttachKorishiyaEffect(cos);
				effectCauser.InformCOEffectDeactivated();
				return true;
			}
		}
		else {
			CreepAI2DBase theCurrentCreep = clickedUnit.GetComponent<CreepAI2DBase>();
			if(theCurrentCreep != null && theCurrentCreep.IsAlive() && theCurrentCreep.GetCreepType() == CreepAI2DBase.CreepType.MovingCreep && !theCurrentCreep.IsKorishiyaEffectActive()) {
                COKorishiyaEffect cos = ObjectPoolManager.CreatePooled(
                                KorishiyaEffectApplicatorPrefab, 
                                theCurrentCreep.GetKorishiyaEffectAttachPoint(), 
                                Quaternion.identity).
                                GetComponent<COKorishiyaEffect>();
				theCurrentCreep.AttachKorishiyaEffect(cos);
				effectCauser.InformCOEffectDeactivated();
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Attaches the Korishiya effect to the given creep without the eligibility checks and without
	/// deactivating any rig's CO effect.
	/// </summary>
	public void ApplyCOKorishiyaFieldEffectToBoss(CreepAI2DBase creep) {
		COKorishiyaEffect cos = ObjectPoolManager.CreatePooled(KorishiyaEffectApplicatorPrefab, creep.GetKorishiyaEffectAttachPoint(), Quaternion.identity).GetComponent<COKorishiyaEffect>();
		creep.AttachKorishiyaEffect(cos);	
	}

	public RigBase2D GetTeamRig(int teamID) {
		return teamsOnGame[teamID];
	}

	/// <summary>
	/// Re-reads the CO list instead of using teamsOnGame, so the cooldown is available even for a
	/// slot whose rig is dead or not yet placed.
	/// </summary>
	public float GetCOMaxCoolDownTime(int teamID) {
		int[] coList = null;
		if(GameObject.FindGameObjectWithTag("tag_SpecialMissionRIgCOList")) {
			SpecialMissionRigCOList specialTeam = GameObject.FindGameObjectWithTag("tag_SpecialMissionRIgCOList").GetComponent<SpecialMissionRigCOList>();
			coList = specialTeam.coList;
		}
		else {
			coList = ApplicationManager.current.dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.CO);
		}
		COInfo info = dataHolder.GetCOInfoForGameById((coList[teamID]));
		return info.effectCooldownTime;
	}

	/// <summary>
	/// Same lookup as GetCOMaxCoolDownTime, but using the rig list and RigInfo.
	/// </summary>
	public float GetRIGMaxCoolDownTime(int teamID) {
		int[] rigList = null;
		if(GameObject.FindGameObjectWithTag("tag_SpecialMissionRIgCOList")) {
			SpecialMissionRigCOList specialTeam = GameObject.FindGameObjectWithTag("tag_SpecialMissionRIgCOList").GetComponent<SpecialMissionRigCOList>();
			rigList = specialTeam.rigList;
		}
		else {
			rigList = ApplicationManager.current.dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.RIGG);
		}
		RigInfo info = dataHolder.GetRigInfoForGameById((rigList[teamID]));
		return info.effectCooldownTime;
	}

	/// <summary>
	/// Walks slots 0 through NumerOfTeamsAllowed - 1 and expects each of them to hold a placed rig.
	/// </summary>
	public void InformRigsThatGameHasStarted() {
		for(int i = 0; i < ApplicationManager.NumerOfTeamsAllowed; i++) {
			teamsOnGame[i].GameHasStarted();
		}
	}

	/// <summary>
	/// Stores "slot,health" pairs joined by '|' for every non-null slot, and the trailing '|' is
	/// trimmed. A health of zero or less is stored as 1 so that rig returns with minimal health.
	/// For example, slot 0 at 80 and slot 1 at 0 give "0,80|1,1". With no rigs, an empty string is
	/// written.
	/// </summary>
	public void SetCurrentTeamStatus() {
		string newData = string.Empty;
		for(int i=0; i<teamsOnGame.Length; i++) {
			RigBase2D current = teamsOnGame[i];
			if(current != null) {
				float currentHealth = teamsOnGame[i].GetTowerHealth();
				if(currentHealth <= 0) {
					currentHealth = 1;
				}
				newData = newData + i + ',' + currentHealth + '|';
			}
		}
		if(newData.Length > 0) {
			newData = newData.Substring(0, newData.Length-1);
		}
		PlayerPrefs.SetString("level_rig_data", newData);
		print (newData);
	}

	/// <summary>
	/// Consumes the entry for teamid: it returns that entry's stored health and rewrites the key
	/// without it, deleting the key once no entries remain. For example, with "0,80|1,1" stored and
	/// teamid 1, it returns 1 and leaves "0,80". Without the key, currentHealth is returned
	/// unchanged.
	/// </summary>
	public float GetHealthForLastLevel(float currentHealth, int teamid) {
		float toReturn = currentHealth;
		if(PlayerPrefs.HasKey("level_rig_data")) {
	        char[] mainSplit = new char[]{'|'};
	        char[] secondarySplit = new char[]{','};
	        string[] teamData = PlayerPrefs.GetString("level_rig_data").Split(mainSplit);
			string newData = string.Empty;
			for(int i=0; i<teamData.Length; i++) {
				string[] tempData = teamData[i].Split(secondarySplit);
				int id = int.Parse(tempData[0]);
				if(id == teamid) {
					// we found the rig that was destroyed and will now come back alive
					toReturn = float.Parse(tempData[1], CultureInfo.InvariantCulture);
				}
				else {
					// we wont use this, return to storage
					newData = newData + teamData[i] + '|';
				}
			}
			if(newData.Length > 0) {
				newData = newData.Substring(0, newData.Length-1);
				print ("putting new string " + newData);
				PlayerPrefs.SetString("level_rig_data", newData);
			}
			else {
				print ("delete key");
				PlayerPrefs.DeleteKey("level_rig_data");
			}
		}
		return toReturn;
	}
}
