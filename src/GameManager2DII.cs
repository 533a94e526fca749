/*
 * Runs a level with two tutorial tracks on top of the shared game manager. The movement track asks
 * the player to select ground units and then tap a destination. _states goes begining,
 * clickedOnHud, finished, and falls back to begining when the unit count reaches zero or rises
 * from zero. The upgrade track points at a tower when the tower count reaches three, and ends on a
 * 7 s timeout or a fixed-tower click. Pause and resume hide and restore whatever the two states
 * call for. Arrows are placed using a ratio measured between two UI anchors.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager2DII : GameManager2D
{
	public GameObject L2_TutorialHUD;
	public GameObject TapToSelect;
	public GameObject TapToSelect_CenterMessage;
	public GameObject TapToSelect_TopMessage;
	public GameObject TapToMove;
	public GameObject UpgradeTowerLeft;
	public GameObject UpgradeTowerRight;

	public UIAnchor topLeftAnchorTutorial;
	public UIAnchor bottomRightAnchorTutorial;
	
	/// <summary>
	/// Starts at 1. PlacingTower adds one, while SellTower and Inform_TowerGetDestroyed each
	/// subtract one. Reaching exactly 3 triggers the upgrade arrow.
	/// </summary>
	private int numberOfTowers;
	
	//tutorial states
	private enum TutorialState
	{
		/// <summary>
		/// Waiting for the player to select ground units; the select prompt is the visible hint.
		/// </summary>
		begining,
		/// <summary>
		/// Ground units are selected and the tap-to-move arrow is the visible hint.
		/// </summary>
		clickedOnHud,
		/// <summary>
		/// A ground-unit move was ordered. No method moves the state on from here, and no code path
		/// shows the movement hints again.
		/// </summary>
		finished
	}
	
	//upgrade states
	private enum UpgradeTutorialState
	{
		/// <summary>
		/// Default value. While it holds, the upgrade arrow can appear when the tower count reaches
		/// 3.
		/// </summary>
		begining,
		showingLeft, 
		showingRight,
		/// <summary>
		/// Final state. After this, PlacingTower and the 7 s timer no longer touch the arrows.
		/// </summary>
		done
	}
	
	private TutorialState _states;
	private UpgradeTutorialState _upgradeState;
	
	/// <summary>
	/// UI units per screen pixel from CalculateWorldToCameraRatio, passed to
	/// TutorialMessageZoomHandler whenever an arrow is placed.
	/// </summary>
	protected Vector3 wordToCameraRatio;
	
	public Transform TapToMovePosition;
	
	protected override void Start()
	{
		base.Start ();
		
		_states = TutorialState.begining;
		// Because counting starts at 1, the upgrade arrow appears after the second tower placed,
		// counting 1, 2, 3, if none is sold or destroyed in between.
		numberOfTowers = 1;	//start with one tower
		
		// Starts the opening sequence. The centre message shows after 0.5 s, then a second
		// coroutine adds the top message 1.5 s later.
		StartCoroutine("GlobalMovement_CenterMessage");
		
		if (ApplicationManager.current.isSmallDevice) { //Bigger text for mobile
			TapToSelect_TopMessage.transform.localScale *= 1.4f;
			TapToSelect_CenterMessage.transform.localScale *= 1.4f;
			TapToMove.transform.localScale *= 1.4f;
			UpgradeTowerLeft.transform.localScale *= 1.4f;
			UpgradeTowerRight.transform.localScale *= 1.4f;
		}
		// Computed after base.Start and the mobile scaling. It depends only on the anchor
		// positions and the screen size.
		wordToCameraRatio = CalculateWorldToCameraRatio();
	}
	
	IEnumerator GlobalMovement_CenterMessage()
	{
		yield return new WaitForSeconds(0.5f);
		
		// The select prompt and the centre message appear while tap-to-move and the top message
		// stay hidden, so one instruction shows at a time.
		if(TapToSelect!=null)
			TapToSelect.SetActive(true);
		if(TapToMove!=null)
			TapToMove.SetActive(false);
		if(TapToSelect_CenterMessage!=null)
			TapToSelect_CenterMessage.SetActive(true);
		if(TapToSelect_TopMessage!=null)
			TapToSelect_TopMessage.SetActive(false);
		
		AudioManager.current.AU_PopUpNotification();
		
		StartCoroutine("GlobalMovement_TopMessage");
	}
	
	IEnumerator GlobalMovement_TopMessage()
	{
		yield return new WaitForSeconds(1.5f);
		
		if(TapToSelect_TopMessage!=null)
			TapToSelect_TopMessage.SetActive(true);
		
		AudioManager.current.AU_PopUpNotification();
		
		//activate upgrade
		_upgradeState = UpgradeTutorialState.begining;
	}
	
	private void TapToSelectCenterMessage_Disable()
	{
		if(TapToSelect_CenterMessage!=null)
			TapToSelect_CenterMessage.SetActive(false);
		
		AudioManager.current.AU_ToolTipButtons();
	}
	
	/// <summary>
	/// Works as a toggle. A second call while ground units are selected unselects them, and any
	/// other group type is cleared first. If ToggleGroundUnitSelection(true) fails, only the HUD
	/// button is unselected and the selection type is left unchanged.
	/// </summary>
	public override void SelectGroundUnits()
	{
		if(groupMovementSeletedType == GroupMovementSelections.GroundUnits) {
			UnselectGroupMovementType();	//operation would be reverse of that
		}else {
			if(groupMovementSeletedType != GroupMovementSelections.Nothing)
				UnselectGroupMovementType();
			
			if( ToggleGroundUnitSelection(true) ) {
				groupMovementSeletedType = GroupMovementSelections.GroundUnits;
				
				////////////// handling for tutorial ////////////////
				if(_states == TutorialState.begining || _states == TutorialState.clickedOnHud) {
					// A successful selection during the movement tutorial swaps the select prompt
					// for the tap-to-move arrow at TapToMovePosition and moves the state to
					// clickedOnHud. In finished, nothing is shown.
					if(TapToSelect!=null)
						TapToSelect.SetActive(false);
					
					if(TapToMove!=null) {
						// Recomputed right before the arrow is placed, so it matches the current
						// Screen size.
						wordToCameraRatio = CalculateWorldToCameraRatio();

						TapToMove.SetActive(true);
						TapToMove.GetComponent<TutorialMessageZoomHandler> ().InformInitialPosition(TapToMovePosition, 7.75f, wordToCameraRatio);
					}
					
					AudioManager.current.AU_PopUpNotification();
					
					_states = TutorialState.clickedOnHud;
				}
			}else {
				hudController.UnSelectGroundUnits();
			}
		}
	}
	
	public override void UnSelectGroundUnits()
	{
		// The selection and the HUD button are always cleared. Only in clickedOnHud does the
		// select prompt come back, and _states itself is left at clickedOnHud.
		ToggleGroundUnitSelection(false);
		groupMovementSeletedType = GroupMovementSelections.Nothing;
		
		hudController.UnSelectGroundUnits();
		if(_states == TutorialState.clickedOnHud) {
			if(TapToSelect!=null)
				TapToSelect.SetActive(true);
			
			if(TapToMove!=null)
				TapToMove.SetActive(false);
			
			AudioManager.current.AU_PopUpNotification();
		}
	}
	
	protected override void MoveSelectedUnitsToNewPosition (Vector3 position)
	{
		// The order sound plays on every call. With Nothing selected, no branch below runs.
		AudioManager.current.AU_OrderGroupMovement();
		
		// Only a ground-unit move can finish the movement tutorial. It hides both hints and sets
		// finished before the units are sent.
		if(groupMovementSeletedType == GroupMovementSelections.GroundUnits) {
			if(_states == TutorialState.clickedOnHud) {
				if(TapToSelect!=null)
					TapToSelect.SetActive(false);
				
				if(TapToMove!=null)
					TapToMove.SetActive(false);
				
				_states = TutorialState.finished;
				
				AudioManager.current.AU_PopUpNotification();
			}
			
			MoveGroundUnitsToNewPositionForGroupMove(position);
		}else if(groupMovementSeletedType == GroupMovementSelections.Rigs) {
			MoveRigsToNewPositionForGroupMove(position);
		}else if(groupMovementSeletedType == GroupMovementSelections.FlyingUnits) {
			MoveFlyingUnitsToNewPositionForGroupMove(position);
		}
	}
	
	public override void PlacingTower(Vector3 worldPosition, int towerNumber, TowerBase2D baseDetails)
	{
		base.PlacingTower (worldPosition, towerNumber, baseDetails);
		
		numberOfTowers++;
		
		// The base placement runs first, then the count rises. The arrow shows only when the count
		// hits exactly 3 while the upgrade track is still at begining. The new base's
		// CenterPosition.x picks the side: x = 2.5 (x ≥ 0) shows UpgradeTowerRight and sets
		// showingRight, while x = -1 shows UpgradeTowerLeft and sets showingLeft. Either way a 7 s
		// auto-dismiss starts.
		if(numberOfTowers == 3 && _upgradeState == UpgradeTutorialState.begining) {
			
			if(baseDetails.CenterPosition.x >= 0.0f) {
				
				if(UpgradeTowerLeft!=null)
					UpgradeTowerLeft.SetActive(false);
				
				if(UpgradeTowerRight!=null) {
					UpgradeTowerRight.SetActive(true);
					UpgradeTowerRight.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition(baseDetails.transform, 7.7f, wordToCameraRatio);
				}
				
				AudioManager.current.AU_PopUpNotification();
				
				_upgradeState = UpgradeTutorialState.showingRight;
				
				StartCoroutine("AutometicDestroyUpgradeMessage");
			}else {
				
				if(UpgradeTowerRight!=null)
					UpgradeTowerRight.SetActive(false);
				
				if(UpgradeTowerLeft!=null) {
					UpgradeTowerLeft.SetActive(true);
					UpgradeTowerLeft.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition(baseDetails.transform, 7.7f, wordToCameraRatio);
				}
				
				AudioManager.current.AU_PopUpNotification();
				
				_upgradeState = UpgradeTutorialState.showingLeft;
				
				StartCoroutine("AutometicDestroyUpgradeMessage");
			}
		}
	}
	
	private IEnumerator AutometicDestroyUpgradeMessage()
	{
		yield return new WaitForSeconds (7.0f);
		
		// The arrow is closed only if it is still showing. If a tower click already ran
		// FinishTowerUpgradeDemo, the state is done and nothing happens.
		if(_upgradeState == UpgradeTutorialState.showingRight || _upgradeState == UpgradeTutorialState.showingLeft) {
			FinishTowerUpgradeDemo();
		}
	}
	
	public override void SellTower(int towerNumber, int level, int specialUp, Tower2D currentTower, TowerBase2D baseDetails)
	{
		base.SellTower(towerNumber, level, specialUp, currentTower, baseDetails);
		
		// Keeps the count matching the towers on the map. Selling and then placing again can bring
		// it back to 3 and show the arrow if the track is still at begining.
		numberOfTowers--;
	}
	
	public override void Inform_TowerGetDestroyed(bool unitsProducers, Tower2DFixed _Tower)
	{
		base.Inform_TowerGetDestroyed(unitsProducers, _Tower);
		
		numberOfTowers--;
	}
	
	public override void UnitsCounting(int _count)
	{
		// This override does not call the base method. It adjusts unitsCount itself and reacts
		// only to steps between zero and one unit.
		this.unitsCount += _count;
		
		// When the last unit goes (from 1 to 0 by -1), both movement hints are hidden and the
		// state returns to begining. A step such as -2 that lands on 0 skips this check.
		if(_count == -1 && unitsCount == 0) {
			//check for tutorial states
			if(_states == TutorialState.begining || _states == TutorialState.clickedOnHud) {
				
				if(TapToSelect!=null)
					TapToSelect.SetActive(false);
				
				if(TapToMove !=null)
					TapToMove.SetActive(false);
			
			_states = TutorialState.begining;
			}
		}
		
		// When the first unit appears (from 0 to 1 by +1), the select prompt is shown again and
		// the state restarts at begining, unless the tutorial has finished.
		if(_count == +1 && unitsCount == 1) {
			
			if(_states == TutorialState.begining || _states == TutorialState.clickedOnHud) {
				
				if(TapToSelect!=null)
					TapToSelect.SetActive(true);
				
				if(TapToMove!=null)
					TapToMove.SetActive(false);
				
				AudioManager.current.AU_PopUpNotification();
				
				_states = TutorialState.begining;
			}
		}
	}
	
	public override void SetControlDownWarningOnPause()
	{
		// Hides the hint and the upgrade arrow the current states would display, without changing
		// either state, so resume can bring them back.
		if(_TowerHud) {
			_TowerHud.ControlWarningHandlerOnPause();
		}
		
		if(_states == TutorialState.begining || _states == TutorialState.clickedOnHud) {
			if(TapToSelect!=null)
				TapToSelect.SetActive(false);
			
			if(TapToMove!=null)
				TapToMove.SetActive(false);
		}
		
		//upgrade stuff
		if(_upgradeState == UpgradeTutorialState.showingLeft) {
			if(UpgradeTowerLeft!=null)
				UpgradeTowerLeft.SetActive(false);
		}
		else if(_upgradeState == UpgradeTutorialState.showingRight) {
			if(UpgradeTowerRight!=null)
				UpgradeTowerRight.SetActive(false);
		}
	}
	
	public override void SetControlDownWarningOnResume ()
	{
		if(_TowerHud) {
			_TowerHud.ControlWarningHandlerOnResume();
		}
		
		// Visibility is rebuilt from the states alone. In clickedOnHud, the tap-to-move arrow is
		// placed again using the stored wordToCameraRatio.
		if(_states == TutorialState.begining) {
			if(TapToSelect!=null)
				TapToSelect.SetActive(true);
			
			if(TapToMove!=null)
				TapToMove.SetActive(false);
		}
		else if(_states == TutorialState.clickedOnHud) {
			if(TapToSelect!=null)
				TapToSelect.SetActive(false);
			
			if(TapToMove!=null) {
				TapToMove.SetActive(true);
				TapToMove.GetComponent<TutorialMessageZoomHandler> ().InformInitialPosition(TapToMovePosition, 7.75f, wordToCameraRatio);
			}
		}
		
		//upgrade states
		if(_upgradeState == UpgradeTutorialState.showingLeft) {
			if(UpgradeTowerLeft!=null)
				UpgradeTowerLeft.SetActive(true);
		}
		else if(_upgradeState == UpgradeTutorialState.showingRight) {
			if(UpgradeTowerRight!=null)
				UpgradeTowerRight.SetActive(true);
		}
	}
	
	protected Vector3 CalculateWorldToCameraRatio()
	{
		// Width is right minus left, and height is top minus bottom because local y grows upward.
		// For example, anchors 1920 apart on x on a 960-pixel-wide screen give x = 2. If the
		// anchors share an x or a y, that component is 0, and z is always 0.
		float localWidth = bottomRightAnchorTutorial.transform.localPosition.x - topLeftAnchorTutorial.transform.localPosition.x;
		float localHeight = topLeftAnchorTutorial.transform.localPosition.y - bottomRightAnchorTutorial.transform.localPosition.y;
		
		float actualWidth = Screen.width;
		float actualHeight = Screen.height;
		
		Vector3 ratio = new Vector3(localWidth/actualWidth, localHeight/actualHeight, 0.0f);
		
		return ratio;
	}
	
	protected void FinishTowerUpgradeDemo()
	{
		// Hides only the arrow that matches the current state, then sets done so neither
		// PlacingTower nor the timer acts again, and destroys L2_TutorialHUD if it is still
		// assigned.
		if(_upgradeState == UpgradeTutorialState.showingLeft) {
			if(UpgradeTowerLeft!=null)
				UpgradeTowerLeft.SetActive(false);
		}
		else if(_upgradeState == UpgradeTutorialState.showingRight) {
			if(UpgradeTowerRight!=null)
				UpgradeTowerRight.SetActive(false);
		}
		
		AudioManager.current.AU_ToolTipButtons();
		
		_upgradeState = UpgradeTutorialState.done;
		
		if(L2_TutorialHUD!=null)
			Destroy(L2_TutorialHUD);
	}
	
	public override bool UserClicked_GameUnits (GameObject obj, Vector3 position, ref Tower2D gUnit )
	{		
		//from user input manager
		string tag = obj.tag; // Obj is passed by UserInputManager
		
		// Tower taps. A pending field effect, impact drive or time gate uses up the tap and resets
		// the interface. Otherwise the tap selects a ground unit, returning true and setting
		// gUnit, or opens a fixed tower's info and upgrade HUD.
		if (tag.Equals ("tag_Tower") && !HUDClicked) {
			// Tower is selected

			if (isFieldEffectActivated || readyForTimeGate || readyForImpactDrive) {
				//IF one of the Temporal Effect is on
				
				HideUnitProperties();
				
				// Field effect comes before impact drive, and impact drive before time gate.
				// isItself is true when the tapped tower is a ground-unit tower, and it is passed
				// on to ProcessRigEffectApplications.
				if (isFieldEffectActivated) { //moves effect
					
					Tower2D tower = obj.GetComponent<Tower2D>();
					bool isItself = false;
					if(tower != null) {
						isItself = tower.towerType == Tower2D.TowerType.GroundUnit;
					}
					
					// The tapped object is the effect target, and the move marker is spawned
					// whatever ProcessRigEffectApplications returns.
					ProcessRigEffectApplications (this.loadedTeamIndex, this.loadedEffectIndex, position, obj.gameObject, isItself);
					ObjectPoolManager.CreatePooled (rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
				}else if (readyForImpactDrive) { //Command Center attack
					// Nitrous is charged only when a command centre exists. The marker is spawned
					// and the ready flag cleared either way, so the tap is used up.
					if (GameCommandCentre) {
						GameCommandCentre.ImpactDriveAttack (position);

						SetNitrousLevel (-GameCommandCentre.GetImpactDriveNitrusCost, false);

						hudController.CCImpactDriveAttackMaded();
					}
					
					if(control_IMPACTDRIVE_availability) {
						//lock control/focus from new Boss used
						ObjectPoolManager.CreatePooled (ImpactDriveFlag, position, Quaternion.identity);
					} else {
						//release control/focus from new Boss used
						ObjectPoolManager.CreatePooled (rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
					}

					readyForImpactDrive = false;
				}else if (readyForTimeGate) {
					if (GameCommandCentre) {
						GameCommandCentre.TimeGateAttack (position);

						SetNitrousLevel (-GameCommandCentre.GetTimeGateNitrusCost, false);

						hudController.CCTimeGateAttackMaded();
					}
					
					ObjectPoolManager.CreatePooled (rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
					readyForTimeGate = false;
				}
				
				// Any unit or rig selection is dropped once an effect has been used.
				unitsOrRigSelected = false;
				
				ResetInterface ();
			} else if (isFieldEffectActivated || (readyForTimeGate && control_HEALING_availability) ) {
				//for healing counter
				if (isFieldEffectActivated) { // Healing
					
					Tower2D tower = obj.GetComponent<Tower2D>();
					bool isItself = false;
					if(tower != null) {
						isItself = tower.towerType == Tower2D.TowerType.GroundUnit;
					}

					if (ProcessRigEffectApplications (this.loadedTeamIndex, this.loadedEffectIndex, position, null, isItself))
							ObjectPoolManager.CreatePooled (rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
					else {
						ObjectPoolManager.CreatePooled (unitsMovementCross, position, Quaternion.identity);
					}
				} else if (readyForTimeGate) { //Command Center attack
					if (GameCommandCentre && control_HEALING_availability) {
						GameCommandCentre.TimeGateAttack (position);

						SetNitrousLevel (-GameCommandCentre.GetTimeGateNitrusCost, false);

						hudController.CCTimeGateAttackMaded();
					}
					ObjectPoolManager.CreatePooled (rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
					readyForTimeGate = false;
				}
			} else { //activate only when tap is not used for other purpose
				// With nothing pending, a ground-unit tower goes to rig selection if IsCOInside is
				// true and to factory-unit selection otherwise. This is the only path that returns
				// true.
				Tower2D baseTower = obj.GetComponent<Tower2D>();
				if(baseTower.towerType == Tower2D.TowerType.GroundUnit) { //selected dummy tower
					
					ResetInterface ();
					
					if(baseTower.IsCOInside())
					{
						UserSelectedRigInScene (obj.GetComponent<RigBase2D>());
						unitsOrRigSelected = true;
					}
					else
					{
						UserSelectedFactoryUnitInScene (obj.GetComponent<FactoryUnitBase2D>());
						unitsOrRigSelected = true;
					}
					
					gUnit = baseTower;

					moveRigByHUDClickOn = false;

					return true;
					
				}
				else if( baseTower.towerType == Tower2D.TowerType.Fixed 
				        && !unitsOrRigSelected ) 
				{ //selected fixed tower
					//load tower select effect
					AudioManager.current.AU_TowerClicked();
					
					ResetInterface ();
					
					Tower2DFixed fixedTower = (Tower2DFixed) baseTower;
					fixedTower.StretchSpriteDuringOnClick();
					
					//Load HUD
					hudController.ShowTowerInfo(fixedTower);

					if( fixedTower.CanAttackCreeps() ) //we only show upgrade button for those towers who can attack creeps(warriors for example cannot attack creeps)
					{
						// The tower kept here feeds the upgrade HUD, and its selection highlight
						// is turned on below.
						currentlySelectedTower = obj.GetComponent<Tower2DFixed>();
						int towerNo = currentlySelectedTower.towerTypeNumber;
						int level = currentlySelectedTower.LevelNumber;
						int spUp = currentlySelectedTower.SpecialUpgradeNumber;
						Vector3 towerPosition = currentlySelectedTower.transform.position;
						Vector3 offSetPosition = currentlySelectedTower.HUD_OffsetPosition;

						_TowerHud.UpgradeTowerLevels(towerPosition, offSetPosition, towerNo, level, spUp, currentlySelectedTower); //Will be available on 2D maps

						currentlySelectedTower.ShowSelection(true);
						
						///// thandling tutorial /////
						if(_upgradeState == UpgradeTutorialState.showingRight || _upgradeState == UpgradeTutorialState.showingLeft) {
							
							// Opening the upgrade HUD on a fixed tower during the upgrade tutorial
							// ends the tutorial at once, before the 7 s timer.
							FinishTowerUpgradeDemo();
						}
					}
				}
				
				// This check runs after the branch above. While a unit or rig is selected, a
				// fixed-tower tap is passed to UserClicked_Path as a destination, and the method
				// still returns false.
				if( baseTower.towerType == Tower2D.TowerType.Fixed 
				   && unitsOrRigSelected ) //deal with select position of RIG and GroundUnits
				{
					UserClicked_Path(position, obj);
				}
			}
		}
		
		// Creep taps. A pending field effect always counts the creep as an air target. With a
		// healing-enabled time gate, the gate fires at the tap.
		if (tag.Equals ("tag_Creep") && !HUDClicked) { //visual effects and rigs effects altogether
			
			if (isFieldEffectActivated || (readyForTimeGate && control_HEALING_availability) ) {
				//for healing counter
				if (isFieldEffectActivated) { // Healing
					if (ProcessRigEffectApplications (this.loadedTeamIndex, this.loadedEffectIndex, position, obj, true)) //it is definiltely an air enemy
							ObjectPoolManager.CreatePooled (rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
					else {
						ObjectPoolManager.CreatePooled (unitsMovementCross, position, Quaternion.identity);
					}
				} else if (readyForTimeGate) { //Command Center attack
					if (GameCommandCentre && control_HEALING_availability) {
						GameCommandCentre.TimeGateAttack (position);

						SetNitrousLevel (-GameCommandCentre.GetTimeGateNitrusCost, false);

						hudController.CCTimeGateAttackMaded();
					}
					ObjectPoolManager.CreatePooled (rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
					readyForTimeGate = false;
				}
			} else { //not set healing but only CC

				// The creep's OnClick runs and its info is shown. A pending impact drive and then
				// a pending time gate can both fire at the same point in one tap.
				CreepAI2DBase creepBase = obj.GetComponent<CreepAI2DBase> ();
				creepBase.OnClick ();
				hudController.ShowCreepInfo (creepBase);
			
				if (readyForImpactDrive) { //Command Center attack
					if (GameCommandCentre) {
						GameCommandCentre.ImpactDriveAttack (position);

						SetNitrousLevel (-GameCommandCentre.GetImpactDriveNitrusCost, false);

						hudController.CCImpactDriveAttackMaded();
					}
					
					if(control_IMPACTDRIVE_availability) {
						//lock control/focus from new Boss used & show indicator as green
						ObjectPoolManager.CreatePooled (ImpactDriveFlag, position, Quaternion.identity);
					} else {
						//release control/focus from new Boss used & does not show indicator
						ObjectPoolManager.CreatePooled (rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
					}

					readyForImpactDrive = false;
				}
			
				//for healing counter
				if (readyForTimeGate) { //Command Center attack
					if (GameCommandCentre) {
						GameCommandCentre.TimeGateAttack (position);

						SetNitrousLevel (-GameCommandCentre.GetTimeGateNitrusCost, false);

						hudController.CCTimeGateAttackMaded();
					}
					ObjectPoolManager.CreatePooled (rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
					readyForTimeGate = false;
				}
			}
		}
		
		// Every path except ground-unit selection ends here, leaving gUnit unchanged.
		return false;
	}
	
	protected override void OnDestroy ()
	{
		L2_TutorialHUD = null;
		TapToSelect = null;
		TapToSelect_CenterMessage = null;
		TapToSelect_TopMessage = null;
		TapToMove = null;
		UpgradeTowerLeft = null;
		UpgradeTowerRight = null;
		
		topLeftAnchorTutorial = null;
		bottomRightAnchorTutorial = null;
		
		TapToMovePosition = null;
		
		base.OnDestroy ();
	}
}
