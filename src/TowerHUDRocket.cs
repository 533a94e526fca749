/*
 * Drives the rocket tower's three-button HUD: level upgrade, heat-seeking attachment and sell.
 * UpgradeTowerLevels opens it by computing costs, resetting every button through
 * SetInitialButtonStates and drawing them with the SetButton methods. Each button cycles through
 * Disabled, Normal and Selected. A click on a Normal button selects it and shows its message; a
 * click on a Selected button carries out the upgrade or sale through GameManager2D. While the HUD
 * is open, FixedUpdate keeps the sell price current, and HandleRealtimeUpdate re-checks disabled
 * buttons against coins and permissions.
 */
using UnityEngine;

public class TowerHUDRocket :  TowerHUDMain
{
		
		/// <summary>
		/// Normal foreground sprites. The Lock set below is also shown on Selected buttons.
		/// </summary>
		private string Button_1_Forground_SpriteName = "BTN_Rocket_L1";
		private string Button_2_Forground_SpriteName = "BTN_Rocket_L2_Heatseeker";
		private string Button_3_Forground_SpriteName = "BTN_Sell";

		private string Button_1_Lock_Forground_SpriteName = "BTN_Rocket_L1_Locked";
		private string Button_2_Lock_Forground_SpriteName = "BTN_Rocket_L2_Heatseeker_Locked";
		private string Button_3_Lock_Forground_SpriteName = "BTN_Sell_Locked";
		

		void StartState(){
				// cost_ROCKET is read in rows of 11 entries, one row per level, with Rocket_Cost
				// picking the entry inside a row. For example, levelNumber 2 and Rocket_Cost 3
				// read index 25. The value is then scaled by costModificationFactorByRIG.
				Button_1_Cost = TowerData.cost_ROCKET [levelNumber * 11 + GameManager2D.current.Rocket_Cost] * costModificationFactorByRIG;

				if (specialUpgradeNumber != 3) {
					// Attachment rows start at row 6, so special level 0 reads row 6. At special
					// level 3 Button_2_Cost is not recomputed and keeps its previous value.
					Button_2_Cost = TowerData.cost_ROCKET [(6 + specialUpgradeNumber) * 11 + GameManager2D.current.Rocket_Cost] * costModificationFactorByRIG;
				}

				Button_1_Cost_Label.text = Button_1_Cost.ToString ("0");
				Button_2_Cost_Label.text = Button_2_Cost.ToString ("0");

				TweenScale scaleTween = gameObject.GetComponent<TweenScale> ();

				// Restarts the scale tween from its beginning each time the HUD opens, when the
				// object has one.
				if (scaleTween) {
						scaleTween.Reset ();
						scaleTween.Play (true);
				}
		}

		/// <summary>
		/// Runs at physics rate so the sell price follows the tower's health ratio while the HUD is
		/// open.
		/// </summary>
		void FixedUpdate(){
			//Controlling the texts of the sell buttons in realtime 
			UpdateAndShowSellingAmount ();
				
		}
	
	public override void UpgradeTowerLevels (Vector3 worldPosition, Vector3 offsetPosition, int towerCategory, int levelNumber, int specialUpgradeNumber, Tower2D currentTower)	{

			base.UpgradeTowerLevels (worldPosition, offsetPosition, towerCategory, levelNumber, specialUpgradeNumber,currentTower);

			// StartState reads the levelNumber and specialUpgradeNumber fields rather than these
			// parameters, so it runs after the base call.
			StartState ();

			MessageBoxHandler (0, 0, 0, true);

			SetInitialButtonStates ();

			HandleProgressBar ();

			// The raycast restriction is lifted after an upgrade or a sale. Range demos are
			// destroyed on an outside click and whenever a button is chosen.
			_TowerHUD2D.EnableRaycastRestriction(offsetPosition,1);
			GameManager2D.current.ShowCurrentAreaDemo (towerCategory, levelNumber, specialUpgradeNumber, worldPosition);

	}



		/// <summary>
		/// Recomputes all three states from coins, command-center control and permissions, which
		/// also clears any Selected state. Click handlers call this before marking one button
		/// Selected, so at most one button is Selected at a time.
		/// </summary>
		protected override void SetInitialButtonStates(){

				// the setting  of Btn01 initial state
				if ((availableCoins < Button_1_Cost)||(!GameManager2D.current.CommandCenterControlIsAvailable)
					||(!allowedForUpgrade)) {
						Btn_1_state = Button_1_State.Disabled;


				} else {
						Btn_1_state = Button_1_State.Normal;

				}

				//the setting   of Btn02 initial state
				if (!rocketAttachment) {
					Btn_2_state = Button_2_State.Disabled;

				} else if ((availableCoins < Button_2_Cost)||(!GameManager2D.current.CommandCenterControlIsAvailable)
					||(!allowedForSpecialUpgrade)) {
						Btn_2_state = Button_2_State.Disabled;


				} else {
						Btn_2_state = Button_2_State.Normal;

				}

				//the setting   of Btn03 initial state

				if (GameManager2D.current.Game_Mode == GameManager2D.GameMode.CO_BATTLE) {

						Btn_3_state = Button_3_State.Disabled;

						NGUITools.SetActive (Button_3_Cost_Background.gameObject, false);
						NGUITools.SetActive (Button_3_Cost_Label.gameObject, false);

				} else {

						Btn_3_state = Button_3_State.Normal;

						NGUITools.SetActive (Button_3_Cost_Background.gameObject, true);
						NGUITools.SetActive (Button_3_Cost_Label.gameObject, true);

						//cost management
						Button_3_Cost_Label.text = SellingAmount ();
				}


				// States are set first and drawn afterwards, because each SetButton method reads
				// only the state fields.
				SetButton_1 ();
				SetButton_2 ();
				SetButton_3 ();


		}

		public override void ClickOutSide(){
				base.ClickOutSide ();
				
				GameManager2D.current.DestroyAllDemos ();
		}
	
		/// <summary>
		/// Disabled shows the locked sprite, with the cost on black unless the tower is at level 6
		/// or may not upgrade. Normal shows the cost on red below level 6 and hides it at 6, the
		/// top level. Selected keeps the locked sprite with a red cost background.
		/// </summary>
		void SetButton_1(){

				//first button
				if (Btn_1_state == Button_1_State.Disabled) {
						Button_1_Background.spriteName = BackgroundDisabledSpriteName;
						Button_1_Forground.spriteName = Button_1_Lock_Forground_SpriteName;

						if ((levelNumber == 6)||(!allowedForUpgrade)) {
								NGUITools.SetActive (Button_1_Cost_Background.gameObject, false);
								NGUITools.SetActive (Button_1_Cost_Label.gameObject, false);
								NGUITools.SetActive (UpgradeArrow.gameObject, false);
						} else {
								NGUITools.SetActive (Button_1_Cost_Background.gameObject, true);
								NGUITools.SetActive (Button_1_Cost_Label.gameObject, true);
								Button_1_Cost_Background.color = Color.black;
								NGUITools.SetActive (UpgradeArrow.gameObject, true);
						}

				} else if (Btn_1_state == Button_1_State.Normal && (levelNumber <= 6)) {

						Button_1_Background.spriteName = BackGroundNormalSpriteName;
						Button_1_Forground.spriteName = Button_1_Forground_SpriteName;

						if (levelNumber == 6) {	
								NGUITools.SetActive (Button_1_Cost_Background.gameObject, false);
								NGUITools.SetActive (Button_1_Cost_Label.gameObject, false);
								NGUITools.SetActive (UpgradeArrow.gameObject, false);
						} else {
								NGUITools.SetActive (Button_1_Cost_Background.gameObject, true);
								NGUITools.SetActive (Button_1_Cost_Label.gameObject, true);
								NGUITools.SetActive (UpgradeArrow.gameObject, true);

								Button_1_Cost_Background.color = Color.red;
						}


				} else if (Btn_1_state == Button_1_State.Selected) {
						Button_1_Background.spriteName = BackGroundSelectedSpriteName;
						Button_1_Forground.spriteName = Button_1_Lock_Forground_SpriteName;

						Button_1_Cost_Background.color = Color.red;
						NGUITools.SetActive (UpgradeArrow.gameObject, true);
				}




		}

		void SetButton_2(){

				//second button
				if (Btn_2_state == Button_2_State.Disabled) {
						Button_2_Background.spriteName = BackgroundDisabledSpriteName;  
						Button_2_Forground.spriteName = Button_2_Lock_Forground_SpriteName;
						Button_2_Cost_Background.color = Color.black;

						if ((!rocketAttachment) || (specialUpgradeNumber == 3)||(!allowedForSpecialUpgrade)) {

								NGUITools.SetActive (Button_2_Cost_Background.gameObject, false);
								NGUITools.SetActive (Button_2_Cost_Label.gameObject, false);
								NGUITools.SetActive (UpgradeArrowSpecial.gameObject, false);

						} else if (allowedForSpecialUpgrade && specialUpgradeNumber < 3) {

								NGUITools.SetActive (Button_2_Cost_Background.gameObject, true);
								NGUITools.SetActive (Button_2_Cost_Label.gameObject, true);
								if (specialUpgradeNumber >= 1) {
										NGUITools.SetActive (UpgradeArrowSpecial.gameObject, true);
								} else {
										NGUITools.SetActive (UpgradeArrowSpecial.gameObject, false);
								}

								Button_2_Cost_Background.color = Color.black;
						}

				} else if (Btn_2_state == Button_2_State.Normal && specialUpgradeNumber <= 3) {
						Button_2_Background.spriteName = BackGroundNormalSpriteName;
						Button_2_Forground.spriteName = Button_2_Forground_SpriteName;

						if (specialUpgradeNumber == 3) {
								NGUITools.SetActive (Button_2_Cost_Background.gameObject, false);
								NGUITools.SetActive (Button_2_Cost_Label.gameObject, false);
								NGUITools.SetActive (UpgradeArrowSpecial.gameObject, false);
						} else {
								NGUITools.SetActive (Button_2_Cost_Background.gameObject, true);
								NGUITools.SetActive (Button_2_Cost_Label.gameObject, true);
								if (specialUpgradeNumber >= 1) {
										NGUITools.SetActive (UpgradeArrowSpecial.gameObject, true);
								} else {
										NGUITools.SetActive (UpgradeArrowSpecial.gameObject, false);
								}

								Button_2_Cost_Background.color = Color.red;
						}

				} else if (Btn_2_state == Button_2_State.Selected) {
						Button_2_Background.spriteName = BackGroundSelectedSpriteName;
						Button_2_Forground.spriteName = Button_2_Lock_Forground_SpriteName;

						NGUITools.SetActive (Button_2_Cost_Background.gameObject, true);
						NGUITools.SetActive (Button_2_Cost_Label.gameObject, true);
						if (specialUpgradeNumber >= 1) {
								NGUITools.SetActive (UpgradeArrowSpecial.gameObject, true);
						} else {
								NGUITools.SetActive (UpgradeArrowSpecial.gameObject, false);
						}

						Button_2_Cost_Background.color = Color.red;
				} 



		}

		void SetButton_3(){

				//Third button
				if (Btn_3_state == Button_3_State.Disabled) {
						Button_3_Background.spriteName = BackgroundDisabledSpriteName;
						Button_3_Forground.spriteName = Button_3_Lock_Forground_SpriteName;   

						Button_3_Cost_Background.color = Color.black;

				} else if (Btn_3_state == Button_3_State.Normal) {
						Button_3_Background.spriteName = BackGroundNormalSpriteName;
						Button_3_Forground.spriteName = Button_3_Forground_SpriteName;


				} else if (Btn_3_state == Button_3_State.Selected) {
						Button_3_Background.spriteName = BackGroundSelectedSpriteName;
						Button_3_Forground.spriteName = Button_3_Lock_Forground_SpriteName; 

				}		

		}

		#region buttons_main

		/// <summary>
		/// The first click on a Normal button below level 6 selects it and previews both the
		/// current and the next range; the second click upgrades. A Normal button at level 6 falls
		/// through to the last branch and shows message 5.
		/// </summary>
		protected override void Button_1_OnClcik(){

				if (Btn_1_state == Button_1_State.Selected) {

						UpgradeTower ();

				} else if (Btn_1_state == Button_1_State.Normal && (levelNumber < 6)) {

						AudioManager.current.AU_TowerHUDButtons ();
		 
						// Resetting every state first deselects buttons 2 and 3 before this one is
						// marked Selected.
						SetInitialButtonStates ();
						MessageBoxHandler (1, 0, 0, true);
						Btn_1_state = Button_1_State.Selected;
						GameManager2D.current.DestroyAllDemos ();
						GameManager2D.current.ShowCurrentAreaDemo (towerCategory, levelNumber, specialUpgradeNumber, worldPosition);
						GameManager2D.current.ShowIntermediateDemo (towerCategory, levelNumber, specialUpgradeNumber, worldPosition);

						SetButton_1 ();


				} else if (Btn_1_state == Button_1_State.Disabled || levelNumber == 6) {

						if (levelNumber == 6) {
								MessageBoxHandler (5, 0, 0, true);
						} else {
								MessageBoxHandler (4, 0, 0, true);
						}

						return;

				}


		}

		/// <summary>
		/// Same two-click flow as the first button, but selecting only clears demos. Special level
		/// 3 is the top and gives message 7.
		/// </summary>
		protected override void Button_2_OnClcik(){
				if (Btn_2_state == Button_2_State.Selected) {

						UpgradeSpecialTower ();
						
				} else if (Btn_2_state == Button_2_State.Normal && specialUpgradeNumber < 3) {

						AudioManager.current.AU_TowerHUDButtons ();

						SetInitialButtonStates ();
						MessageBoxHandler (2, 0, 0, true);
						Btn_2_state = Button_2_State.Selected;
						GameManager2D.current.DestroyAllDemos ();

						SetButton_2 ();

				} else if (Btn_2_state == Button_2_State.Disabled || specialUpgradeNumber == 3) {		
						GameManager2D.current.DestroyAllDemos ();
						if (specialUpgradeNumber == 3) {
								MessageBoxHandler (7, 0, 0, true);
						} else {
								MessageBoxHandler (6, 0, 0, true);
						}


						return;
				}				

		}

		/// <summary>
		/// Selling also takes two clicks. The first shows message 3, which turns on the live sell
		/// price.
		/// </summary>
		protected override void Button_3_OnClcik(){
				if (Btn_3_state == Button_3_State.Selected) {
						GameManager2D.current.DestroyAllDemos ();

						SellTheTower ();

				} else if (Btn_3_state == Button_3_State.Normal) {

						AudioManager.current.AU_TowerHUDButtons ();

						SetInitialButtonStates ();
						MessageBoxHandler (3, 0, 0, true);
						Btn_3_state = Button_3_State.Selected;
						GameManager2D.current.DestroyAllDemos ();

						SetButton_3 ();
				}
		}

		#endregion	

		#region Upgrading
		/// <summary>
		/// ClickOutSide runs after the request, which closes the HUD and clears demos.
		/// </summary>
		protected override void UpgradeTower(){

				GameManager2D.current.UpgradingTower (worldPosition, towerCategory, levelNumber, specialUpgradeNumber,currentTower);
				GameManager2D.current.DisableRaycastRestrictionsForTowerHUD ();
				ClickOutSide ();
		
		}

		protected override void UpgradeSpecialTower () {

				GameManager2D.current.UpgradingSpecialTower (worldPosition, towerCategory, levelNumber, specialUpgradeNumber,currentTower);
				GameManager2D.current.DisableRaycastRestrictionsForTowerHUD ();
				ClickOutSide ();
		
		}

		#endregion	

		#region MessageBox

		/// <summary>
		/// The first argument selects the message: 0 neutral, 1 upgrade, 2 attachment, 3 sell, 4
		/// and 5 level locked or full, 6 and 7 attachment locked or full. Passing false only hides
		/// the cost widgets.
		/// </summary>
		protected override void MessageBoxHandler(int _towerCategory, int _levelNumber, int _specialUpgradeNumber, bool _isActivate) {

				if (!_isActivate) {
					
						NGUITools.SetActive (MessageCostLabelWithBackground, false);
						NGUITools.SetActive (MessageCostLabel.gameObject, false);

						return;
				}

				switch (_towerCategory) {

				//first state
				case 0:
						sellAmountDisplayingOnMessageBox = false;
						MessageInformation.text = "SPLASH ROCKET";

						NGUITools.SetActive (MessageCostLabelWithBackground, false);
						NGUITools.SetActive (MessageCostLabel.gameObject, false);

						MessageHeadding.text = "UPGRADE";
						break;

				case 1:
						sellAmountDisplayingOnMessageBox = false;
						// The description is indexed by the current level, so levelNumber must
						// stay inside TowerDescriptions2D.ROCKET.
						MessageInformation.text = TowerDescriptions2D.ROCKET [levelNumber];

						NGUITools.SetActive (MessageCostLabelWithBackground, true);
						NGUITools.SetActive (MessageCostLabel.gameObject, true);

						MessageCostLabel.text = (Button_1_Cost).ToString ("0");

						MessageHeadding.text = "UPGRADE";
						break;

				case 2:
						sellAmountDisplayingOnMessageBox = false;
						MessageInformation.text = TowerDescriptions2D.ROCKET_HEAT [specialUpgradeNumber];

						NGUITools.SetActive (MessageCostLabelWithBackground, true);
						NGUITools.SetActive (MessageCostLabel.gameObject, true);

						MessageCostLabel.text = Button_2_Cost.ToString ("0");

						MessageHeadding.text = "ATTACHMENT";
						break;

				case 3:
						// The cost widgets are hidden here, but this flag makes the next
						// FixedUpdate show them with a fresh price.
						sellAmountDisplayingOnMessageBox = true;
						MessageInformation.text = "SPLASH ROCKET";

						MessageHeadding.text = "SELL";

						NGUITools.SetActive (MessageCostLabelWithBackground, false);
						NGUITools.SetActive (MessageCostLabel.gameObject, false);
					
						MessageCostLabel.text = "" + SellingAmount ();

						break;

				case 4:	
						sellAmountDisplayingOnMessageBox = false;
						MessageInformation.text = "SPLASH ROCKET";

						NGUITools.SetActive (MessageCostLabelWithBackground, false);
						NGUITools.SetActive (MessageCostLabel.gameObject, false);

						MessageHeadding.text = "LOCKED";
						break;

				case 5:				
						sellAmountDisplayingOnMessageBox = false;
						MessageInformation.text = "SPLASH ROCKET";

						NGUITools.SetActive (MessageCostLabelWithBackground, false);
						NGUITools.SetActive (MessageCostLabel.gameObject, false);

						MessageHeadding.text = "FULL";
						break;

				case 6:				
						sellAmountDisplayingOnMessageBox = false;
						MessageInformation.text = "MAGMA SEEKER";

						NGUITools.SetActive (MessageCostLabelWithBackground, false);
						NGUITools.SetActive (MessageCostLabel.gameObject, false);

						MessageHeadding.text = "LOCKED";
						break;

				case 7:				
						sellAmountDisplayingOnMessageBox = false;
						MessageInformation.text = "MAGMA SEEKER";

						NGUITools.SetActive (MessageCostLabelWithBackground, false);
						NGUITools.SetActive (MessageCostLabel.gameObject, false);
					
						MessageHeadding.text = "FULL";
						break;


				}


		}


		#endregion

		#region Regarding_Selling

		protected override void SellTheTower(){

				base.SellTheTower ();
				GameManager2D.current.DisableRaycastRestrictionsForTowerHUD ();

		}

		#endregion

		#region Character_Related
		protected override void HandleProgressBar(){

				base.HandleProgressBar ();


		}
		#endregion	

		#region RealTime_Updating

		/// <summary>
		/// Only disabled buttons are re-evaluated, so a Normal or Selected button is not demoted
		/// here when coins drop. Button 2 is skipped until the attachment is unlocked.
		/// </summary>
		protected override void HandleRealtimeUpdate(){
				// deal with the dependency of the availablecoins variable
				if (Btn_1_state == Button_1_State.Disabled) {

						if ((availableCoins < Button_1_Cost)||(!GameManager2D.current.CommandCenterControlIsAvailable)
								||(!allowedForUpgrade)) {
								Btn_1_state = Button_1_State.Disabled;
						} else {
								Btn_1_state = Button_1_State.Normal;
						}

						SetButton_1 ();

				}

				if (Btn_2_state == Button_2_State.Disabled && rocketAttachment) {

						if ((availableCoins < Button_2_Cost)||(!GameManager2D.current.CommandCenterControlIsAvailable)
								||(!allowedForSpecialUpgrade)) {
								Btn_2_state = Button_2_State.Disabled;
						} else {
								Btn_2_state = Button_2_State.Normal;
						}

						SetButton_2 ();

				}

		}

		#endregion	

		#region Ohter_Services
		protected override string SellingAmount(){
				string currentVal = string.Empty;
				int tempVal = 0;
				float health = currentTower.GetComponent<Tower2DFixed>()
																	.GetCurrentHealthRatio ();
	 
				// The refund is 90% of the sum of every level row below the current one plus each
				// bought attachment row, scaled by the health ratio and the RIG factor. For
				// example, level 2 with special level 1 sums rows 0, 1 and 6.
				for (int i = 0; i <= levelNumber - 1; i++) {
						tempVal += TowerData.cost_ROCKET [i * 11 + GameManager2D.current.Rocket_Cost];
				}

				if (specialUpgradeNumber >= 1) {
						for (int i = 6; i <= 5 + specialUpgradeNumber; i++) {
								tempVal += TowerData.cost_ROCKET [i * 11 + GameManager2D.current.Rocket_Cost];
						}
				}

				currentVal = (tempVal * 0.9f * health * costModificationFactorByRIG).ToString ("0");


				return currentVal;

		}

		protected override void UpdateAndShowSellingAmount(){

				if (sellAmountDisplayingOnMessageBox) {
						NGUITools.SetActive (MessageCostLabelWithBackground, true);
						NGUITools.SetActive (MessageCostLabel.gameObject, true);
						MessageCostLabel.text = "" + SellingAmount ();
				}

				Button_3_Cost_Label.text = SellingAmount ();
		}


		protected override void SetAttachmentAvailability(){

				// This only ever sets the flag to true; it never clears it.
				if (GameManager2D.current.TowerAttachmentsAvailability[1]) {
						rocketAttachment = true;
				}

		}

		#endregion		


}
