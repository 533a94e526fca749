/*
 * Runs the tutorial level on top of GameManager2D. It overrides the base game's input and event
 * handlers so that each click, construction, wave change or command-centre effect does its game
 * action and, when the tutorial is in the matching step, calls the GameTutorialHandler to move to
 * the next message. Start picks the handler by device size, and the other methods read its
 * _States, so Start must run before any input arrives. The current wave number, a fast-forward
 * flag and a nitrus-message counter are kept here and decide which message some steps go to.
 * Command-centre attacks are fixed to healing and time gate, and tower builds, kills and boss
 * kills request achievements through DataManager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

public class GameManager2DTutorial : GameManager2D {
	
	/// <summary>
	/// Active tutorial handler. It stays null until Start copies one of the two inspector
	/// references below into it.
	/// </summary>
	protected GameTutorialHandler TutorialHandler;
	
	public GameTutorialHandler TutorialHandlerRegular;
	
	public GameTutorialHandler TutorialHandlerMobile;
	
	/// <summary>
	/// Last wave passed to SetWaveString. Message_11 advances to 012 only from wave 3 on.
	/// Message_13 advances to 014 only from wave 4 on and shows the CO-deployed message before
	/// that.
	/// </summary>
	private int waveNumber = 0;
	
	/// <summary>
	/// Counts NitrusOnBoard calls; only the first two show the nitrus message.
	/// </summary>
	private int __nitrusCount = 0;
	
	/// <summary>
	/// Becomes true once the fast-forward indicator is set. After that, clicks on units, the map,
	/// tower bases or the path move Message_14 on to 015.
	/// </summary>
	private bool showEarlyWaveMessage = false;
	private bool creepInfoIconShowedFirstTime = false;
	
	/// <summary>
	/// Creep and slot saved for the delayed first showing of the creep info icon; the coroutine
	/// reads them after its wait.
	/// </summary>
	private int creepInfoIcon_CreepID;
	private int creepInfoIcon_SlotID;
	
	/// <summary>
	/// Compared against 1 in TowerConstructed to request the first-build achievement once per level
	/// load.
	/// </summary>
	private int numberOfTowers = 0;
	
	/// <summary>
	/// Kill count used for the first-kill achievement; it stops growing at 3.
	/// </summary>
	protected int killCountLocal;
	
	protected override void Awake(){
		
		base.Awake ();
	}
	
	protected override void Start () {
		
		// The counters are reset before base.Start, so any override the base calls from Start sees
		// zero values.
		waveNumber = 0;
		__nitrusCount = 0;
		
		base.Start ();
		// Checked after base.Start so it compares against the nitrous level the base has set up.
		// Only a level below the first time-gate cost entry leads to the call.
		if(Nitrous < TowerData.NITRUS_TIME_GATE_nitrusCost[0]){
			SetNitrousLevel(TowerData.NITRUS_TIME_GATE_nitrusCost[0], false);
		}
		
		creepInfoIconShowedFirstTime = false;
		
		showEarlyWaveMessage = false;
		
		// Small devices get the mobile handler; all others get the regular one.
		if(ApplicationManager.current.isSmallDevice){
			TutorialHandler = TutorialHandlerMobile;
		}else{
			TutorialHandler = TutorialHandlerRegular;
		}
		
		numberOfTowers =0;
	}
	
	
	/// <summary>
	/// Base play-button behaviour is not run. The button only moves the tutorial from Message_07 to
	/// 008 or from Message_15 to 016, and it does nothing in other states.
	/// </summary>
	public override void PlayButtonClicked(){
		
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_07){
			
			TutorialHandler.Set_Message_008();
		}
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_15){
			
			TutorialHandler.Set_Message_016();
		}
	}
	
	
	public override void AddCommandCenterIntoGame(Towercontrol2D _CommandCenter, int  TG_NitrusCost, int  ID_NitrusCost){
		// A null or destroyed command centre is ignored, because Unity's object test is false for
		// both.
		if(_CommandCenter){
			this.GameCommandCentre = _CommandCenter;
			hudController.CommandCenterAddedOnGame(this.Nitrous, this.GameCommandCentre);
			this.SetControlDownWarning(false);
			TutorialHandler.SetDisableCommandCenterAttackButton();
			
			// In Message_05, placing the command centre moves the tutorial to 006. The
			// attack-button call above runs in every state.
			if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_05){
				
				TutorialHandler.Set_Message_006();
			}
			
		}
	}
	
	public override void TowerConstructed(int towerCategory){
		// The checks go from the latest tower step (06_02) to the earliest (06). Each Set_ call
		// changes the state, and the else-if makes sure one construction moves the tutorial only
		// one step. Command centres never move it.
		if(towerCategory != (int)Towers.TowerControl && TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06_02){
			TutorialHandler.Set_Message_006_03();
		}else if(towerCategory != (int)Towers.TowerControl && TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06_01){
			TutorialHandler.Set_Message_006_02();
		}else if(towerCategory != (int)Towers.TowerControl && TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06){
			TutorialHandler.Set_Message_006_01();
		}
		
		// Command centres are counted too. The achievement is requested only when the count first
		// equals 1, and Start resets the count.
		numberOfTowers+=1;
		if(numberOfTowers == 1){
			DataManager.current.SetAchivement("T_Build_a_tower");
		}
	}
	
	/// <summary>
	/// Assumes GameCommandCentre is set; ShowNitrusByInterruption checks this before calling.
	/// </summary>
	public void SpawnNitrusByInterruption(){
		GameCommandCentre.SpawnNitrusByInterruption();
	}
	
	public override void NitrusCollected(){
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_09){
			TutorialHandler.NitrusCollected();
		}	
	}
	public override void TimeGateAttackSelectedForTutorial(){
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_10){
			TutorialHandler.Set_Message_011();
		}
	}
	
	public override void TimeGateAttackCancelledForTutorial(){
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_11){
			TutorialHandler.Message_TimeGateDone();
		}
	}
	
	/// <summary>
	/// Sets the base's availability fields to match the fixed properties below: healing and time
	/// gate on, impact drive off. While impact drive stays off, the impact-drive branches in the
	/// click handlers place rigMoveToPositionIndicatorPrefab instead of ImpactDriveFlag.
	/// </summary>
	protected override void GetCommandCenterAttacks(){
		control_HEALING_availability = true;
		control_IMPACTDRIVE_availability = false;
		control_TIMEGATE_availability = true;
	}
	
	public override void StartDragTutorialOnRig(){
		TutorialHandler.StartDragTutorial();
	}
	
	/// <summary>
	/// Constant result, independent of the fields set in GetCommandCenterAttacks.
	/// </summary>
	public override bool Control_HEALING_available{
		get{
			return true;
		}
	}
	
	public override bool Control_IMPACTDRIVE_available{
		get{
			return false;
		}
	}
	
	public override bool Control_TIMEGATE_available{
		get{
			return true;
		}
	}
	
	public override void COEffectActivated(){
		// The base runs first; then Message_12 moves to 013.
		base.COEffectActivated();
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_12){
				TutorialHandler.Set_Message_013();
		}
	}
	
	public override void COEffectDeActivated(){
		base.COEffectDeActivated();
		// Example: ending the effect in Message_13 at wave 4 shows 014, and at wave 3 it shows the
		// CO-deployed message instead. The same wave test is repeated in each click handler below
		// that can end Message_13.
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_13){
			if(waveNumber >= 4){
				TutorialHandler.Set_Message_014();
			}else{
				TutorialHandler.Set_Message_CO_Deployes();
			}
		}
	}
	
	public override void NitrusOnBoard(){
		// The counter rises on every call, also when no command centre exists, so calls without
		// one still use up the two messages. Example: the third call sees 2, which is not below 2,
		// so no message is shown.
		if(GameCommandCentre && __nitrusCount < 2){
			
			TutorialHandler.Set_Nitrus_Message(GameCommandCentre);
		}
		__nitrusCount += 1;
	}
	
	public override void ShowNitrusByInterruption(){
		// Only in Message_08 and with a command centre: nitrus is spawned first, then message 009
		// is shown with the command centre.
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_08 && GameCommandCentre){
				SpawnNitrusByInterruption();
				TutorialHandler.Set_Message_009(GameCommandCentre);
		}
	}
	
	public override void RemoveTowerHUDFromGame(){
		base.RemoveTowerHUDFromGame();
		// Tutorial button presses are paused while the tower HUD is removed and resumed through
		// ResumeButtonPressed.
		TutorialHandler.PauseButtonPresses();
	}
	
	public override void ResumeButtonPressed(){
		base.ResumeButtonPressed();
		TutorialHandler.ResumeButtonPressed();
	}
	
	public override void RemoveCommandCenterFromGame(){
		base.RemoveCommandCenterFromGame();
	}
	
	public override void SetWaveString(int NumberOfWaves, int CurrentWave){
		base.SetWaveString(NumberOfWaves, CurrentWave);
		// The handler receives the wave before waveNumber is updated; the wave tests in this class
		// use the stored value.
		TutorialHandler.IncomingWaveNumber(CurrentWave);
		waveNumber = CurrentWave;
	}
	
	public override void SetFastForwardIndicator(float value){
		// Without a hudController nothing happens here: neither the flag nor the tutorial step
		// changes.
		if(hudController!= null){
			hudController.SetFastForward(value);
			showEarlyWaveMessage = true;
			if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_14){
				TutorialHandler.Set_Message_015();
			}
		}
	}
	
	
	/// <summary>
	/// Handles a click on a tagged game object. It returns true only when a ground-unit tower is
	/// selected, with gUnit set to it. Every other click returns false, including unknown tags and
	/// clicks while HUDClicked is true. Armed actions (field effect, impact drive, time gate) take
	/// the click before any selection happens.
	/// </summary>
	public override bool UserClicked_GameUnits(GameObject obj, Vector3 position, ref Tower2D gUnit){
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_14 && showEarlyWaveMessage){
			TutorialHandler.Set_Message_015();
		}
		
		string clickedObjectTag = obj.tag;
		
		Debug.Log("clickedObjectTag : " + clickedObjectTag);
		
		if(clickedObjectTag.Equals("tag_Tower") == true && HUDClicked == false){
			
			// In steps 06 to 06_02 a click on a tower re-issues the current step's message. In
			// Message_05 it sends the tutorial back to 004 and blocks tower placement.
			if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06_02){
				TutorialHandler.Set_Message_006_02();
			}
			
			if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06_01){
				TutorialHandler.Set_Message_006_01();
			}
		
			if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06){
				TutorialHandler.Set_Message_006();
			}
		
			if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_05){
				TutorialHandler.Set_Message_004();
				AllowedToPlaceTower = false;
			}

			
			// When several actions are armed, the priority is field effect, then impact drive,
			// then time gate, and only one of them runs. Afterwards the selection is cleared and
			// the interface reset.
			if(isFieldEffectActivated == true || readyForTimeGate == true || readyForImpactDrive == true){
				HideUnitProperties();
				
				if(isFieldEffectActivated == true)
				{
					// The clicked object's ground flag is passed on together with the object
					// itself; a missing Tower2D counts as not ground.
					Tower2D tower = obj.GetComponent<Tower2D>();
					
					bool isGround = false;
					
					if(tower!= null){
						isGround = (tower).towerType == Tower2D.TowerType.GroundUnit;
					}
					
					ProcessRigEffectApplications(loadedTeamIndex, loadedEffectIndex, position, obj, isGround);
					ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
					
					if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_13){
						if(waveNumber >= 4){
							TutorialHandler.Set_Message_014();
						}else{
							TutorialHandler.Set_Message_CO_Deployes();
						}
					}
					
				}
				else if(readyForImpactDrive == true)
				{
					// Nitrous is charged only when a command centre exists, by passing a negative
					// amount. The indicator is placed either way.
					if(GameCommandCentre){
						this.GameCommandCentre.ImpactDriveAttack(position);
						this.SetNitrousLevel(-this.GameCommandCentre.GetImpactDriveNitrusCost, false);
						this.hudController.CCImpactDriveAttackMaded();
					}
					
					if(this.control_IMPACTDRIVE_availability){
						ObjectPoolManager.CreatePooled(ImpactDriveFlag, position, Quaternion.identity);
					}else{
						ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
					}
					
					// Example: at wave 3 or later, Message_11 moves to 012 first. The TimeGateDone
					// check then runs only if the state is still Message_11, which it always is
					// before wave 3.
					if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_11 && waveNumber >= 3){
						TutorialHandler.Set_Message_012();
					}
					
					
					if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_11){
						TutorialHandler.Message_TimeGateDone();
					}
					
					readyForImpactDrive = false;
				}
				else if(readyForTimeGate == true)
				{
					if(GameCommandCentre)
					{
						this.GameCommandCentre.TimeGateAttack(position);
						this.SetNitrousLevel(-this.GameCommandCentre.GetTimeGateNitrusCost, false);
						this.hudController.CCTimeGateAttackMaded();
					}
					ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
					readyForTimeGate = false;
				}
				unitsOrRigSelected = false;
				ResetInterface();
			}
			else if(isFieldEffectActivated == true || (readyForTimeGate == true && control_HEALING_availability == true))
			{
				if(isFieldEffectActivated == true)
				{
				
					Tower2D tower = obj.GetComponent<Tower2D>();
					
					bool isGround = false;
					
					if(tower!= null){
						isGround = (tower).towerType == Tower2D.TowerType.GroundUnit;
					}
					
					bool isCOInsideTower = ProcessRigEffectApplications(loadedTeamIndex, loadedEffectIndex, position, null, isGround);
					if(isCOInsideTower == true){
						ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
					}else{
						ObjectPoolManager.CreatePooled(unitsMovementCross, position, Quaternion.identity);
					}
					
					if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_13){
						if(waveNumber >= 4){
							TutorialHandler.Set_Message_014();
						}else{
							TutorialHandler.Set_Message_CO_Deployes();
						}
					}
				}
				else if(readyForTimeGate == true)
				{
					if(GameCommandCentre && control_HEALING_availability == true){
						this.GameCommandCentre.TimeGateAttack(position);
						this.SetNitrousLevel(-this.GameCommandCentre.GetTimeGateNitrusCost, false);
						this.hudController.CCTimeGateAttackMaded();
					}
					ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
					readyForTimeGate = false;
				}
			}
			else if(clickedObjectTag.Equals("tag_Tower") == true && HUDClicked == false)
			{
				// Reached when nothing is armed, so the click selects the tower.
				Tower2D gu = obj.GetComponent<Tower2D>();
				// A ground unit is selected as a rig when a CO is inside, otherwise as a factory
				// unit. This is the only path that returns true.
				if(gu.towerType == Tower2D.TowerType.GroundUnit)
				{
					ResetInterface();
					if(gu.IsCOInside() == true){
						UserSelectedRigInScene(obj.GetComponent<RigBase2D>());
						unitsOrRigSelected = true;
					}else{
						UserSelectedFactoryUnitInScene(obj.GetComponent<FactoryUnitBase2D>());
						unitsOrRigSelected = true;
					}
					gUnit = gu;
					moveRigByHUDClickOn = false;
					return true;
				}
				else if(gu.towerType == Tower2D.TowerType.Fixed && unitsOrRigSelected == false)
				{
					AudioManager.current.AU_TowerClicked();
					ResetInterface();
					
					
					Tower2DFixed towerFixed = (Tower2DFixed)gu;
					towerFixed.StretchSpriteDuringOnClick();
					hudController.ShowTowerInfo(towerFixed);
					
					
					if(towerFixed.CanAttackCreeps()){
						currentlySelectedTower = obj.GetComponent<Tower2DFixed>();
						int towerTypeNumber = currentlySelectedTower.towerTypeNumber;
						int towerLevel = currentlySelectedTower.LevelNumber;
						int towerSpecial = currentlySelectedTower.SpecialUpgradeNumber;
						Vector3 towerPosition = currentlySelectedTower.transform.position;
						Vector3 HUD_offset = currentlySelectedTower.HUD_OffsetPosition;
						_TowerHud.UpgradeTowerLevels(towerPosition, HUD_offset, towerTypeNumber, towerLevel, towerSpecial, currentlySelectedTower);
						currentlySelectedTower.ShowSelection(true);
					}
				}
				// With a unit or rig selected, a click on a fixed tower is handled as a path click
				// at the clicked position.
				if(gu.towerType == Tower2D.TowerType.Fixed && unitsOrRigSelected == true)
				{
					UserClicked_Path(position, obj);
				}
			}
			
			if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_05){
				TutorialHandler.Set_Message_004();
				AllowedToPlaceTower = false;
			}
			
		}else if(clickedObjectTag.Equals("tag_Creep") == true && HUDClicked == false)
		{
			
			if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06_02){
				TutorialHandler.Set_Message_006_02();
			}
			
			if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06_01){
				TutorialHandler.Set_Message_006_01();
			}
		
			if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06){
				TutorialHandler.Set_Message_006();
			}
		
			if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_05){
				TutorialHandler.Set_Message_004();
				AllowedToPlaceTower = false;
			}
			
			
			// On a creep, an armed field effect is applied with no target object and as ground. A
			// time gate fires here only while control_HEALING_availability is true.
			if(isFieldEffectActivated == true || (readyForTimeGate == true && control_HEALING_availability == true))
			{
				if(isFieldEffectActivated == true)
				{
					bool isCOInsideTower = ProcessRigEffectApplications(loadedTeamIndex, loadedEffectIndex, position, null, true);
					if(isCOInsideTower == true){
						ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
					}else{
						ObjectPoolManager.CreatePooled(unitsMovementCross, position, Quaternion.identity);
					}
					
					if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_13){
						if(waveNumber >= 4){
							TutorialHandler.Set_Message_014();
						}else{
							TutorialHandler.Set_Message_CO_Deployes();
						}
					}
					
					
					if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_13){
						if(waveNumber >= 4){
							TutorialHandler.Set_Message_014();
						}else{
							TutorialHandler.Set_Message_CO_Deployes();
						}
					}
					
					if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_11){
						TutorialHandler.Message_TimeGateDone();
					}
				}
				else if(readyForTimeGate == true)
				{
					if(GameCommandCentre && control_HEALING_availability == true){
						this.GameCommandCentre.TimeGateAttack(position);
						this.SetNitrousLevel(-this.GameCommandCentre.GetTimeGateNitrusCost, false);
						this.hudController.CCTimeGateAttackMaded();
					}
					ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
					readyForTimeGate = false;
				}
			}
			else
			{
				// Reached when the block above did not apply; the creep shows its info. Impact
				// drive and time gate are separate ifs here, so both fire on one click if both are
				// armed.
				CreepAI2DBase gu = obj.GetComponent<CreepAI2DBase>();
				gu.OnClick();
				hudController.ShowCreepInfo(gu);
				
				if(readyForImpactDrive == true)
				{
					if(GameCommandCentre){
						this.GameCommandCentre.ImpactDriveAttack(position);
						this.SetNitrousLevel(-this.GameCommandCentre.GetImpactDriveNitrusCost, false);
						this.hudController.CCImpactDriveAttackMaded();
					}
					
					if(this.control_IMPACTDRIVE_availability){
						ObjectPoolManager.CreatePooled(ImpactDriveFlag, position, Quaternion.identity);
					}else{
						ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
					}
					
					if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_11 && waveNumber >= 3){
						TutorialHandler.Set_Message_012();
					}
					
					if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_11){
						TutorialHandler.Message_TimeGateDone();
					}
					
					readyForImpactDrive = false;
				}
				if(readyForTimeGate == true)
				{
					if(GameCommandCentre)
					{
						this.GameCommandCentre.TimeGateAttack(position);
						this.SetNitrousLevel(-this.GameCommandCentre.GetTimeGateNitrusCost, false);
						this.hudController.CCTimeGateAttackMaded();
					}
					ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
					readyForTimeGate = false;
				}
			}
			

		}
		return false;
	}
	
	/// <summary>
	/// Map clicks run the tutorial checks first, then clear the tower HUD, then handle an armed
	/// field effect or time gate. With neither armed and a guard range selected, only a movement
	/// cross is shown and nothing is moved.
	/// </summary>
	public override void UserClicked_OnMap(Vector3 _position){
		
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_14 && showEarlyWaveMessage){
			TutorialHandler.Set_Message_015();
		}
		
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_13){
			if(waveNumber >= 4){
				TutorialHandler.Set_Message_014();
			}else{
				TutorialHandler.Set_Message_CO_Deployes();
			}
		}
		
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06_02){
				TutorialHandler.Set_Message_006_02();
		}
		
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06_01){
				TutorialHandler.Set_Message_006_01();
		}
		
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06){
			TutorialHandler.Set_Message_006();
		}
		
		
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_05){
				TutorialHandler.Set_Message_004();
				AllowedToPlaceTower = false;
		}
		
		ClearTowerHUD();
		
		if(isFieldEffectActivated == true || readyForTimeGate == true)
		{
			if(isFieldEffectActivated == true)
			{
				// The map has no target object and is treated as not ground. The indicator depends
				// on the returned flag: the rig indicator when a CO is inside, the movement cross
				// otherwise.
				bool isCOInsideTower = ProcessRigEffectApplications(loadedTeamIndex, loadedEffectIndex, _position, null, false);
				if(isCOInsideTower == true){
					ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, _position, Quaternion.identity);
				}else{
					ObjectPoolManager.CreatePooled(unitsMovementCross, _position, Quaternion.identity);
				}
				
				if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_13){
					if(waveNumber >= 4){
						TutorialHandler.Set_Message_014();
					}else{
						TutorialHandler.Set_Message_CO_Deployes();
					}
				}
			}
			else if(readyForTimeGate == true)
			{
				if(GameCommandCentre && control_HEALING_availability == true){
					this.GameCommandCentre.TimeGateAttack(_position);
					this.SetNitrousLevel(-this.GameCommandCentre.GetTimeGateNitrusCost, false);
					this.hudController.CCTimeGateAttackMaded();
				}
				ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, _position, Quaternion.identity);
				readyForTimeGate = false;
			}
		}
		else if(currentlySelectedGuardRange != null & HUDClicked == false)
		{
			ObjectPoolManager.CreatePooled(unitsMovementCross, _position, Quaternion.identity);
		}
		
	}
	
	/// <summary>
	/// allowedToPlaceTower decides the main branch. When it is false, the only action happens in
	/// Message_04, which moves to 005 and opens the base. In other states such a click does nothing
	/// beyond hiding unit properties and the two tutorial checks before it.
	/// </summary>
	public override void UserClicked_TowerBase(TowerBase2D _TowerBase){
		HideUnitProperties();
		
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_14 && showEarlyWaveMessage){
			TutorialHandler.Set_Message_015();
		}
		
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_13){
			if(waveNumber >= 4){
				TutorialHandler.Set_Message_014();
			}else{
				TutorialHandler.Set_Message_CO_Deployes();
			}
		}
		
		if(allowedToPlaceTower){
			ClearTowerHUD();
			if(isFieldEffectActivated == true)
			{
				// An armed field effect lands at the base centre instead of opening the base.
				ProcessRigEffectApplications(loadedTeamIndex, loadedEffectIndex, _TowerBase.CenterPosition, null, true);
				ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, _TowerBase.CenterPosition, Quaternion.identity);
				
				if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_13){
					if(waveNumber >= 4){
						TutorialHandler.Set_Message_014();
					}else{
						TutorialHandler.Set_Message_CO_Deployes();
					}
				}
			}
			else
			{
				_TowerBase.ClickedOnTowerBase();
			}
			
			if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_07 || TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06_03){
				TutorialHandler.Set_Message_006_03_Hide();
			}
			
			// In steps 06, 06_01 and 06_02 the tutorial points at one base each: first, second and
			// third. Clicking that base hides all message boxes; clicking any other base re-shows
			// the step's message.
			if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06_02 && _TowerBase.BaseID != TutorialHandler.base_ThirdTower.BaseID){
				TutorialHandler.Set_Message_006_02();
			}else if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06_02 && _TowerBase.BaseID == TutorialHandler.base_ThirdTower.BaseID){
				TutorialHandler.SetAllMessageBox_Disabled();
			}
			
			if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06_01 && _TowerBase.BaseID != TutorialHandler.base_SecondTower.BaseID){
				TutorialHandler.Set_Message_006_01();
			}else if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06_01 && _TowerBase.BaseID == TutorialHandler.base_SecondTower.BaseID){
				TutorialHandler.SetAllMessageBox_Disabled();
			}
			
			if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06 && _TowerBase.BaseID != TutorialHandler.base_FirstTower.BaseID){
				TutorialHandler.Set_Message_006();
			}else if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06 && _TowerBase.BaseID == TutorialHandler.base_FirstTower.BaseID){
				TutorialHandler.SetAllMessageBox_Disabled();
			}
			
		}else if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_04){
			TutorialHandler.Set_Message_005();
			ClearTowerHUD();
			_TowerBase.ClickedOnTowerBase();
		}
	}
	
	/// <summary>
	/// While HUDClicked is true, path clicks trigger no action, though the tutorial checks and HUD
	/// clearing still run. Otherwise the first matching case acts: field effect, HUD-started rig
	/// move, flag-started guard-range move, impact drive, then time gate. Afterwards the selection
	/// is cleared.
	/// </summary>
	public override void UserClicked_Path(Vector3 position, GameObject obj){
		
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_14 && showEarlyWaveMessage){
			TutorialHandler.Set_Message_015();
		}
		
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06_02){
				TutorialHandler.Set_Message_006_02();
		}
		
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06_01){
				TutorialHandler.Set_Message_006_01();
		}
		
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_06){
			TutorialHandler.Set_Message_006();
		}
		
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_05){
				TutorialHandler.Set_Message_004();
				AllowedToPlaceTower = false;
		}
		
		HideUnitProperties();
		ClearTowerHUD();
		
		if(HUDClicked == false)
		{
			if(isFieldEffectActivated == true)
			{
				ProcessRigEffectApplications(loadedTeamIndex, loadedEffectIndex, position, obj, true);
				ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
				
				if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_13){
					if(waveNumber >= 4){
						TutorialHandler.Set_Message_014();
					}else{
						TutorialHandler.Set_Message_CO_Deployes();
					}
				}
			}
			else if(currentlySelectedRig != null && moveRigByHUDClickOn == true)
			{
				// moveRigByHUDClickOn is set when UserSelectedRigInScene picks a rig. A move order
				// given in Message_02 moves the tutorial to 003.
				currentlySelectedRig.MoveToLocationByUserInput(position, true);
				ObjectPoolManager.CreatePooled(unitsMovementFlag, position, Quaternion.identity);
				AudioManager.current.AU_MoveDestinationSelected();
				
				if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_02){
					TutorialHandler.Set_Message_003();
				}
				
			}
			else if(currentlySelectedGuardRange != null && flagClickedByTowerUD == true)
			{
				currentlySelectedGuardRange.MoveToNewPosition(position, true);
				ObjectPoolManager.CreatePooled(unitsMovementFlag, position, Quaternion.identity);
				AudioManager.current.AU_MoveDestinationSelected();
				
				if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_02){
					TutorialHandler.Set_Message_003();
				}
				
			}
			else if(readyForImpactDrive == true)
			{
				if(GameCommandCentre){
					this.GameCommandCentre.ImpactDriveAttack(position);
					this.SetNitrousLevel(-this.GameCommandCentre.GetImpactDriveNitrusCost, false);
					this.hudController.CCImpactDriveAttackMaded();
				}
				
				if(this.control_IMPACTDRIVE_availability){
					ObjectPoolManager.CreatePooled(ImpactDriveFlag, position, Quaternion.identity);
				}else{
					ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
				}
				
				if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_11 && waveNumber >= 3){
					TutorialHandler.Set_Message_012();
				}
				
				if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_11){
					TutorialHandler.Message_TimeGateDone();
				}
				
				readyForImpactDrive = false;
			}
			else if(readyForTimeGate == true)
			{
				if(GameCommandCentre)
				{
					this.GameCommandCentre.TimeGateAttack(position);
					this.SetNitrousLevel(-this.GameCommandCentre.GetTimeGateNitrusCost, false);
					this.hudController.CCTimeGateAttackMaded();
				}
				ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
				readyForTimeGate = false;
			}
			unitsOrRigSelected = false;
			ResetInterface();
		}
	}
	
	/// <summary>
	/// A selected rig takes precedence. A guard range moves only when its flag was not picked
	/// through the tower HUD, which is the case UserClicked_Path leaves out. Unlike the path click,
	/// no flag marker is placed.
	/// </summary>
	public override void MoveGroundUnitToNewPosition(Vector3 position){
		if(currentlySelectedRig != null)
		{
			currentlySelectedRig.MoveToLocationByUserInput(position, false);
			AudioManager.current.AU_MoveDestinationSelected();
			
			if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_02){
					TutorialHandler.Set_Message_003();
			}
		}
		else if(currentlySelectedGuardRange != null && flagClickedByTowerUD == false)
		{
			currentlySelectedGuardRange.MoveToNewPosition(position, true);
			AudioManager.current.AU_MoveDestinationSelected();
			
			if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Message_02){
					TutorialHandler.Set_Message_003();
			}
		}
	}
	
	public override void UserClicked_Nitrus(Nitrus2D _nitrus){
		// Forwards the raycast hit to the nitrus object itself; the tutorial message is cleared in
		// UserClickOnNitrusFromNitrus.
		_nitrus.ClickByRayCast();
	}
	
	public override void UserClickOnNitrusFromNitrus(Nitrus2D _nitrus){
		base.UserClickOnNitrusFromNitrus(_nitrus);
		
		TutorialHandler.NitrusCollectMessageDisable();
	}
	
	/// <summary>
	/// Returns the living creep nearest the world origin, or null when none lies within 1000 units.
	/// Null or dead entries are removed from creepsInPlay as they are met. Because the test is
	/// &lt;=, the later-visited of two equally near creeps wins. Example: creeps at distances 40
	/// and 25 return the one at 25, and a lone creep at 1200 gives null.
	/// </summary>
	public override CreepAI2DBase GetCreep(){
		CreepAI2DBase closestCreepBase = null;
		CreepAI2DBase gameObject1 = null;
		float distanceOfGameObject1 = 0.0f;
		float MIN = 1000;
		
		for (int i = creepsInPlay.Count - 1; i >= 0; i--) {
			gameObject1 = creepsInPlay.ElementAt(i).Value;
			if(gameObject1 == null){
						creepsInPlay.Remove(creepsInPlay.ElementAt(i).Key);
			}else if(!gameObject1.IsAlive()){
						creepsInPlay.Remove(creepsInPlay.ElementAt(i).Key);
			}else{
				
				Vector3 gameObject1Position = gameObject1.gameObject.transform.position;
				
				distanceOfGameObject1 = Vector3.Distance(Vector3.zero, gameObject1Position);
				if(distanceOfGameObject1 <= MIN)
				{
					MIN = distanceOfGameObject1;
					closestCreepBase = gameObject1;
				}
			}
		}
		
		return closestCreepBase;
	}
	
	public override bool GetFirstBuildDone{
		get{
			return firstBuildDone;
		}set{
			firstBuildDone = value;
		}
	}
	
	/// <summary>
	/// The tutorial always reports the auto collector as off.
	/// </summary>
	public override bool isNitrusAutoCollectorOn{
		get{
			return false;
		}
	}
	
	/// <summary>
	/// Empty overrides, so the base behaviour for these events does not run in the tutorial.
	/// </summary>
	public override void FactoryTowerAddedToTheGame(){}
	public override void FlyingFortressTowerAddedToTheGame(){}
	
	public override void UserSelectedRigInScene(RigBase2D rig)
	{
		// Rigs cannot be selected while the tutorial is in its Initial state. A rig is selected only
		// when none is selected yet.
		if(TutorialHandler._States == GameTutorialHandler.TutorialStates.Initial) return;
		
		AudioManager.current.AU_SelectUnits();
		ResetInterface();
		if(currentlySelectedRig == null)
		{
			currentlySelectedRig = rig;
			rig.UserSelectedTower(false);
			hudController.ShowCORigSelection(rig.GetTeamID());
			// Lets the next path click move this rig; see UserClicked_Path.
			moveRigByHUDClickOn = true;
		}
	}

	
	
	protected override void ProcessTowerDestroyOrSellForGroupMovement(bool unitsProducers, Tower2DFixed _Tower){}
	
	#region Show Creep information
	public override void ShowNewCreepInfo(int creepID, int slotID)
	{
		// The first time, the creep information icon appears only after a delay.
		if(creepInfoIconShowedFirstTime)
		{
			hudController.ShowNewCreepInfoIcon(creepID, slotID);
		}else{
			// StartCoroutine by name needs this string to match the method name below. The IDs are
			// saved after the start, which works because the coroutine reads them only after its
			// wait. A second call within the 12 seconds starts another coroutine and overwrites
			// the IDs, so both coroutines show the latest creep.
			StartCoroutine("ShowingCreepInformationIcon_FirstTimeOnly");
			creepInfoIcon_CreepID = creepID;
			creepInfoIcon_SlotID = slotID;
		}
	}
	
	private IEnumerator ShowingCreepInformationIcon_FirstTimeOnly()
	{
		yield return new WaitForSeconds(12f);
		hudController.ShowNewCreepInfoIcon(creepInfoIcon_CreepID, creepInfoIcon_SlotID);
		creepInfoIconShowedFirstTime = true;
	}
	
	#endregion
	
	/// <summary>
	/// causerID is split on '|' and only its first part is read. That part picks one kill counter,
	/// and an unknown name counts nowhere. A null causerID skips both the counters and the
	/// first-kill achievement, while the boss achievements below depend only on creepTypeID.
	/// </summary>
	public override void InformCreepKilled(string causerID, string creepID, int creepTypeID)
	{
		if(causerID != null)
		{
			string[] killerDetail = causerID.Split('|');
			
			if(killerDetail[0] != null)
			{
				if(killerDetail[0] == "protoLaser"){
					Set_creepsKilledBy_ProtoLaser(1);
				}else if(killerDetail[0] == "rocketSeaker"){
					Set_creepsKilledBy_HeatSeaker(1);
				}else if(killerDetail[0] == "emVoid"){
					Set_creepsKilledBy_EMVoid(1);
				}else if(killerDetail[0] == "impactDrive"){
					 Set_creepsKilledBy_ImpactDrive(1);
				}else if(killerDetail[0] == "Dozer"){
					 Set_creepsKilledBy_Dozer(1);
				}else if(killerDetail[0] == "Hawkeye"){
					 Set_creepsKilledBy_Hawkeye(1);
				}else if(killerDetail[0] == "Knuckles"){
					 Set_creepsKilledBy_Knuckles(1);
				}else if(killerDetail[0] == "Shakti"){
					 Set_creepsKilledBy_Shakti(1);
				}else if(killerDetail[0] == "Thraxis"){
					 Set_creepsKilledBy_Thraxis(1);
				}else if(killerDetail[0] == "Urana"){
					 Set_creepsKilledBy_Urana(1);
				}else if(killerDetail[0] == "DeathScout"){
					 Set_creepsKilledBy_DeathScouts(1);
				}else if(killerDetail[0] == "Sniper"){
					 Set_creepsKilledBy_Snipers(1);
				}else if(killerDetail[0] == "Swammer"){
					 Set_creepsKilledBy_Swammers(1);
				}else if(killerDetail[0] == "BattleShip"){
					 Set_creepsKilledBy_Ships(1);
				}
			}
			
			
			// Example: kills one to three raise the count to 1, 2 and 3, and the fourth sees 3 and
			// leaves it. The achievement is requested only on the first kill.
			if(killCountLocal <= 2){
				killCountLocal+=1;
				
				if(killCountLocal == 1){
					DataManager.current.SetAchivement("T_Kill_one_enemy");
				}
			}
		}
		
		
		if(creepTypeID == 15){
			DataManager.current.SetAchivement("SB01_Killed_Sub_Boss_SICKLESIDE");
		}else if(creepTypeID == 16){
			DataManager.current.SetAchivement("SB02_Killed_Sub_Boss_RRAKSIS");
		}else if(creepTypeID == 17){
			DataManager.current.SetAchivement("SB03_Killed_Sub_Boss_BLOODSPINE");
		}else if(creepTypeID == 12){
			DataManager.current.SetAchivement("BOSS_Killed_Big_Boss_DEMIRAGE");
		}
		
	}
	
	protected override void OnDestroy() {
		// The handler references are cleared before base.OnDestroy runs.
		TutorialHandler = null;
		TutorialHandlerRegular = null;
		TutorialHandlerMobile = null;
		
		base.OnDestroy ();
	}
	
	
}
