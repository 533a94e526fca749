/*
 * Drives the fortress tower's pop-up HUD: a level-upgrade button, a gunship-attachment button, a
 * sell button and two flag buttons. UpgradeTowerLevels opens the panel. StartState prices the
 * upgrades from TowerData.cost_FORTRESS, SetInitialButtonStates picks each button's state from
 * coins and permissions, and the SetButton_N methods paint sprites and cost labels from those
 * states. Upgrade and sell need two clicks: the first moves a Normal button to Selected and fills
 * the message box, the second commits through GameManager2D and closes the panel. FixedUpdate
 * keeps the health-scaled sell price current while the panel is open.
 */
using UnityEngine;

public class TowerHUDFortress : TowerHUDMain
{
	/// <summary>
	/// Foreground sprites for the Normal state; the Disabled and Selected states both use the
	/// locked variants below.
	/// </summary>
	private string Button_1_Forground_SpriteName = "BTN_FlyingFortress_L1";
	private string Button_2_Forground_SpriteName = "BTN_FlyingFortress_L2_Gunship";
	private string Button_3_Forground_SpriteName = "BTN_Sell";
	
	private string Button_1_Lock_Forground_SpriteName = "BTN_FlyingFortress_L1_Locked";
	private string Button_2_Lock_Forground_SpriteName = "BTN_FlyingFortress_L2_Gunship_Locked";
	private string Button_3_Lock_Forground_SpriteName = "BTN_Sell_Locked";
	
	private void StartState()
	{
		// The cost table is read in rows of 11: the row is levelNumber for level upgrades and 6 +
		// specialUpgradeNumber for gunship upgrades, and the column is Fortress_Cost. For example,
		// levelNumber 2 with Fortress_Cost 3 reads index 25, which is then scaled by
		// costModificationFactorByRIG.
		Button_1_Cost = (TowerData.cost_FORTRESS[(levelNumber * 11) + GameManager2D.current.Fortress_Cost])*costModificationFactorByRIG;
		// At specialUpgradeNumber 3 the attachment cost is not recomputed and keeps its earlier
		// value. SetButton_2 hides that label at 3.
		if(specialUpgradeNumber != 3){
			Button_2_Cost = (TowerData.cost_FORTRESS[((6 + specialUpgradeNumber) * 11) + GameManager2D.current.Fortress_Cost])*costModificationFactorByRIG;
		}
		
		// The "0" format rounds the scaled float to a whole number for display.
		Button_1_Cost_Label.text = Button_1_Cost.ToString("0");
		Button_2_Cost_Label.text = Button_2_Cost.ToString("0");
		
		// Restarting the scale tween replays the open animation each time the panel is shown. The
		// bool cast is false when the component is absent.
		TweenScale TwiningObject = this.gameObject.GetComponent<TweenScale>();
		if((bool)TwiningObject){
			TwiningObject.Reset();
			TwiningObject.Play(true);
		}
	}
	
	/// <summary>
	/// SellingAmount scales by current tower health, so the price is refreshed at the physics rate
	/// while the tower takes damage.
	/// </summary>
	void FixedUpdate ()
	{
		UpdateAndShowSellingAmount();
	}
	
	public override void UpgradeTowerLevels (Vector3 worldPosition, Vector3 offsetPosition, int towerCategory, int levelNumber, int specialUpgradeNumber, Tower2D currentTower)
	{
		base.UpgradeTowerLevels (worldPosition, offsetPosition, towerCategory, levelNumber, specialUpgradeNumber, currentTower);
		// Costs must be set before SetInitialButtonStates, because the state tests compare
		// availableCoins against Button_1_Cost and Button_2_Cost.
		StartState();
		MessageBoxHandler(0,0,0,true);
		
		SetInitialButtonStates();
		
		HandleProgressBar();
		
		// The second argument is 3 when specialUpgradeNumber is at least 1, the same condition
		// under which SetButton_5 shows the gunship flag button; otherwise it is 2.
		if(specialUpgradeNumber >= 1){
			_TowerHUD2D.EnableRaycastRestriction(offsetPosition,3);
		}else {
			_TowerHUD2D.EnableRaycastRestriction(offsetPosition,2);
		}
		
		GameManager2D.current.ShowCurrentAreaDemo(towerCategory, levelNumber, specialUpgradeNumber, worldPosition);
	}
	
	/// <summary>
	/// Recomputes every button from scratch. Clicks call it before marking one button Selected, so
	/// any earlier Selected button falls back to Normal or Disabled.
	/// </summary>
	protected override void SetInitialButtonStates ()
	{
		// Any one failing condition disables the upgrade. For example, 90 coins against a cost of
		// 100 gives Disabled even when the command center is available.
		if(availableCoins < Button_1_Cost || ! GameManager2D.current.CommandCenterControlIsAvailable || ! allowedForUpgrade){
			Btn_1_state = Button_1_State.Disabled;		// Disabled button
		}else {
			Btn_1_state = Button_1_State.Normal;		// Normal state
		}
		
		// Without the attachment unlock (SetAttachmentAvailability), button 2 stays disabled
		// whatever the coins.
		if(! fortressAttachment){
			Btn_2_state = Button_2_State.Disabled;		// Disabled button
		}else if(availableCoins < Button_2_Cost || ! GameManager2D.current.CommandCenterControlIsAvailable || ! allowedForSpecialUpgrade){
			Btn_2_state = Button_2_State.Disabled;		// Disabled button
		}else {
			Btn_2_state = Button_2_State.Normal;		// Normal state
		}
		
		// In CO_BATTLE mode selling is disabled and its price is hidden.
		if(GameManager2D.current.Game_Mode == GameManager2D.GameMode.CO_BATTLE) {
			Btn_3_state = Button_3_State.Disabled;
			NGUITools.SetActive(Button_3_Cost_Background.gameObject,false);
			NGUITools.SetActive(Button_3_Cost_Label.gameObject,false);
		}else {
			Btn_3_state = Button_3_State.Normal;
			NGUITools.SetActive(Button_3_Cost_Background.gameObject,true);
			NGUITools.SetActive(Button_3_Cost_Label.gameObject,true);
			Button_3_Cost_Label.text = this.SellingAmount();
		}
		
        // Painting runs only after all three states are decided.
        SetButton_1();
		SetButton_2();
		SetButton_3();
	}
	
	public override void ClickOutSide ()
	{
		base.ClickOutSide ();
		GameManager2D.current.DestroyAllDemos();
	}
	
	/// <summary>
	/// A black cost background marks a visible but unaffordable upgrade, and red marks an
	/// affordable one. Both Disabled and Normal (up to level 6) show flag button 4.
	/// </summary>
	void SetButton_1 ()
	{
		if(Btn_1_state == Button_1_State.Disabled){
			Button_1_Background.spriteName = BackgroundDisabledSpriteName;
			Button_1_Forground.spriteName = Button_1_Lock_Forground_SpriteName;
			// At level 6 or when upgrades are not allowed, the cost and arrow are hidden, since no
			// further purchase is shown.
			if( levelNumber == 6 || ! allowedForUpgrade){
				NGUITools.SetActive(Button_1_Cost_Background.gameObject , false);
				NGUITools.SetActive(Button_1_Cost_Label.gameObject ,false );
				NGUITools.SetActive(UpgradeArrow.gameObject , false);
			}else{
				NGUITools.SetActive(Button_1_Cost_Background.gameObject , true);
				NGUITools.SetActive(Button_1_Cost_Label.gameObject , true);
				Button_1_Cost_Background.color = Color.black;
				NGUITools.SetActive(UpgradeArrow.gameObject , true);
			}
			SetButton_4();
		}else if(Btn_1_state == Button_1_State.Normal ){
			// A Normal state with levelNumber above 6 leaves the button as it was.
			if(levelNumber <= 6){
				Button_1_Background.spriteName = BackGroundNormalSpriteName;
				Button_1_Forground.spriteName = Button_1_Forground_SpriteName;
				SetButton_4();
				if(levelNumber == 6) {
					NGUITools.SetActive(Button_1_Cost_Background.gameObject , false);
					NGUITools.SetActive(Button_1_Cost_Label.gameObject ,false );
					NGUITools.SetActive(UpgradeArrow.gameObject , false);
				}else {
					NGUITools.SetActive(Button_1_Cost_Background.gameObject , true);
					NGUITools.SetActive(Button_1_Cost_Label.gameObject , true);
					NGUITools.SetActive(UpgradeArrow.gameObject , true);
					Button_1_Cost_Background.color = Color.red;
				}
			}
		}else if(Btn_1_state == Button_1_State.Selected){
			Button_1_Background.spriteName = BackGroundSelectedSpriteName;
			Button_1_Forground.spriteName = Button_1_Lock_Forground_SpriteName;
			Button_1_Cost_Background.color = Color.red;
			NGUITools.SetActive(UpgradeArrow.gameObject , true);
		}
	}
	
	/// <summary>
	/// Flag button 5 follows specialUpgradeNumber &gt;= 1 in every state. The special arrow is
	/// likewise shown only from the first gunship upgrade on.
	/// </summary>
	void SetButton_2 ()
	{
		if(Btn_2_state == Button_2_State.Disabled){
			Button_2_Background.spriteName = BackgroundDisabledSpriteName;
			Button_2_Forground.spriteName = Button_2_Lock_Forground_SpriteName;
			Button_2_Cost_Background.color = Color.black;
			if(specialUpgradeNumber >=1 ){
				SetButton_5(true);
			}else {
				SetButton_5(false);
			}
			
			// Cost and arrow are hidden when there is no attachment unlock, the gunship is at its
			// maximum of 3, or special upgrades are not allowed.
			if(( ! fortressAttachment || specialUpgradeNumber == 3 || ! allowedForSpecialUpgrade)){
				NGUITools.SetActive(Button_2_Cost_Background.gameObject , false);
				NGUITools.SetActive(Button_2_Cost_Label.gameObject ,false );
				NGUITools.SetActive(UpgradeArrowSpecial.gameObject , false);
			}else if(allowedForSpecialUpgrade && specialUpgradeNumber < 3){
				NGUITools.SetActive(Button_2_Cost_Background.gameObject , true);
				NGUITools.SetActive(Button_2_Cost_Label.gameObject , true);
				if(specialUpgradeNumber >=1 ){
					NGUITools.SetActive(UpgradeArrowSpecial.gameObject , true);
				}else {
					NGUITools.SetActive(UpgradeArrowSpecial.gameObject , false);
				}
				Button_2_Cost_Background.color = Color.black;
			}
		}else if(Btn_2_state == Button_2_State.Normal ){
			// A Normal state with specialUpgradeNumber above 3 leaves the button as it was.
			if(specialUpgradeNumber <=3){
				Button_2_Background.spriteName = BackGroundNormalSpriteName;
				Button_2_Forground.spriteName = Button_2_Forground_SpriteName;
				if(specialUpgradeNumber == 3) {
					NGUITools.SetActive(Button_2_Cost_Background.gameObject , false);
					NGUITools.SetActive(Button_2_Cost_Label.gameObject ,false );
					NGUITools.SetActive(UpgradeArrowSpecial.gameObject , false);
				}else {
					NGUITools.SetActive(Button_2_Cost_Background.gameObject , true);
					NGUITools.SetActive(Button_2_Cost_Label.gameObject , true);
					if(specialUpgradeNumber >=1 ){
						NGUITools.SetActive(UpgradeArrowSpecial.gameObject , true);
					}else {
						NGUITools.SetActive(UpgradeArrowSpecial.gameObject , false);
					}
					Button_2_Cost_Background.color = Color.red;
				}
				if(specialUpgradeNumber >=1 ){
					SetButton_5(true);
				}else {
					SetButton_5(false);
				}
			}
		}else if(Btn_2_state == Button_2_State.Selected){
			Button_2_Background.spriteName = BackGroundSelectedSpriteName;
			Button_2_Forground.spriteName = Button_2_Lock_Forground_SpriteName;
			NGUITools.SetActive(Button_2_Cost_Background.gameObject , true);
			NGUITools.SetActive(Button_2_Cost_Label.gameObject , true);
			if(specialUpgradeNumber >=1 ){
				NGUITools.SetActive(UpgradeArrowSpecial.gameObject , true);
			}else {
				NGUITools.SetActive(UpgradeArrowSpecial.gameObject , false);
			}
			Button_2_Cost_Background.color = Color.red;
			if(specialUpgradeNumber >=1 ){
				SetButton_5(true);
			}else {
				SetButton_5(false);
			}
		}
	}
	
	void SetButton_3 ()
	{
		if(Btn_3_state == Button_3_State.Disabled){
			Button_3_Background.spriteName = BackgroundDisabledSpriteName;
			Button_3_Forground.spriteName = Button_3_Lock_Forground_SpriteName;
			Button_3_Cost_Background.color = Color.black;
		}else if(Btn_3_state == Button_3_State.Normal ){
			Button_3_Background.spriteName = BackGroundNormalSpriteName;
			Button_3_Forground.spriteName = Button_3_Forground_SpriteName;
		}else if(Btn_3_state == Button_3_State.Selected){
			Button_3_Background.spriteName = BackGroundSelectedSpriteName;
			Button_3_Forground.spriteName = Button_3_Lock_Forground_SpriteName;
		}
	}
	
	/// <summary>
	/// Button 4 is only ever activated here, so once shown it stays visible until other code hides
	/// it.
	/// </summary>
	void SetButton_4 ()
	{
		Button_4_Background.gameObject.SetActive(true);
		Button_4_Forground.gameObject.SetActive(true);
		Button_4_Background.spriteName = BackGroundNormalSpriteName;
		Button_4_Forground.spriteName = FlagSpriteName;
	}
	
	void SetButton_5 (bool _state)
	{
		if(_state){
			Button_5_Background.gameObject.SetActive(true);
			Button_5_Forground.gameObject.SetActive(true);
			Button_5_Background.spriteName = BackGroundNormalSpriteName;
			Button_5_Forground.spriteName = FlagSpriteName;
		}else {
			Button_5_Background.gameObject.SetActive(false);
			Button_5_Forground.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// The first click on a Normal button selects it and previews the range through the
	/// current-area and intermediate demos; the second click on Selected upgrades. Normal with
	/// levelNumber 6 falls through to the last branch.
	/// </summary>
	protected override void Button_1_OnClcik(){
		if(Btn_1_state == Button_1_State.Selected){
			UpgradeTower();
		}else if(Btn_1_state == Button_1_State.Normal && levelNumber < 6){
			// Sound - Tower Upgrade Buttons
			AudioManager.current.AU_TowerHUDButtons();
			SetInitialButtonStates();
			MessageBoxHandler(1,0,0,true);
			Btn_1_state = Button_1_State.Selected;
			
			GameManager2D.current.DestroyAllDemos();
			GameManager2D.current.ShowCurrentAreaDemo(towerCategory, levelNumber, specialUpgradeNumber, worldPosition);
			GameManager2D.current.ShowIntermediateDemo(towerCategory, levelNumber, specialUpgradeNumber, worldPosition);
			SetButton_1();
		}else if(Btn_1_state == Button_1_State.Disabled || levelNumber == 6){
			if(levelNumber == 6){
				MessageBoxHandler(5,0,0,true);
			}else{
				MessageBoxHandler(4,0,0,true);
			}
		}
	}
	protected override void Button_2_OnClcik(){
		// Same two-click flow for the gunship, with no range preview. Messages 7 and 6 report the
		// maximum (3) and the locked case.
		if(Btn_2_state == Button_2_State.Selected){
			UpgradeSpecialTower();
		}else if(Btn_2_state == Button_2_State.Normal && specialUpgradeNumber < 3){
			// Sound - Tower Upgrade Buttons
			AudioManager.current.AU_TowerHUDButtons();
			SetInitialButtonStates();
			MessageBoxHandler(2,0,0,true);
			Btn_2_state = Button_2_State.Selected;
			
			GameManager2D.current.DestroyAllDemos();
			SetButton_2();
		}else if(Btn_2_state == Button_2_State.Disabled|| specialUpgradeNumber == 3){
			if(specialUpgradeNumber == 3){
				MessageBoxHandler(7,0,0,true);
			}else {
				MessageBoxHandler(6,0,0,true);
			}
		}
	}
	/// <summary>
	/// A Disabled sell button (CO_BATTLE) matches no branch and ignores the click.
	/// </summary>
	protected override void Button_3_OnClcik(){
		if(Btn_3_state == Button_3_State.Selected){
			GameManager2D.current.DestroyAllDemos();
			SellTheTower();
		}else if(Btn_3_state == Button_3_State.Normal){
			// Sound - Tower Upgrade Buttons
			AudioManager.current.AU_TowerHUDButtons();
			SetInitialButtonStates();
			MessageBoxHandler(3,0,0,true);
			Btn_3_state = Button_3_State.Selected;
			
			GameManager2D.current.DestroyAllDemos();
			SetButton_3();
		}
	}
	/// <summary>
	/// Both flag buttons pass currentTower to GameManager2D, lift the raycast restriction and close
	/// the panel. ClickOutSide also clears the demos.
	/// </summary>
	protected override void Button_4_OnClcik(){
		// Sound - Tower Flag Button
		AudioManager.current.AU_TowerHUDFlagButton();
		GameManager2D.current.FlagSwammer(currentTower, true);
		GameManager2D.current.DisableRaycastRestrictionsForTowerHUD();
		ClickOutSide();
	}
	protected override void Button_5_OnClcik(){
		// Sound - Tower Flag Button
		AudioManager.current.AU_TowerHUDFlagButton();
		GameManager2D.current.FlagShip(currentTower, true);
		GameManager2D.current.DisableRaycastRestrictionsForTowerHUD();
		ClickOutSide();
	}
	
	/// <summary>
	/// The current levelNumber and specialUpgradeNumber go to GameManager2D, and the panel closes
	/// at once, so the new state is shown only when it is opened again.
	/// </summary>
	protected override void UpgradeTower(){
		GameManager2D.current.UpgradingTower(worldPosition, towerCategory, levelNumber, specialUpgradeNumber, currentTower);
		GameManager2D.current.DisableRaycastRestrictionsForTowerHUD();
		ClickOutSide();
	}
	protected override void UpgradeSpecialTower(){
		GameManager2D.current.UpgradingSpecialTower(worldPosition, towerCategory, levelNumber, specialUpgradeNumber, currentTower);
		GameManager2D.current.DisableRaycastRestrictionsForTowerHUD();
		ClickOutSide();
	}
	
	/// <summary>
	/// The first parameter is a message code: 0 name only, 1 level upgrade with cost, 2 attachment
	/// with cost, 3 sell, 4 and 5 level LOCKED and FULL, 6 and 7 gunship LOCKED and FULL. Other
	/// codes change nothing. Descriptions are looked up with the levelNumber and
	/// specialUpgradeNumber fields.
	/// </summary>
	protected override void MessageBoxHandler (int _towerCategory,int _levelNumber, int _specialUpgradeNumber, bool _isActivate)
	{
		if(! _isActivate){
			NGUITools.SetActive(MessageCostLabelWithBackground, false);
			NGUITools.SetActive(MessageCostLabel.gameObject, false);
		}else {
			if(_towerCategory == 0 ){
				// This is called when building is just built. After building, instanrly uses can see what the tower it is.
				sellAmountDisplayingOnMessageBox = false;
				MessageInformation.text = "FLYING FORTRESS";
				NGUITools.SetActive(MessageCostLabelWithBackground, false);
				NGUITools.SetActive(MessageCostLabel.gameObject, false);
				MessageHeadding.text = "UPGRADE";
			}else if(_towerCategory == 1){
				sellAmountDisplayingOnMessageBox = false;
				MessageInformation.text = TowerDescriptions2D.FORTRESS[levelNumber];
				NGUITools.SetActive(MessageCostLabelWithBackground, true);
				NGUITools.SetActive(MessageCostLabel.gameObject, true);
				MessageCostLabel.text = Button_1_Cost.ToString("0");
				MessageHeadding.text = "UPGRADE";
			}else if(_towerCategory == 2){
				sellAmountDisplayingOnMessageBox = false;
				MessageInformation.text = TowerDescriptions2D.FORTRESS_SHIP[specialUpgradeNumber];
				NGUITools.SetActive(MessageCostLabelWithBackground, true);
				NGUITools.SetActive(MessageCostLabel.gameObject, true);
				MessageCostLabel.text = Button_2_Cost.ToString("0");
				MessageHeadding.text = "ATTACHMENT";
			}else if(_towerCategory == 3){
				// The price labels start hidden here. The flag makes UpdateAndShowSellingAmount
				// show them and refresh the live price on the next FixedUpdate. Every other code
				// clears the flag.
				sellAmountDisplayingOnMessageBox = true;
				MessageInformation.text = "FLYING FORTRESS";
				MessageHeadding.text = "SELL";
				NGUITools.SetActive(MessageCostLabelWithBackground, false);
				NGUITools.SetActive(MessageCostLabel.gameObject, false);
				MessageCostLabel.text = "" + SellingAmount();
			}else if(_towerCategory == 4){
				sellAmountDisplayingOnMessageBox = false;
				MessageInformation.text = "FLYING FORTRESS";
				NGUITools.SetActive(MessageCostLabelWithBackground, false);
				NGUITools.SetActive(MessageCostLabel.gameObject, false);
				MessageHeadding.text = "LOCKED";
			}else if(_towerCategory == 5){
				sellAmountDisplayingOnMessageBox = false;
				MessageInformation.text = "FLYING FORTRESS";
				NGUITools.SetActive(MessageCostLabelWithBackground, false);
				NGUITools.SetActive(MessageCostLabel.gameObject, false);
				MessageHeadding.text = "FULL";
			}else if(_towerCategory == 6){
				sellAmountDisplayingOnMessageBox = false;
				MessageInformation.text = "GUNSHIP FACILITY";
				NGUITools.SetActive(MessageCostLabelWithBackground, false);
				NGUITools.SetActive(MessageCostLabel.gameObject, false);
				MessageHeadding.text = "LOCKED";
			}else if(_towerCategory == 7){
				sellAmountDisplayingOnMessageBox = false;
				MessageInformation.text = "GUNSHIP FACILITY";
				NGUITools.SetActive(MessageCostLabelWithBackground, false);
				NGUITools.SetActive(MessageCostLabel.gameObject, false);
				MessageHeadding.text = "FULL";
			}
		}
	}
	
	protected override void SellTheTower ()
	{
		base.SellTheTower ();
		GameManager2D.current.DisableRaycastRestrictionsForTowerHUD();
	}
	
	protected override void HandleProgressBar ()
	{
		base.HandleProgressBar();
	}
	
	/// <summary>
	/// Only Disabled buttons are rechecked, so a button becomes Normal once coins suffice. A Normal
	/// or Selected button is not downgraded here if coins drop.
	/// </summary>
	protected override void HandleRealtimeUpdate ()
	{
		if(Btn_1_state == Button_1_State.Disabled){
			if(availableCoins < Button_1_Cost || ! GameManager2D.current.CommandCenterControlIsAvailable || ! allowedForUpgrade){
				Btn_1_state = Button_1_State.Disabled;		// Disabled button
			}else {
				Btn_1_state = Button_1_State.Normal;		// Normal state
			}
			SetButton_1();
		}
		
		// Without the attachment unlock, button 2 is not reconsidered at all.
		if(Btn_2_state == Button_2_State.Disabled && fortressAttachment){
			if(availableCoins < Button_2_Cost || ! GameManager2D.current.CommandCenterControlIsAvailable || ! allowedForSpecialUpgrade){
				Btn_2_state = Button_2_State.Disabled;		// Disabled button
			}else {
				Btn_2_state = Button_2_State.Normal;		// Normal state
			}
			SetButton_2();
		}
	}
	
	/// <summary>
	/// Refund = sum of paid level rows 0..levelNumber-1 plus gunship rows
	/// 6..5+specialUpgradeNumber, times 0.9, health ratio and the RIG factor. For example, level 2
	/// with gunship 1 and Fortress_Cost 0 reads indices 0, 11 and 66. Costs 100, 150 and 200 sum to
	/// 450, giving 405, and 324 at 0.8 health.
	/// </summary>
	protected override string SellingAmount ()
	{
		string _currentSellingAmount = string.Empty;
		
		int sellingAmount = 0;
		// currentTower must carry a Tower2DFixed component, or GetComponent returns null here.
		float tower_Health_Ratio = currentTower.GetComponent<Tower2DFixed>().GetCurrentHealthRatio();
		
		// At levelNumber 0 this loop adds nothing.
		for(int i = 0; i <= levelNumber-1; i++)
		{
			sellingAmount = sellingAmount + TowerData.cost_FORTRESS[(i * 11) + GameManager2D.current.Fortress_Cost];
		}
		
		if(specialUpgradeNumber >= 1){
			for( int j = 6; j <= 5 + specialUpgradeNumber; j++)
			{
				sellingAmount = sellingAmount + TowerData.cost_FORTRESS[(j * 11) + GameManager2D.current.Fortress_Cost];
			}
		}
		
		// The integer sum is converted to float before scaling, and the result is rounded to a
		// whole number for display.
		_currentSellingAmount = ((sellingAmount * 0.9f)*tower_Health_Ratio*costModificationFactorByRIG).ToString("0");
		return _currentSellingAmount;
	}
	
	protected override void UpdateAndShowSellingAmount ()
	{
		if(sellAmountDisplayingOnMessageBox){
			NGUITools.SetActive(MessageCostLabelWithBackground, true);
			NGUITools.SetActive(MessageCostLabel.gameObject, true);
			MessageCostLabel.text = "" + SellingAmount();
		}
		// The sell button label is rewritten on every call, even when CO_BATTLE has hidden it.
		Button_3_Cost_Label.text = SellingAmount();
	}
	
	protected override void SetAttachmentAvailability ()
	{
		// Slot 4 of the availability array unlocks the fortress attachment. The flag is only ever
		// set to true here, never cleared.
		if(GameManager2D.current.TowerAttachmentsAvailability[4]){
			fortressAttachment = true;
		}
	}
}
