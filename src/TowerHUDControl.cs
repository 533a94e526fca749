/*
 * Drives the pop-up HUD for the command-center tower: it works out upgrade costs from the tower's
 * three levels, shows four buttons, and handles clicks and the sell price. Flags set in
 * SetButtonNames choose which cost tables, sprites and message texts buttons 1 and 2 use.
 * UpgradeTowerLevels sets the HUD up in a fixed order: read the control-tower level, compute
 * costs, reset the message box, set button states from the coin count, then draw the progress
 * bars. Each button needs two clicks: the first selects it and shows a message, and the second,
 * while it is Selected, carries out the upgrade or sale. FixedUpdate refreshes the sell price on
 * every physics step.
 */
using UnityEngine;

/// <summary>
/// Class: TowerHUDControl
/// Description: Handles the specific HUD for the Control Tower or Command Center.
/// </summary>
public class TowerHUDControl : TowerHUDMain {

    //----------------------------
    // Custom Variables
    //----------------------------      
    protected bool isHEAL = false;
    /// <summary>
    /// Together with isHEAL, these flags are only ever set to true, in SetButtonNames, and never
    /// cleared. They select the cost tables in StartState and SellingAmount and the message codes
    /// in the click handlers.
    /// </summary>
    protected bool isTIMEGATE = false;
    protected bool isIMPACTDRIVE = false;

    //----------------------------
    // Custom Properties
    //----------------------------  
    public UISprite ProgressBar_ControlLevel;

    /// <summary>
    /// The upgrade arrow for button 2. Button 1 uses UpgradeArrowSpecial and button 4 uses
    /// UpgradeArrow.
    /// </summary>
    public UISprite UpgradeArrowThird;

    /// <summary>
    /// The command-center level, read from the tower's Tower2DFixed component in
    /// UpgradeTowerLevels. Level 3 is treated as maximum, so button 4 then hides its cost and opens
    /// no upgrade.
    /// </summary>
    protected int controlTowerUpgradeNumber;

    // ABILITY TOWER PROGRESSION SPRITES
	protected string Button_4_Forground_SpriteName = "BTN_CommandCenter_L1";
	/// <summary>
	/// These defaults match the heal-plus-time-gate pairing, so they stay in place when
	/// SetButtonNames finds no matching pair of abilities.
	/// </summary>
	protected string Button_1_Forground_SpriteName_TimeGate = "BTN_Heal";
	protected string Button_2_Forground_SpriteName = "BTN_CommandCenter_L2_Freeze";
	protected string Button_3_Forground_SpriteName = "BTN_Sell";
	
	/// <summary>
	/// The locked foreground sprites are shown both when a button is Disabled and when it is
	/// Selected.
	/// </summary>
	protected string Button_4_Lock_Forground_SpriteName = "BTN_CommandCenter_L1_Locked";
	protected string Button_1_Lock_Forground_SpriteName_TimeGate = "BTN_Heal_locked";
	protected string Button_2_Lock_Forground_SpriteName = "BTN_CommandCenter_L2_Freeze_Locked";
	protected string Button_3_Lock_Forground_SpriteName = "BTN_Sell_Locked";
    //----------------------------
    // Custom Methods
    //---------------------------- 
    protected override void SetButtonNames()
    {
        // The three flags are only raised, never lowered, so a flag set on an earlier call stays
        // true.
        if (GameManager2D.current.Control_HEALING_available == true)
            isHEAL = true;
        if (GameManager2D.current.Control_TIMEGATE_available == true)
            isTIMEGATE = true;
        if (GameManager2D.current.Control_IMPACTDRIVE_available == true)
            isIMPACTDRIVE = true;

        // The branches are tested in order and the first match wins. With all three abilities
        // available, the heal-plus-time-gate pair is used. With fewer than two available, the
        // sprite names stay as they are.
        if (isHEAL == true && isTIMEGATE == true)
        {
            Button_1_Forground_SpriteName_TimeGate = "BTN_Heal";
            Button_2_Forground_SpriteName = "BTN_CommandCenter_L2_Freeze";

            Button_1_Lock_Forground_SpriteName_TimeGate = "BTN_Heal_locked";
            Button_2_Lock_Forground_SpriteName = "BTN_CommandCenter_L2_Freeze_Locked";
        }
        else if (isHEAL == true && isIMPACTDRIVE == true)
        {
            Button_1_Forground_SpriteName_TimeGate = "BTN_Heal";
            Button_2_Forground_SpriteName = "BTN_CommandCenter_L2_NitrusHail";

            Button_1_Lock_Forground_SpriteName_TimeGate = "BTN_Heal_locked";
            Button_2_Lock_Forground_SpriteName = "BTN_CommandCenter_L2_NitrusHail_Locked";
        }
        else if (isTIMEGATE == true && isIMPACTDRIVE == true)
        {
            // When heal is not available, button 1 shows the freeze sprite and button 2 shows the
            // impact-drive (NitrusHail) sprite.
            Button_1_Forground_SpriteName_TimeGate = "BTN_CommandCenter_L2_Freeze";
            Button_2_Forground_SpriteName = "BTN_CommandCenter_L2_NitrusHail";

            Button_1_Lock_Forground_SpriteName_TimeGate = "BTN_CommandCenter_L2_Freeze_Locked";
            Button_2_Lock_Forground_SpriteName = "BTN_CommandCenter_L2_NitrusHail_Locked";
        }
    }

    /// <summary>
    /// Works out the cost of the next step for buttons 1, 2 and 4, then replays the HUD's scale
    /// tween. It must run before SetInitialButtonStates, which compares availableCoins against
    /// these costs.
    /// </summary>
    protected void StartState()
    {

        // At level 3 the cost label is hidden and Button_1_Cost is not recomputed, so it keeps its
        // previous value.
        if (levelNumber == 3)       // MAX LEVEL
        {
            NGUITools.SetActive(Button_1_Cost_Label.gameObject, false);
        }
        else
        {            
            NGUITools.SetActive(Button_1_Cost_Label.gameObject, true);
            if (isHEAL == true)
            {
                // Each cost table holds 11 entries per level, so the index is (level - 1) * 11
                // plus Control_Cost. For example, level 2 with Control_Cost 4 reads entry 15. The
                // result is scaled by costModificationFactorByRIG.
                Button_1_Cost = TowerData.cost_CONTROL_HEALING[((levelNumber - 1) * 11) + GameManager2D.current.Control_Cost] * costModificationFactorByRIG;
            }
            else
            {
                Button_1_Cost = TowerData.cost_CONTROL_TIMEGATE[((levelNumber - 1) * 11) + GameManager2D.current.Control_Cost] * costModificationFactorByRIG;
            }
            // The "0" format rounds the cost to a whole number for display. The cost field itself
            // keeps its float value.
            Button_1_Cost_Label.text = Button_1_Cost.ToString("0");
        }
        if (specialUpgradeNumber == 3)  // MAX LEVEL
        {
            NGUITools.SetActive(Button_2_Cost_Label.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(Button_2_Cost_Label.gameObject, true);
            // Button 2 reads the impact-drive table when that ability is available and the
            // time-gate table otherwise, using the same 11-per-level indexing with
            // specialUpgradeNumber.
            if (isIMPACTDRIVE == true)
            {
                Button_2_Cost = TowerData.cost_CONTROL_IMPACTDRIVE[((specialUpgradeNumber - 1) * 11) + GameManager2D.current.Control_Cost] * costModificationFactorByRIG;
            }
            else
            {
                Button_2_Cost = TowerData.cost_CONTROL_TIMEGATE[((specialUpgradeNumber - 1) * 11) + GameManager2D.current.Control_Cost] * costModificationFactorByRIG;
            }
            Button_2_Cost_Label.text = Button_2_Cost.ToString("0");
        }
        if (controlTowerUpgradeNumber == 3)     // MAX LEVEL
        {
            NGUITools.SetActive(Button_4_Cost_Label.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(Button_4_Cost_Label.gameObject, true);          
            // For example, controlTowerUpgradeNumber 2 with Control_Cost 3 reads
            // cost_CONTROL_TOWER[14].
            Button_4_Cost = TowerData.cost_CONTROL_TOWER[((controlTowerUpgradeNumber - 1) * 11) + GameManager2D.current.Control_Cost] * costModificationFactorByRIG;
            Button_4_Cost_Label.text = Button_4_Cost.ToString("0");
        }

        // The tween restarts only if a TweenScale component exists on this object. Without one,
        // the step is skipped.
        TweenScale tween = gameObject.GetComponent<TweenScale>();
        if (tween)
        {
            tween.Reset();
            tween.Play(true);
        }
	}

    /// <summary>
    /// Recomputes the sell price on every physics step, because it depends on the tower's current
    /// health.
    /// </summary>
    protected void FixedUpdate()
    {
        // CALCULATE SELL AMOUNT

		UpdateAndShowSellingAmount();
    }

    /// <summary>
    /// Entry point for opening the HUD on a tower. The base call runs first, then the control level
    /// is read from the tower, because StartState, the button setup and HandleProgressBar all
    /// depend on it.
    /// </summary>
    public override void UpgradeTowerLevels(Vector3 worldPosition, Vector3 offsetPosition, int towerCategory, int levelNumber, int specialUpgradeNumber, Tower2D currentTower)
    {
        base.UpgradeTowerLevels(worldPosition, offsetPosition, towerCategory, levelNumber, specialUpgradeNumber, currentTower);

        controlTowerUpgradeNumber = currentTower.gameObject.GetComponent<Tower2DFixed>().controlTowerLevel;

        // Costs must be ready before SetInitialButtonStates compares them with availableCoins.
        StartState();
        // Code 0 shows the "COMMAND CENTER" / "UPGRADE" heading with no cost and stops the sell
        // amount from refreshing the message box.
        MessageBoxHandler(0, 0, 0, true);
        SetInitialButtonStates();
        HandleProgressBar();
        // The 4 is passed through to the raycast restriction together with the HUD offset. The
        // upgrade and sell paths lift the restriction through GameManager2D.
        _TowerHUD2D.EnableRaycastRestriction(offsetPosition, 4);
    }

    /// <summary>
    /// Resets every button to Normal or Disabled and redraws all four, which clears any Selected
    /// state. The click handlers call this before selecting one button, so only one button is
    /// Selected at a time.
    /// </summary>
    protected override void SetInitialButtonStates()
    {
        // A button is Disabled only when coins are strictly below its cost. With coins equal to
        // the cost, it is Normal.
        if (availableCoins < Button_1_Cost)
            Btn_1_state = Button_1_State.Disabled;
        else
            Btn_1_state = Button_1_State.Normal;

        if (availableCoins < Button_2_Cost)
            Btn_2_state = Button_2_State.Disabled;
        else
            Btn_2_state = Button_2_State.Normal;

        // TOWER SELLING OPTION IS NOT AVAILABLE IN CO-OP MODE
        if (GameManager2D.current.Game_Mode == GameManager2D.GameMode.CO_BATTLE)
        {
            // In CO_BATTLE mode the sell button is locked and its cost box is hidden. Its click
            // handler then does nothing.
            Btn_3_state = Button_3_State.Disabled;
            NGUITools.SetActive(Button_3_Cost_Background.gameObject, false);
            NGUITools.SetActive(Button_3_Cost_Label.gameObject, false);
        }
        else
        {
            Btn_3_state = Button_3_State.Normal;
            NGUITools.SetActive(Button_3_Cost_Background.gameObject, true);
            NGUITools.SetActive(Button_3_Cost_Label.gameObject, true);        
            // Outside CO_BATTLE the sell label is filled straight away, without waiting for the
            // next FixedUpdate.
            Button_3_Cost_Label.text = SellingAmount();
        }

        if (availableCoins < Button_4_Cost)
            Btn_4_state = Button_4_State.Disabled;
        else
            Btn_4_state = Button_4_State.Normal;
		// The buttons are redrawn only after all four states have been set.
		SetButton_1();
		SetButton_2();
		SetButton_3();
		SetButton_4();
    }

    /// <summary>
    /// Only forwards to the base class. The three upgrade methods call it after their action to
    /// close the HUD.
    /// </summary>
    public override void ClickOutSide()
    {
        base.ClickOutSide();        
    }

    /// <summary>
    /// Draws button 1 from Btn_1_state and levelNumber. The cost box is black when Disabled and red
    /// when Normal or Selected. At level 3, the cost box, label and UpgradeArrowSpecial are hidden
    /// in every state.
    /// </summary>
    protected virtual void SetButton_1()
    {
        if (Btn_1_state == Button_1_State.Disabled)  	// NOT AVAILABLE
        {
			Button_1_Background.spriteName = BackgroundDisabledSpriteName;
			Button_1_Forground.spriteName = Button_1_Lock_Forground_SpriteName_TimeGate;
            if (levelNumber == 3)
            {
                NGUITools.SetActive (Button_1_Cost_Background.gameObject, false);
				NGUITools.SetActive(Button_1_Cost_Label.gameObject, false);
				NGUITools.SetActive(UpgradeArrowSpecial.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(Button_1_Cost_Background.gameObject, true);
				NGUITools.SetActive(Button_1_Cost_Label.gameObject, true);
				NGUITools.SetActive(UpgradeArrowSpecial.gameObject, true);
				Button_1_Cost_Background.color = Color.black;
			}
        }
        else if (Btn_1_state == Button_1_State.Normal && levelNumber <= 3)    // AVAILABLE
        {
			Button_1_Background.spriteName = BackGroundNormalSpriteName;
			Button_1_Forground.spriteName = Button_1_Forground_SpriteName_TimeGate;
            if (levelNumber == 3)
            {
                NGUITools.SetActive(Button_1_Cost_Background.gameObject, false);
				NGUITools.SetActive(Button_1_Cost_Label.gameObject, false);
				NGUITools.SetActive(UpgradeArrowSpecial.gameObject, false);
            }
            else
            {               
				NGUITools.SetActive(Button_1_Cost_Background.gameObject, true);
				NGUITools.SetActive(Button_1_Cost_Label.gameObject, true);
				NGUITools.SetActive(UpgradeArrowSpecial.gameObject, true);
            	Button_1_Cost_Background.color = Color.red;
			}
        }		
        else if (Btn_1_state == Button_1_State.Selected)      // SELECTED
        {
			Button_1_Background.spriteName = BackGroundSelectedSpriteName;
			Button_1_Forground.spriteName = Button_1_Lock_Forground_SpriteName_TimeGate;
            if (levelNumber == 3)
            {
                NGUITools.SetActive(Button_1_Cost_Background.gameObject, false);
				NGUITools.SetActive(Button_1_Cost_Label.gameObject, false);
				NGUITools.SetActive(UpgradeArrowSpecial.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(Button_1_Cost_Background.gameObject, true);
				NGUITools.SetActive(Button_1_Cost_Label.gameObject, true);
				NGUITools.SetActive(UpgradeArrowSpecial.gameObject, true);            	
				Button_1_Cost_Background.color = Color.red;
			}
        }
    }

    /// <summary>
    /// Mirrors SetButton_1 for button 2, keyed on specialUpgradeNumber. It shows or hides
    /// UpgradeArrowThird together with the cost box.
    /// </summary>
    protected virtual void SetButton_2()
    {
        if (Btn_2_state == Button_2_State.Disabled)  	// NOT AVAILABLE
        {
			Button_2_Background.spriteName = BackgroundDisabledSpriteName;			
			Button_2_Forground.spriteName = Button_2_Lock_Forground_SpriteName;
            if (specialUpgradeNumber == 3)
            {
                NGUITools.SetActive(Button_2_Cost_Background.gameObject, false);
				NGUITools.SetActive(Button_2_Cost_Label.gameObject, false);
				NGUITools.SetActive(UpgradeArrowThird.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(Button_2_Cost_Background.gameObject, true);
				NGUITools.SetActive(Button_2_Cost_Label.gameObject, true);
				NGUITools.SetActive(UpgradeArrowThird.gameObject, true);
				Button_2_Cost_Background.color = Color.black;
			}
        }
        else if (Btn_2_state == Button_2_State.Normal && specialUpgradeNumber <= 3)    // AVAILABLE
        {
			Button_2_Background.spriteName = BackGroundNormalSpriteName;			
			Button_2_Forground.spriteName = Button_2_Forground_SpriteName;
            if (specialUpgradeNumber == 3)
            {
                NGUITools.SetActive(Button_2_Cost_Background.gameObject, false);
				NGUITools.SetActive(Button_2_Cost_Label.gameObject, false);
				NGUITools.SetActive(UpgradeArrowThird.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(Button_2_Cost_Background.gameObject, true);
				NGUITools.SetActive(Button_2_Cost_Label.gameObject, true);
				NGUITools.SetActive(UpgradeArrowThird.gameObject, true);
				Button_2_Cost_Background.color = Color.red;
			}
        }
        else if (Btn_2_state == Button_2_State.Selected)     // SELECTED
        {
			Button_2_Background.spriteName = BackGroundSelectedSpriteName;
			Button_2_Forground.spriteName = Button_2_Lock_Forground_SpriteName;
            if (specialUpgradeNumber == 3)
            {
                NGUITools.SetActive(Button_2_Cost_Background.gameObject, false);
				NGUITools.SetActive(Button_2_Cost_Label.gameObject, false);
				NGUITools.SetActive(UpgradeArrowThird.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(Button_2_Cost_Background.gameObject, true);
				NGUITools.SetActive(Button_2_Cost_Label.gameObject, true);
				NGUITools.SetActive(UpgradeArrowThird.gameObject, true);
				Button_2_Cost_Background.color = Color.red;
			}
        }                 
    }

    /// <summary>
    /// The sell button has no level limit and no arrow. Its cost box visibility is set in
    /// SetInitialButtonStates, and only the Disabled branch recolors the box.
    /// </summary>
    protected void SetButton_3()
    {
        if (Btn_3_state == Button_3_State.Disabled)  	// NOT AVAILABLE
        {
 			Button_3_Background.spriteName = BackgroundDisabledSpriteName;
			Button_3_Forground.spriteName = Button_3_Lock_Forground_SpriteName;
			Button_3_Cost_Background.color = Color.black;        	
        }
        else if (Btn_3_state == Button_3_State.Normal)    // AVAILABLE
        {
			Button_3_Background.spriteName = BackGroundNormalSpriteName;
			Button_3_Forground.spriteName = Button_3_Forground_SpriteName;
        }
        else if (Btn_3_state == Button_3_State.Selected)      // SELECTED
        {
			Button_3_Background.spriteName = BackGroundSelectedSpriteName;
			Button_3_Forground.spriteName = Button_3_Lock_Forground_SpriteName;
        }
    }

    /// <summary>
    /// Draws button 4 from Btn_4_state and controlTowerUpgradeNumber. Disabled always hides
    /// UpgradeArrow. Normal shows it only below level 3. Selected leaves the arrow as it was.
    /// </summary>
    protected virtual void SetButton_4()
    {
        if (Btn_4_state == Button_4_State.Disabled)  	// NOT AVAILABLE
        {
            Button_4_Background.spriteName = BackgroundDisabledSpriteName;
			Button_4_Forground.spriteName = Button_4_Lock_Forground_SpriteName;
			if (controlTowerUpgradeNumber == 3)
            {
				NGUITools.SetActive(Button_4_Cost_Background.gameObject, false);
				NGUITools.SetActive(Button_4_Cost_Label.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(Button_4_Cost_Background.gameObject, true);
                NGUITools.SetActive(Button_4_Cost_Label.gameObject, true);                
				Button_4_Cost_Background.color = Color.black;
			}
			NGUITools.SetActive(UpgradeArrow.gameObject, false);
        }
        else if (Btn_4_state == Button_4_State.Normal    && controlTowerUpgradeNumber <= 3)   // AVAILABLE
        {
            Button_4_Background.spriteName = BackGroundNormalSpriteName;
			Button_4_Forground.spriteName = Button_4_Forground_SpriteName;
            if (controlTowerUpgradeNumber == 3)
            {
				NGUITools.SetActive(Button_4_Cost_Background.gameObject, false);
				NGUITools.SetActive(Button_4_Cost_Label.gameObject, false);
                NGUITools.SetActive(UpgradeArrow.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(UpgradeArrow.gameObject, true);
                NGUITools.SetActive(Button_4_Cost_Background.gameObject, true);
                NGUITools.SetActive(Button_4_Cost_Label.gameObject, true);
				Button_4_Cost_Background.color = Color.red;
            }                     
        }
        else if (Btn_4_state == Button_4_State.Selected)      // SELECTED
        {
            Button_4_Background.spriteName = BackGroundSelectedSpriteName;
			Button_4_Forground.spriteName = Button_4_Lock_Forground_SpriteName;
            if (controlTowerUpgradeNumber == 3)
            {
                NGUITools.SetActive(Button_4_Cost_Background.gameObject, false);
                NGUITools.SetActive(Button_4_Cost_Label.gameObject, false);
            }
            else
            {
				NGUITools.SetActive(Button_4_Cost_Background.gameObject, true);
				NGUITools.SetActive(Button_4_Cost_Label.gameObject, true);
				Button_4_Cost_Background.color = Color.red;
			}
        }
    }

    

    /// <summary>
    /// First click on a Normal button selects it. A click while Selected performs the upgrade.
    /// Clicks on a Disabled button do nothing. At level 3 a click shows only the "FULL" message and
    /// does not select.
    /// </summary>
    protected override void Button_1_OnClcik()
    {
        if (Btn_1_state == Button_1_State.Selected)
        {
            UpgradeTower();
        }
        else if (Btn_1_state == Button_1_State.Normal && levelNumber <= 3)
        {        		
			if (levelNumber == 3)
			{
                    // TOP MESSAGE BOX IS DISPLAYING NEXT UPGRADE
                if (isHEAL == true)
                {
                    // Code 9 shows "REPAIR FACILITY" / "FULL" and code 5 shows "TIME GATE" /
                    // "FULL", matching the ability that button 1 upgrades.
                    MessageBoxHandler(9, 0, 0, true);
                }
                else
                    MessageBoxHandler(5, 0, 0, true);
			}
			else
			{
                AudioManager.current.AU_TowerHUDButtons();
				// Resetting all buttons first clears the selection from any other button before
				// this one is marked Selected.
				SetInitialButtonStates();
                
                // TOP MESSAGE BOX IS DISPLAYING AVAILABLE NEXT UPGRADE
                if (isHEAL == true)
                {
                    // Code 8 shows "REPAIR FACILITY" with Button_1_Cost. Code 1 shows "TIME GATE"
                    // with the same cost.
                    MessageBoxHandler(8, 0, 0, true);
                }
                else
                    MessageBoxHandler(1, 0, 0, true);

				Btn_1_state = Button_1_State.Selected;
				SetButton_1();
			}
        }      
    }

    /// <summary>
    /// Same two-click flow as button 1, but for the special upgrade, keyed on specialUpgradeNumber
    /// and the impact-drive flag.
    /// </summary>
    protected override void Button_2_OnClcik()
    {
        if (Btn_2_state == Button_2_State.Selected)
        {
            UpgradeSpecialTower();
        }
        else if (Btn_2_state == Button_2_State.Normal &&  specialUpgradeNumber <=3)
        {           
			if (specialUpgradeNumber == 3)
			{
                // TOP MESSAGE BOX IS DISPLAYING NEXT UPGRADE
                if (isIMPACTDRIVE == true)
                {
                    // Code 6 shows "IMPACT DRIVE" / "FULL". Without impact drive, code 5 shows
                    // "TIME GATE" / "FULL".
                    MessageBoxHandler(6, 0, 0, true);
                }
                else
                    MessageBoxHandler(5, 0, 0, true);
			}
			else
			{
                AudioManager.current.AU_TowerHUDButtons();
				SetInitialButtonStates();
                // TOP MESSAGE BOX IS DISPLAYING AVAILABLE NEXT UPGRADE
                if (isIMPACTDRIVE == true)
                {
                    MessageBoxHandler(2, 0, 0, true);
                }
                else
                {
                    // Code 10 shows "TIME GATE" with Button_2_Cost. This differs from code 1,
                    // which shows Button_1_Cost.
                    MessageBoxHandler(10, 0, 0, true);
                }
				
				Btn_2_state = Button_2_State.Selected;
				SetButton_2();
			}
        }     
    }

    /// <summary>
    /// The second click sells. The first click selects the button and switches the message box to
    /// sell mode (code 3), so FixedUpdate keeps the shown price up to date.
    /// </summary>
    protected override void Button_3_OnClcik()
    {
        if (Btn_3_state == Button_3_State.Selected)
        {
            SellTheTower();
        }
        else if (Btn_3_state == Button_3_State.Normal)
        {
            AudioManager.current.AU_TowerHUDButtons();
            SetInitialButtonStates();
            MessageBoxHandler(3, 0, 0, true);
            Btn_3_state = Button_3_State.Selected;
            SetButton_3();
        }     
    }

    /// <summary>
    /// Same two-click flow for the command-center upgrade. At level 3, code 7 shows "COMMAND
    /// CENTER" / "FULL".
    /// </summary>
    protected override void Button_4_OnClcik()
    {
        if (Btn_4_state == Button_4_State.Selected)
        {
            UpgradeCommandCenterControl();
        }
        else if (Btn_4_state == Button_4_State.Normal && controlTowerUpgradeNumber <= 3)
        {          
			if (controlTowerUpgradeNumber == 3)
			{
                MessageBoxHandler(7, 0, 0, true);
			}
			else
			{
                AudioManager.current.AU_TowerHUDButtons();
				SetInitialButtonStates();
                MessageBoxHandler(4, 0, 0, true);
				Btn_4_state = Button_4_State.Selected;
				SetButton_4();
			}
        }
    }

    /// <summary>
    /// Hands the main upgrade to GameManager2D with the tower's current values, lifts the HUD
    /// raycast restriction, and closes the HUD. UpgradeSpecialTower and UpgradeCommandCenterControl
    /// follow the same three steps.
    /// </summary>
    protected override void UpgradeTower()
	{
        GameManager2D.current.UpgradingTower(worldPosition, towerCategory, levelNumber, specialUpgradeNumber, currentTower);
        GameManager2D.current.DisableRaycastRestrictionsForTowerHUD();
        ClickOutSide();
    }

    protected override void UpgradeSpecialTower()
    {
        GameManager2D.current.UpgradingSpecialTower(worldPosition, towerCategory, levelNumber, specialUpgradeNumber, currentTower);
        GameManager2D.current.DisableRaycastRestrictionsForTowerHUD();
        ClickOutSide();
    }

    protected override void UpgradeCommandCenterControl()
    {
        // Only the current control level and the tower are passed here, not the position or the
        // other levels.
        GameManager2D.current.UpgradingCommandCenterControl(controlTowerUpgradeNumber, currentTower);
        GameManager2D.current.DisableRaycastRestrictionsForTowerHUD();
        ClickOutSide();
    }

    /// <summary>
    /// The first argument picks a message layout from 0 to 10. Any other value changes nothing. The
    /// level arguments are not read. With _isActivate false, only the cost labels are hidden and
    /// the texts stay as they were.
    /// </summary>
    protected override void MessageBoxHandler(int _towerCategory, int _levelNumber, int _specialUpgradeNumber, bool _isActivate)
    {
        if (_isActivate == false)
        {
            NGUITools.SetActive(MessageCostLabelWithBackground, false);
            NGUITools.SetActive(MessageCostLabel.gameObject, false);            
        }
        else
        {
            switch (_towerCategory)
            {
                case 0:          
					// Every case sets sellAmountDisplayingOnMessageBox. Only case 3 sets it to
					// true, and that flag is what lets UpdateAndShowSellingAmount keep writing
					// into the message box.
					sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "COMMAND CENTER";
                    NGUITools.SetActive(MessageCostLabelWithBackground, false);
                    NGUITools.SetActive(MessageCostLabel.gameObject, false);				
                    MessageHeadding.text = "UPGRADE";                    
                break;
                case 1:
					sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "TIME GATE";                
                    NGUITools.SetActive(MessageCostLabelWithBackground, true);
                    NGUITools.SetActive(MessageCostLabel.gameObject, true);
                    MessageCostLabel.text = Button_1_Cost.ToString("0");
                    MessageHeadding.text = "UPGRADE";
                break;
                case 2:
					sellAmountDisplayingOnMessageBox = false;
					MessageInformation.text = "IMPACT DRIVE";
                    NGUITools.SetActive(MessageCostLabelWithBackground, true);
                    NGUITools.SetActive(MessageCostLabel.gameObject, true);
                    MessageCostLabel.text = Button_2_Cost.ToString("0");
                    MessageHeadding.text = "UPGRADE";
                break;
                case 3:
                    // The cost label is hidden here, but on the next FixedUpdate
                    // UpdateAndShowSellingAmount turns it back on and refreshes it, because the
                    // flag is now true.
                    sellAmountDisplayingOnMessageBox = true;
                    MessageInformation.text = "COMMAND CENTER";
                    NGUITools.SetActive(MessageCostLabelWithBackground, false);
                    NGUITools.SetActive(MessageCostLabel.gameObject, false);
                    // Formatting is done inside SellingAmount, so its string is used as returned.
                    MessageCostLabel.text = string.Empty + SellingAmount();
                    MessageHeadding.text = "SELL";
                break;
                case 4:
					sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "COMMAND CENTER";
                    NGUITools.SetActive(MessageCostLabelWithBackground, true);
                    NGUITools.SetActive(MessageCostLabel.gameObject, true);
                    MessageCostLabel.text = Button_4_Cost.ToString("0");
                    MessageHeadding.text = "UPGRADE";
                break;
                case 5:
					sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "TIME GATE";
                    NGUITools.SetActive(MessageCostLabelWithBackground, false);
                    NGUITools.SetActive(MessageCostLabel.gameObject, false);
                    MessageHeadding.text = "FULL";
                break;
                case 6:
					sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "IMPACT DRIVE";
                    NGUITools.SetActive(MessageCostLabelWithBackground, false);
                    NGUITools.SetActive(MessageCostLabel.gameObject, false);
                    MessageHeadding.text = "FULL";
                break;
                case 7:
					sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "COMMAND CENTER";
                    NGUITools.SetActive(MessageCostLabelWithBackground, false);
                    NGUITools.SetActive(MessageCostLabel.gameObject, false);
                    MessageHeadding.text = "FULL";
                break;
                case 8:
					sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "REPAIR FACILITY";
                    NGUITools.SetActive(MessageCostLabelWithBackground, true);
                    NGUITools.SetActive(MessageCostLabel.gameObject, true);
                    MessageCostLabel.text = Button_1_Cost.ToString("0");
                    MessageHeadding.text = "UPGRADE";
                break;
                case 9:
					sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "REPAIR FACILITY";
                    NGUITools.SetActive(MessageCostLabelWithBackground, false);
                    NGUITools.SetActive(MessageCostLabel.gameObject, false);
                    MessageHeadding.text = "FULL";
                break;
                case 10:
					sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "TIME GATE";
                    NGUITools.SetActive(MessageCostLabelWithBackground, true);
                    NGUITools.SetActive(MessageCostLabel.gameObject, true);
                    MessageCostLabel.text = Button_2_Cost.ToString("0");
                    MessageHeadding.text = "UPGRADE";
                break;
            }
            
        }
    }

    /// <summary>
    /// After the base sale, this lifts the HUD raycast restriction. Unlike the upgrade paths, it
    /// does not call ClickOutSide here.
    /// </summary>
    protected override void SellTheTower()
    {       
        base.SellTheTower();
        GameManager2D.current.DisableRaycastRestrictionsForTowerHUD();
    }
    
    /// <summary>
    /// Sets each of the three progress bars from its level, 1 to 3. A level outside that range
    /// leaves that bar's sprite unchanged. All three bars use the ProgressBarSpecialUpgrade sprite
    /// names.
    /// </summary>
    protected override void HandleProgressBar()
    {
        if (levelNumber == 1)
        {
            ProgressBar_MainUpgrade.spriteName = ProgressBarSpecialUpgrade_Level_1;
        }
        if (levelNumber == 2)
        {
            ProgressBar_MainUpgrade.spriteName = ProgressBarSpecialUpgrade_Level_2;
        }
        if (levelNumber == 3)
        {
            ProgressBar_MainUpgrade.spriteName = ProgressBarSpecialUpgrade_Level_3;
        }
        if (specialUpgradeNumber == 1)
        {
            ProgressBar_SpecialUpgrade.spriteName = ProgressBarSpecialUpgrade_Level_1;
        }
        if (specialUpgradeNumber == 2)
        {
            ProgressBar_SpecialUpgrade.spriteName = ProgressBarSpecialUpgrade_Level_2;
        }
        if (specialUpgradeNumber == 3)
        {
            ProgressBar_SpecialUpgrade.spriteName = ProgressBarSpecialUpgrade_Level_3;
        }
        if (controlTowerUpgradeNumber == 1)
        {
            ProgressBar_ControlLevel.spriteName = ProgressBarSpecialUpgrade_Level_1;
        }
        if (controlTowerUpgradeNumber == 2)
        {
            ProgressBar_ControlLevel.spriteName = ProgressBarSpecialUpgrade_Level_2;
        }
        if (controlTowerUpgradeNumber == 3)
        {
            ProgressBar_ControlLevel.spriteName = ProgressBarSpecialUpgrade_Level_3;
        }
    }
    
    /// <summary>
    /// Only re-checks buttons that are Disabled, so they unlock once coins reach the cost. Buttons
    /// that are already Normal or Selected are not locked again if coins drop. The sell button is
    /// not checked.
    /// </summary>
    protected override void HandleRealtimeUpdate()       
    {
        if (Btn_1_state == Button_1_State.Disabled)
        {
            if (availableCoins < Button_1_Cost)
                Btn_1_state = Button_1_State.Disabled;
            else
                Btn_1_state = Button_1_State.Normal;
			SetButton_1();
        }
        if (Btn_2_state == Button_2_State.Disabled)
        {
            if (availableCoins < Button_2_Cost)
                Btn_2_state = Button_2_State.Disabled;
            else
                Btn_2_state = Button_2_State.Normal;
			SetButton_2();
        }
        if (Btn_4_state == Button_4_State.Disabled)
        {
            if (availableCoins < Button_4_Cost)
                Btn_4_state = Button_4_State.Disabled;
            else
                Btn_4_state = Button_4_State.Normal;
			SetButton_4();
        }
    }	

	/// <summary>
	/// Empty override, so a call on this HUD does nothing.
	/// </summary>
	public override void NitrusCounting(){
		
	}
	
    /// <summary>
    /// Adds up what has been spent on the tower, then takes 90%, scales it by the current health
    /// ratio and the RIG factor, and rounds it to a whole number. Every table entry is read at the
    /// Control_Cost column.
    /// </summary>
    protected override string SellingAmount()
    {
        string sellAmountText = string.Empty;
        int _towerTotalCost = 0;
        float _ratio = currentTower.GetComponent<Tower2DFixed>().GetCurrentHealthRatio();  // SELL PRICE SCALES WITH THE TOWER'S CURRENT HEALTH

        // The base build cost is always included, whatever the levels.
        _towerTotalCost += TowerData.cost_CONTROL[GameManager2D.current.Control_Cost];
        // Upgrades already bought are levels 1 to levelNumber - 1. For example, levelNumber 3 with
        // Control_Cost 2 and heal available adds HEALING[2] + HEALING[13].
        for (int i = 0; i < levelNumber-1; i++)
        {
            if (isHEAL == true)
            {
                _towerTotalCost += TowerData.cost_CONTROL_HEALING[(i * 11) + GameManager2D.current.Control_Cost];
            }
            else
            {
                _towerTotalCost += TowerData.cost_CONTROL_TIMEGATE[(i * 11) + GameManager2D.current.Control_Cost];
            }
        }
        if (specialUpgradeNumber >= 1)
        {
            // Adds the special upgrades already bought, with the same indexing. A
            // specialUpgradeNumber of 1 or less adds nothing.
            for (int i = 0; i < specialUpgradeNumber - 1; i++)
            {
                if (isIMPACTDRIVE == true)
                {
                    _towerTotalCost += TowerData.cost_CONTROL_IMPACTDRIVE[(i * 11) + GameManager2D.current.Control_Cost];
                }
                else
                {
                    _towerTotalCost += TowerData.cost_CONTROL_TIMEGATE[(i * 11) + GameManager2D.current.Control_Cost];
                }
            }
        }

        // Level 2 adds the first command-center step, and level 3 adds the first and second steps
        // (entry 11 + Control_Cost), the same as the loops above.
        if (controlTowerUpgradeNumber > 1)
        {
            if (controlTowerUpgradeNumber == 2)
            {
                _towerTotalCost += TowerData.cost_CONTROL_TOWER[GameManager2D.current.Control_Cost];
            }
            if (controlTowerUpgradeNumber == 3)
            {
                _towerTotalCost += TowerData.cost_CONTROL_TOWER[GameManager2D.current.Control_Cost];
                _towerTotalCost += TowerData.cost_CONTROL_TOWER[11 + GameManager2D.current.Control_Cost];
            }
        }

        // 90% OF THE TOTAL COST, SCALED BY HEALTH AND RIG MODIFICATION FACTOR
        sellAmountText = ((_towerTotalCost*0.9f) * _ratio *costModificationFactorByRIG).ToString("0");


        return sellAmountText;
    }   

    /// <summary>
    /// Called from FixedUpdate. The sell label on button 3 is refreshed every time, even in
    /// CO_BATTLE when it is hidden. The message box is refreshed only while the sell message (code
    /// 3) is showing.
    /// </summary>
    protected override void UpdateAndShowSellingAmount()   // This is for container laabel.
    {   
        if (sellAmountDisplayingOnMessageBox == true)
        {
            NGUITools.SetActive(MessageCostLabelWithBackground, true);
            NGUITools.SetActive(MessageCostLabel.gameObject, true);
            MessageCostLabel.text = string.Empty + SellingAmount();
        }
        Button_3_Cost_Label.text = SellingAmount();
	}

    /// <summary>
    /// Clears the two references declared in this class before the base cleanup runs.
    /// </summary>
    protected override void OnDestroy()
    {
        UpgradeArrowThird = null;
        ProgressBar_ControlLevel = null;
        base.OnDestroy();
    }
}
