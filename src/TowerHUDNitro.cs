/*
 * Drives the heads-up menu shown over a selected nitro tower, with three buttons for a level
 * upgrade, an attachment upgrade and selling. UpgradeTowerLevels is the entry point: after the
 * base setup it prices the two upgrades from TowerData.cost_NITRO, fills the message box, and
 * works out each button's Disabled, Normal or Selected state before drawing it. Each button needs
 * two clicks: the first selects it and shows its message and any range demo, and the second
 * performs the action through GameManager2D. While the menu is open, FixedUpdate keeps the sell
 * price current and HandleRealtimeUpdate can re-enable disabled buttons.
 */
using UnityEngine;

public class TowerHUDNitro : TowerHUDMain
{
	private string Button_1_Forground_SpriteName = "BTN_Nitrus_L1_Mortar";
	private string Button_2_Forground_SpriteName = "BTN_Nitrus_L2_Field";
	private string Button_3_Forground_SpriteName = "BTN_Sell";
	private string Button_1_Lock_Forground_SpriteName = "BTN_Nitrus_L1_Mortar_Locked";
	private string Button_2_Lock_Forground_SpriteName = "BTN_Nitrus_L2_Field_Locked";
	private string Button_3_Lock_Forground_SpriteName = "BTN_Sell_Locked";

	/// <summary>
	/// Prices the next level upgrade and the next attachment step, then replays the open animation.
	/// cost_NITRO is read as rows of 11 entries, with the row taken from the level and the column
	/// from GameManager2D.current.Nitro_Cost. For example, levelNumber 2 with Nitro_Cost 3 reads
	/// index 2*11+3 = 25.
	/// </summary>
	private void StartState(){
		Button_1_Cost = TowerData.cost_NITRO [(levelNumber * 11) + GameManager2D.current.Nitro_Cost] * costModificationFactorByRIG;

		// Attachment steps sit in rows 6 to 8, so step 1 with Nitro_Cost 3 reads (6+1)*11+3 = 80.
		// Row 9 would be read at step 3, so at that step Button_2_Cost keeps whatever value it
		// already held.
		if(specialUpgradeNumber != 3){// Also the Max Special Level is not attained we will calculate the cost of next upgrade, otherwise not
			Button_2_Cost = TowerData.cost_NITRO [(6 + specialUpgradeNumber) * 11 + GameManager2D.current.Nitro_Cost] * costModificationFactorByRIG; 
		}

		Button_1_Cost_Label.text = "" + Button_1_Cost.ToString ("0");
		Button_2_Cost_Label.text = "" + Button_2_Cost.ToString ("0");

		TweenScale ts = this.gameObject.GetComponent<TweenScale> ();
		
		// The tween is optional on this object. Resetting before playing makes the scale animation
		// restart from its beginning each time the menu opens.
		if (ts) {
			ts.Reset ();
			ts.Play (true);
		}		

	}

	/// <summary>
	/// Runs every physics step so the sell label follows the tower's health while the menu is open.
	/// </summary>
	void FixedUpdate(){
		UpdateAndShowSellingAmount ();
	}

	//***** Public Overriden methods of this class. (public virtual or public override methods of this class)

	public override void UpgradeTowerLevels (Vector3 worldPosition, Vector3 offsetPosition, int towerCategory, int levelNumber, int specialUpgradeNumber,Tower2D currentTower)
	{
		// StartState and SetInitialButtonStates read levelNumber, specialUpgradeNumber and the
		// cost fields, so they run after the base call. The costs must be set before the buttons
		// compare them against availableCoins.
		base.UpgradeTowerLevels (worldPosition, offsetPosition, towerCategory, levelNumber, specialUpgradeNumber,currentTower);

		StartState();
		// Message case 0 is the neutral UPGRADE box with no cost shown.
		MessageBoxHandler(0,0,0,true);
		SetInitialButtonStates();
		HandleProgressBar();
		_TowerHUD2D.EnableRaycastRestriction(offsetPosition, 1);

		GameManager2D.current.ShowCurrentAreaDemo(towerCategory, levelNumber, specialUpgradeNumber, worldPosition);
	}

	/// <summary>
	/// Recomputes every button from scratch, which also clears any Selected state. The click
	/// handlers call it before marking one button Selected, so at most one button stays selected.
	/// </summary>
	protected override void SetInitialButtonStates ()
	{
		// The upgrade button is usable only when the player has enough coins, command center
		// control is available and allowedForUpgrade is set. Failing any one of these disables it.
		if(availableCoins<Button_1_Cost || !GameManager2D.current.CommandCenterControlIsAvailable || !allowedForUpgrade ){
			Btn_1_state = Button_1_State.Disabled;}
		else{
			Btn_1_state = Button_1_State.Normal;}
		
		// Without the nitro attachment, button 2 stays disabled whatever the coins.
		if(nitroAttachment){
			if(availableCoins<Button_2_Cost || !GameManager2D.current.CommandCenterControlIsAvailable || !allowedForSpecialUpgrade ){
				Btn_2_state = Button_2_State.Disabled;}
			else{
				Btn_2_state = Button_2_State.Normal;}
		}
		else{
			Btn_2_state = Button_2_State.Disabled;
		}

		// In CO_BATTLE mode selling is blocked and the sell price is hidden. In every other mode
		// the price is shown from SellingAmount.
		if(GameManager2D.current.Game_Mode==GameManager2D.GameMode.CO_BATTLE){
			Btn_3_state = Button_3_State.Disabled;
			NGUITools.SetActive(Button_3_Cost_Background.gameObject,false);
			NGUITools.SetActive(Button_3_Cost_Label.gameObject,false);
		}
		else{
			Btn_3_state = Button_3_State.Normal;
			NGUITools.SetActive(Button_3_Cost_Background.gameObject,true);
			NGUITools.SetActive(Button_3_Cost_Label.gameObject,true);
			Button_3_Cost_Label.text = SellingAmount();
		}

		SetButton_1();
		SetButton_2();
		SetButton_3();
	}

	public override void ClickOutSide (){
		base.ClickOutSide ();
		GameManager2D.current.DestroyAllDemos ();
	}

	/// <summary>
	/// Applies Btn_1_state to the sprites and cost widgets. levelNumber 6 is treated as the top
	/// level, where the cost and arrow are hidden because no further upgrade is priced.
	/// </summary>
	private void SetButton_1(){
		if(this.Btn_1_state==Button_1_State.Disabled){
			
			Button_1_Background.spriteName = BackgroundDisabledSpriteName;
			Button_1_Forground.spriteName = Button_1_Lock_Forground_SpriteName;
			// A button that is disabled only for lack of coins or control still shows its cost on
			// a black background. A locked or maxed button hides the cost.
			if(levelNumber==6 || !allowedForUpgrade){
				NGUITools.SetActive(Button_1_Cost_Background.gameObject,false);
				NGUITools.SetActive(Button_1_Cost_Label.gameObject,false);
				NGUITools.SetActive(UpgradeArrow.gameObject,false);
			}
			else{
				NGUITools.SetActive(Button_1_Cost_Background.gameObject,true);
				NGUITools.SetActive(Button_1_Cost_Label.gameObject,true);
				NGUITools.SetActive(UpgradeArrow.gameObject,true);
				Button_1_Cost_Background.color=Color.black;
			}
			
		}
		else if(Btn_1_state==Button_1_State.Normal && levelNumber <= 6){
			
			Button_1_Background.spriteName = BackGroundNormalSpriteName;
			Button_1_Forground.spriteName = Button_1_Forground_SpriteName;
			if(levelNumber==6){
				NGUITools.SetActive(Button_1_Cost_Background.gameObject,false);
				NGUITools.SetActive(Button_1_Cost_Label.gameObject,false);
				NGUITools.SetActive(UpgradeArrow.gameObject,false);
			}
			else{
				NGUITools.SetActive(Button_1_Cost_Background.gameObject,true);
				NGUITools.SetActive(Button_1_Cost_Label.gameObject,true);
				NGUITools.SetActive(UpgradeArrow.gameObject,true);
				Button_1_Cost_Background.color=Color.red;
			}
		}
		else if(Btn_1_state==Button_1_State.Selected){
			
			Button_1_Background.spriteName = BackGroundSelectedSpriteName;
			Button_1_Forground.spriteName = Button_1_Lock_Forground_SpriteName;
			Button_1_Cost_Background.color=Color.red;
			NGUITools.SetActive(UpgradeArrow.gameObject,true);
		}
	}

	/// <summary>
	/// Applies Btn_2_state in the same way. Step 3 is the last attachment step, and the special
	/// arrow appears only once at least one step is owned.
	/// </summary>
	private void SetButton_2(){
		if(this.Btn_2_state==Button_2_State.Disabled){
			
			Button_2_Background.spriteName = BackgroundDisabledSpriteName;
			Button_2_Forground.spriteName = Button_2_Lock_Forground_SpriteName;
			Button_2_Cost_Background.color=Color.black;
			// Cost and arrow are hidden when there is no attachment, the steps are maxed or
			// special upgrades are not allowed. Otherwise a lack of coins still shows the price in
			// black.
			if(!nitroAttachment || specialUpgradeNumber==3 || !allowedForSpecialUpgrade){
				NGUITools.SetActive(Button_2_Cost_Background.gameObject,false);
				NGUITools.SetActive(Button_2_Cost_Label.gameObject,false);
				NGUITools.SetActive(UpgradeArrowSpecial.gameObject,false);
			}
			else if(allowedForSpecialUpgrade && specialUpgradeNumber<3){
				NGUITools.SetActive(Button_2_Cost_Background.gameObject,true);
				NGUITools.SetActive(Button_2_Cost_Label.gameObject,true);
				if(specialUpgradeNumber>=1){
					NGUITools.SetActive(UpgradeArrowSpecial.gameObject,true);
				}
				else{
					NGUITools.SetActive(UpgradeArrowSpecial.gameObject,false);
				}

				Button_2_Cost_Background.color=Color.black;
			}
		}
		else if(Btn_2_state==Button_2_State.Normal && specialUpgradeNumber<=3){
			
			Button_2_Background.spriteName = BackGroundNormalSpriteName;
			Button_2_Forground.spriteName = Button_2_Forground_SpriteName;
			if(specialUpgradeNumber==3){
				NGUITools.SetActive(Button_2_Cost_Background.gameObject,false);
				NGUITools.SetActive(Button_2_Cost_Label.gameObject,false);
				NGUITools.SetActive(UpgradeArrowSpecial.gameObject,false);
			}
			else{
				NGUITools.SetActive(Button_2_Cost_Background.gameObject,true);
				NGUITools.SetActive(Button_2_Cost_Label.gameObject,true);
				if(specialUpgradeNumber>=1){
					NGUITools.SetActive(UpgradeArrowSpecial.gameObject,true);
				}
				else{
					NGUITools.SetActive(UpgradeArrowSpecial.gameObject,false);
				}
				Button_2_Cost_Background.color=Color.red;
			}
		}
		else if(Btn_2_state==Button_2_State.Selected){
			
			Button_2_Background.spriteName = BackGroundSelectedSpriteName;
			Button_2_Forground.spriteName = Button_2_Lock_Forground_SpriteName;
			NGUITools.SetActive(Button_2_Cost_Background.gameObject,true);
			NGUITools.SetActive(Button_2_Cost_Label.gameObject,true);
			if(specialUpgradeNumber>=1){
				NGUITools.SetActive(UpgradeArrowSpecial.gameObject,true);
			}
			else{
				NGUITools.SetActive(UpgradeArrowSpecial.gameObject,false);
			}
			Button_2_Cost_Background.color=Color.red;
		}
	}
	
	/// <summary>
	/// The sell button has no cost visibility logic here, because SetInitialButtonStates already
	/// shows or hides its label by game mode.
	/// </summary>
	private void SetButton_3(){
		if(this.Btn_3_state==Button_3_State.Disabled){
			
			Button_3_Background.spriteName = BackgroundDisabledSpriteName;
			Button_3_Forground.spriteName = Button_3_Lock_Forground_SpriteName;
			Button_3_Cost_Background.color=Color.black;
			
		}
		else if(Btn_3_state==Button_3_State.Normal){
			
			Button_3_Background.spriteName = BackGroundNormalSpriteName;
			Button_3_Forground.spriteName = Button_3_Forground_SpriteName;
			
		}
		else if(Btn_3_state==Button_3_State.Selected){
			
			Button_3_Background.spriteName = BackGroundSelectedSpriteName;
			Button_3_Forground.spriteName = Button_3_Lock_Forground_SpriteName;
			
		}
	}

	//button 1 OnClick
	protected override void Button_1_OnClcik(){
		if(Btn_1_state==Button_1_State.Selected){
			UpgradeTower ();
		}
		else if(Btn_1_state==Button_1_State.Normal && levelNumber<6){
			
			AudioManager.current.AU_TowerHUDButtons ();
			
			// This must run before the state is set to Selected, because it resets all three
			// buttons and would otherwise clear this selection.
			SetInitialButtonStates ();
			MessageBoxHandler (1, 0, 0, true);
			Btn_1_state = Button_1_State.Selected;
			
			// Old demos are removed first so that only the current range and the next level's
			// range are shown.
			GameManager2D.current.DestroyAllDemos ();
			GameManager2D.current.ShowCurrentAreaDemo(towerCategory, levelNumber, specialUpgradeNumber, worldPosition);
			GameManager2D.current.ShowIntermediateDemo(towerCategory, levelNumber, specialUpgradeNumber, worldPosition); 
			SetButton_1();
		}
		else if(Btn_1_state==Button_1_State.Disabled || levelNumber==6){
			if(levelNumber==6){
				MessageBoxHandler (5, 0, 0, true);
			}
			else{
				MessageBoxHandler (4, 0, 0, true);
			}
		}
	}

	//button 2 OnClcik
	protected override void Button_2_OnClcik(){
		if(Btn_2_state==Button_2_State.Selected){
			UpgradeSpecialTower();
			
		}
		else if(Btn_2_state==Button_2_State.Normal && specialUpgradeNumber<3){
			
			AudioManager.current.AU_TowerHUDButtons ();
			SetInitialButtonStates();
			MessageBoxHandler(2,0,0,true);
			Btn_2_state=Button_2_State.Selected;
			GameManager2D.current.DestroyAllDemos ();
			GameManager2D.current.ShowAttachmentArea(3, specialUpgradeNumber, worldPosition);
			SetButton_2();
		}
		else if(Btn_2_state==Button_2_State.Disabled || specialUpgradeNumber==3){
			GameManager2D.current.DestroyAllDemos ();
			if(specialUpgradeNumber==3){
				MessageBoxHandler(7,0,0,true);
				GameManager2D.current.ShowAttachmentArea(3, specialUpgradeNumber, worldPosition);
			}
			else{
				MessageBoxHandler (6, 0, 0, true);	
			}
		}
	}

	//button 3 OnClick
	protected override void Button_3_OnClcik(){
		if(Btn_3_state==Button_3_State.Selected){
			GameManager2D.current.DestroyAllDemos ();
			SellTheTower ();
		}
		else if(Btn_3_state==Button_3_State.Normal){
			AudioManager.current.AU_TowerHUDButtons ();
			SetInitialButtonStates ();
			MessageBoxHandler (3, 0, 0, true);
			Btn_3_state = Button_3_State.Selected;
			GameManager2D.current.DestroyAllDemos ();
			SetButton_3();

		}
	}
	
	/// <summary>
	/// ClickOutSide follows the purchase so the menu closes and all demos are destroyed through
	/// this class's override.
	/// </summary>
	protected override void UpgradeTower (){
		GameManager2D.current.UpgradingTower (worldPosition, towerCategory, levelNumber, specialUpgradeNumber, currentTower);
		GameManager2D.current.DisableRaycastRestrictionsForTowerHUD ();
		ClickOutSide ();
	}
	
	protected override void UpgradeSpecialTower(){
		GameManager2D.current.UpgradingSpecialTower (worldPosition, towerCategory, levelNumber, specialUpgradeNumber, currentTower);
		GameManager2D.current.DisableRaycastRestrictionsForTowerHUD ();
		ClickOutSide ();
	}

	/// <summary>
	/// The first parameter is used as a message case number from 0 to 7, and the other two are
	/// ignored. Any other number with _isActivate true changes nothing. Only case 3 sets
	/// sellAmountDisplayingOnMessageBox, and each other case clears it.
	/// </summary>
	protected override void MessageBoxHandler(int _towerCategory,int _levelNumber, int _specialUpgradeNumber, bool _isActivate) {
		
		if (_isActivate == false) {
			
			NGUITools.SetActive (MessageCostLabelWithBackground, false);
			NGUITools.SetActive (MessageCostLabel.gameObject, false);
			
		} else {
			
			switch (_towerCategory) {
				
			case 0: // first box will be shown
				sellAmountDisplayingOnMessageBox=false;
				MessageInformation.text = "NITRUS MORTAR";
				NGUITools.SetActive (MessageCostLabelWithBackground, false);
				NGUITools.SetActive (MessageCostLabel.gameObject, false);
				MessageHeadding.text="UPGRADE";
				break;
			case 1: // for upgrade tower
				sellAmountDisplayingOnMessageBox=false;
				MessageInformation.text = TowerDescriptions2D.NITRO [levelNumber];
				NGUITools.SetActive (MessageCostLabelWithBackground, true);
				NGUITools.SetActive (MessageCostLabel.gameObject, true);
				MessageCostLabel.text = "" + Button_1_Cost.ToString("0");
				MessageHeadding.text="UPGRADE";
				break;
			case 2: // for special upgrade tower
				sellAmountDisplayingOnMessageBox=false;
				MessageInformation.text = TowerDescriptions2D.NITRO_ELECTRIC [specialUpgradeNumber];
				NGUITools.SetActive (MessageCostLabelWithBackground, true);
				NGUITools.SetActive (MessageCostLabel.gameObject, true);
				MessageCostLabel.text = "" + Button_2_Cost.ToString("0");
				MessageHeadding.text="ATTACHMENT";
				break;
				
			// The cost widgets are hidden here, but on the next FixedUpdate
			// UpdateAndShowSellingAmount re-enables them because the flag is now set.
			case 3: // for selling tower
				sellAmountDisplayingOnMessageBox=true;
				MessageInformation.text = "NITRUS MORTAR";
				MessageHeadding.text="SELL";
				NGUITools.SetActive (MessageCostLabelWithBackground, false);
				NGUITools.SetActive (MessageCostLabel.gameObject, false);
				MessageCostLabel.text = "" + SellingAmount();
				break;
				
			case 4: //for upgrade locked 
				sellAmountDisplayingOnMessageBox=false;
				MessageInformation.text = "NITRUS MORTAR";
				NGUITools.SetActive (MessageCostLabelWithBackground, false);
				NGUITools.SetActive (MessageCostLabel.gameObject, false);
				MessageHeadding.text="LOCKED";
				break;
			case 5: //for upgrade max level
				sellAmountDisplayingOnMessageBox=false;
				MessageInformation.text = "NITRUS MORTAR";
				NGUITools.SetActive (MessageCostLabelWithBackground, false);
				NGUITools.SetActive (MessageCostLabel.gameObject, false);
				MessageHeadding.text="FULL";
				break;
			case 6: //for special upgrade locked
				sellAmountDisplayingOnMessageBox=false;
				MessageInformation.text = "ELECTRO MAGNETIC VOID";
				NGUITools.SetActive (MessageCostLabelWithBackground, false);
				NGUITools.SetActive (MessageCostLabel.gameObject, false);
				MessageHeadding.text="LOCKED";
				break;
			case 7: //for special upgrade MAX
				sellAmountDisplayingOnMessageBox=false;
				MessageInformation.text = "ELECTRO MAGNETIC VOID";
				NGUITools.SetActive (MessageCostLabelWithBackground, false);
				NGUITools.SetActive (MessageCostLabel.gameObject, false);
				MessageHeadding.text="FULL";
				break;
				
			} 
		}
	}	
	
	//selling the tower
	protected override void SellTheTower(){
		base.SellTheTower ();
		GameManager2D.current.DisableRaycastRestrictionsForTowerHUD ();
	}
	
	//progress bar
	protected override void HandleProgressBar(){
		base.HandleProgressBar ();
	}

	/// <summary>
	/// Only buttons currently Disabled are re-evaluated, so a Normal or Selected button is never
	/// downgraded here. This lets a button become usable as coins arrive without disturbing a
	/// selection.
	/// </summary>
	protected override void HandleRealtimeUpdate(){
		if (this.Btn_1_state==Button_1_State.Disabled) {
			if (availableCoins < Button_1_Cost || !GameManager2D.current.CommandCenterControlIsAvailable || !allowedForUpgrade) {
				Btn_1_state = Button_1_State.Disabled;
			} else {
				Btn_1_state = Button_1_State.Normal;
			}
			SetButton_1 ();
		}
		
		// Without nitroAttachment, button 2 is left disabled.
		if (this.Btn_2_state==Button_2_State.Disabled && nitroAttachment) {
			if (availableCoins < Button_2_Cost || !GameManager2D.current.CommandCenterControlIsAvailable || !allowedForSpecialUpgrade) {
				Btn_2_state = Button_2_State.Disabled;
			} else {
				Btn_2_state = Button_2_State.Normal;
			}
			SetButton_2 ();
		}
	}

	/// <summary>
	/// Adds up what was paid for every level below the current one and every attachment step owned.
	/// That total is scaled by 0.9, by the tower's current health ratio and by
	/// costModificationFactorByRIG, then rounded for display. For example, levelNumber 2 with step
	/// 1 sums rows 0, 1 and 6. A total of 100 at half health with a factor of 1 gives "45".
	/// </summary>
	protected override string SellingAmount(){
		string _sellingAmount = string.Empty;
		int _cost = 0;
		// Assumes the current tower carries a Tower2DFixed component.
		float _currentHealthRatio = currentTower.GetComponent<Tower2DFixed> ().GetCurrentHealthRatio ();
		
		for (int i = 0; i <= levelNumber-1; i++) {
			_cost+=TowerData.cost_NITRO[(i*11)+GameManager2D.current.Nitro_Cost];
		}

		// Step n of the attachment is priced in row 5+n, matching the row that StartState uses
		// when quoting it.
		if(specialUpgradeNumber>=1){
			
			for (int i = 6; i <= 5+specialUpgradeNumber; i++) {
				_cost+=TowerData.cost_NITRO[(i*11)+GameManager2D.current.Nitro_Cost];
			}
		}
		
		_sellingAmount=((_cost*0.9f*_currentHealthRatio*costModificationFactorByRIG).ToString ("0"));
		
		return _sellingAmount;
	}

	/// <summary>
	/// Refreshes the button 3 label on every call, even when selling is disabled and that label is
	/// hidden.
	/// </summary>
	protected override void UpdateAndShowSellingAmount(){
		if (sellAmountDisplayingOnMessageBox) {
			NGUITools.SetActive (MessageCostLabelWithBackground, true);
			NGUITools.SetActive (MessageCostLabel.gameObject, true);
			MessageCostLabel.text = "" + SellingAmount ();
		}
		Button_3_Cost_Label.text = SellingAmount ();
	}

	/// <summary>
	/// Only ever turns the attachment on. A false entry in the availability list leaves
	/// nitroAttachment unchanged.
	/// </summary>
	protected override void SetAttachmentAvailability(){
		if (GameManager2D.current.TowerAttachmentsAvailability [2]) {
			nitroAttachment = true;
		} 
	}
}
