/*
 * Drives the three-button panel shown over a cannon tower: a level upgrade, a laser attachment
 * upgrade and a sell button. UpgradeTowerLevels opens the panel. It works out costs from the
 * TowerData.cost_CANNON table, then sets each button's Disabled, Normal or Selected state from
 * coins, command center availability and upgrade permissions, and redraws the sprites through
 * SetButton_1 to SetButton_3. Each action takes two clicks: the first selects the button and shows
 * a message and demo, and the second, on the selected button, performs the upgrade or sale, after
 * which ClickOutSide runs. FixedUpdate keeps the sell price current, and HandleRealtimeUpdate
 * rechecks buttons that are still disabled.
 */
using UnityEngine;

public class TowerHUDCannon : TowerHUDMain
{
    // forground image
    private string
        Button_1_Forground_SpriteName = "BTN_Cannons_L1",
        Button_2_Forground_SpriteName = "BTN_Cannons_L2_Laser",
        Button_3_Forground_SpriteName = "BTN_Sell";

    /// <summary>
    /// SetButton_1 to SetButton_3 use these locked sprites both for the Disabled state and for the
    /// Selected state.
    /// </summary>
    private string
        Button_1_Lock_Forground_SpriteName = "BTN_Cannons_L1_Locked",
        Button_2_Lock_Forground_SpriteName = "BTN_Cannons_L2_Laser_Locked",
        Button_3_Lock_Forground_SpriteName = "BTN_Sell_Locked";

    #region Core Methods

    /// <summary>
    /// Works out the two upgrade prices and replays the panel's opening tween.
    /// TowerData.cost_CANNON is read as rows of 11 entries, with GameManager2D.current.Cannon_Cost
    /// picking the column. Button 1 uses the row at levelNumber and button 2 the row at 6 +
    /// specialUpgradeNumber, each scaled by costModificationFactorByRIG. For example, levelNumber 2
    /// with Cannon_Cost 3 reads index 2 * 11 + 3 = 25.
    /// </summary>
    private void StartState()
    {
        Button_1_Cost = TowerData.cost_CANNON[(levelNumber * 11) + GameManager2D.current.Cannon_Cost] * costModificationFactorByRIG;
        // At specialUpgradeNumber 3 the attachment has no further step, so Button_2_Cost keeps its
        // previous value; SetButton_2 hides its label in that case.
        if (specialUpgradeNumber != 3)
            Button_2_Cost = TowerData.cost_CANNON[((6 + specialUpgradeNumber) * 11) + GameManager2D.current.Cannon_Cost] *
                            costModificationFactorByRIG;

        // assigning costs to the cost labels respectively
        Button_1_Cost_Label.text = Button_1_Cost.ToString("0");
        // The "0" format shows costs rounded to whole numbers.
        Button_2_Cost_Label.text = Button_2_Cost.ToString("0");

        // triggering the tween scale of the HUD
        var tweenScale = gameObject.GetComponent<TweenScale>();
        if (tweenScale)
        {
            // Reset comes before Play so the scale-in animation starts from its beginning each
            // time the panel opens, not from where an earlier run stopped.
            tweenScale.Reset();
            tweenScale.Play(true);
        }
    }

    /// <summary>
    /// Opens the panel for currentTower. StartState must run before SetInitialButtonStates, because
    /// the button states compare availableCoins against the Button_1_Cost and Button_2_Cost values
    /// that StartState has just set.
    /// </summary>
    public override void UpgradeTowerLevels(Vector3 worldPosition, Vector3 offsetPosition, int towerCategory, int levelNumber,
        int specialUpgradeNumber, Tower2D currentTower)
    {
        base.UpgradeTowerLevels(worldPosition, offsetPosition, towerCategory, levelNumber, specialUpgradeNumber, currentTower);

        // Initial Settings
        StartState();
        // Message 0 shows the plain UPGRADE heading with no cost line.
        MessageBoxHandler(0, 0, 0, true);
        SetInitialButtonStates();
        HandleProgressBar();
        // Raycasts stay restricted around offsetPosition while the panel is open; the upgrade and
        // sell paths below call GameManager2D.current.DisableRaycastRestrictionsForTowerHUD when
        // they finish.
        _TowerHUD2D.EnableRaycastRestriction(offsetPosition, 1);
        // Shows the tower's current area demo; ClickOutSide later clears it with DestroyAllDemos.
        GameManager2D.current.ShowCurrentAreaDemo(towerCategory, levelNumber, specialUpgradeNumber, worldPosition);
    }

    /// <summary>
    /// Runs every physics step, so the sell price, which depends on the tower's current health,
    /// stays current on button 3 and, while the sell message is open, on the message box.
    /// </summary>
    private void FixedUpdate()
    {
        UpdateAndShowSellingAmount();
    }

    #endregion

    #region Custom Methods

    /// <summary>
    /// Recomputes all three button states from scratch and redraws them, which also clears any
    /// Selected state. Button 1 is enabled only when coins cover Button_1_Cost, the command center
    /// control is available and the tower may be upgraded.
    /// </summary>
    protected override void SetInitialButtonStates()
    {
        // setting initial button states
        // FIRST BUTTON
        if ((availableCoins < Button_1_Cost) || !GameManager2D.current.CommandCenterControlIsAvailable || !allowedForUpgrade)
            Btn_1_state = Button_1_State.Disabled;
        else
            Btn_1_state = Button_1_State.Normal;

        // SECOND BUTTON
        if (!cannonAttachment)
        {
            // Without the cannon attachment, button 2 stays disabled no matter how many coins
            // there are.
            Btn_2_state = Button_2_State.Disabled;
        }
        else
        {
            // With the attachment available, button 2 follows the same rule as button 1 but with
            // Button_2_Cost and allowedForSpecialUpgrade.
            if ((availableCoins < Button_2_Cost) || !GameManager2D.current.CommandCenterControlIsAvailable ||
                !allowedForSpecialUpgrade)
            {
                Btn_2_state = Button_2_State.Disabled;
            }
            else
            {
                Btn_2_state = Button_2_State.Normal;
            }
        }

        // THIRD BUTTON
        if (GameManager2D.current.Game_Mode == GameManager2D.GameMode.CO_BATTLE)
        {
            // In CO_BATTLE mode selling is turned off and its price hidden.
            Btn_3_state = Button_3_State.Disabled;
            // unabling the cost labels
            NGUITools.SetActive(Button_3_Cost_Background.gameObject, false);
            NGUITools.SetActive(Button_3_Cost_Label.gameObject, false);
        }
        else
        {
            Btn_3_state = Button_3_State.Normal;
            // unabling the cost labels
            NGUITools.SetActive(Button_3_Cost_Background.gameObject, true);
            NGUITools.SetActive(Button_3_Cost_Label.gameObject, true);

            // Outside CO_BATTLE the sell label gets the current price, and FixedUpdate keeps
            // refreshing it afterwards.
            Button_3_Cost_Label.text = SellingAmount();
        }

        // setting initial button states on the scene
        SetButton_1();
        SetButton_2();
        SetButton_3();
    }

    /// <summary>
    /// Runs the base outside-click handling, then removes every demo the panel's buttons created.
    /// The upgrade paths also end by calling this.
    /// </summary>
    public override void ClickOutSide()
    {
        base.ClickOutSide();
        GameManager2D.current.DestroyAllDemos();
    }

    /// <summary>
    /// Redraws button 1 from Btn_1_state and levelNumber. Level 6 is treated as the top level:
    /// there the cost label and upgrade arrow are hidden in the Disabled and Normal states, and a
    /// click shows the FULL message instead of upgrading.
    /// </summary>
    private void SetButton_1()
    {
        if (Btn_1_state == Button_1_State.Disabled)
        {
            // setting enable images and disable images
            Button_1_Background.spriteName = BackgroundDisabledSpriteName;
            Button_1_Forground.spriteName = Button_1_Lock_Forground_SpriteName;

            // A disabled button that could still be upgraded (below level 6 and upgrade allowed)
            // shows its price on a black background; otherwise the price is hidden.
            if (levelNumber != 6 && allowedForUpgrade)
            {
                // unabling the cost labels
                NGUITools.SetActive(Button_1_Cost_Background.gameObject, true);
                NGUITools.SetActive(Button_1_Cost_Label.gameObject, true);

                // changing the color of the cost label
                Button_1_Cost_Background.color = Color.black;

                // upgrade sign
                NGUITools.SetActive(UpgradeArrow.gameObject, true);
            }
            else
            {
                // unabling the cost labels
                NGUITools.SetActive(Button_1_Cost_Background.gameObject, false);
                NGUITools.SetActive(Button_1_Cost_Label.gameObject, false);

                // upgrade sign
                NGUITools.SetActive(UpgradeArrow.gameObject, false);
            }
        }
        else if (Btn_1_state == Button_1_State.Normal && levelNumber <= 6)
        {
            // setting enable images and disable images
            Button_1_Background.spriteName = BackGroundNormalSpriteName;
            Button_1_Forground.spriteName = Button_1_Forground_SpriteName;

            // In the Normal state below level 6, the price shows on a red background together with
            // the upgrade arrow.
            if (levelNumber != 6)
            {
                // unabling the cost labels
                NGUITools.SetActive(Button_1_Cost_Background.gameObject, true);
                NGUITools.SetActive(Button_1_Cost_Label.gameObject, true);

                // enabling the up grade 
                NGUITools.SetActive(UpgradeArrow.gameObject, true);

                // changing the color of the cost label
                Button_1_Cost_Background.color = Color.red;
            }
            else
            {
                // unabling the cost labels
                NGUITools.SetActive(Button_1_Cost_Background.gameObject, false);
                NGUITools.SetActive(Button_1_Cost_Label.gameObject, false);

                // upgrade sign
                NGUITools.SetActive(UpgradeArrow.gameObject, false);
            }
        }
        else if (Btn_1_state == Button_1_State.Selected)
        {
            // setting enable images and disable images
            Button_1_Background.spriteName = BackGroundSelectedSpriteName;
            // Selected puts the locked foreground on the selected background. The cost label keeps
            // whatever visibility it already had, and only its background turns red.
            Button_1_Forground.spriteName = Button_1_Lock_Forground_SpriteName;

            // changing the color of the cost label
            Button_1_Cost_Background.color = Color.red;

            // upgrade sign
            NGUITools.SetActive(UpgradeArrow.gameObject, true);
        }
    }

    /// <summary>
    /// Redraws button 2 for the laser attachment. specialUpgradeNumber 3 is the last step, at which
    /// the cost label and special arrow are hidden. The special arrow appears only from
    /// specialUpgradeNumber 1 onward, even when a price is shown.
    /// </summary>
    private void SetButton_2()
    {
        if (Btn_2_state == Button_2_State.Disabled)
        {
            // setting enable images and disable images
            Button_2_Background.spriteName = BackgroundDisabledSpriteName;
            Button_2_Forground.spriteName = Button_2_Lock_Forground_SpriteName; // all units enable after level upgrade    
            Button_2_Cost_Background.color = Color.black;

            // The price is hidden when there is no attachment, when the attachment is at its last
            // step, or when special upgrades are not allowed; otherwise a disabled button still
            // shows its price on black.
            if (!cannonAttachment || specialUpgradeNumber == 3 || !allowedForSpecialUpgrade)
            {
                // unabling the cost labels
                NGUITools.SetActive(Button_2_Cost_Background.gameObject, false);
                NGUITools.SetActive(Button_2_Cost_Label.gameObject, false);

                // upgrade sign
                NGUITools.SetActive(UpgradeArrowSpecial.gameObject, false);
            }
            else if (allowedForSpecialUpgrade && specialUpgradeNumber < 3)
            {
                // unabling the cost labels
                NGUITools.SetActive(Button_2_Cost_Background.gameObject, true);
                NGUITools.SetActive(Button_2_Cost_Label.gameObject, true);
                // upgrade sign
                if (specialUpgradeNumber >= 1)
                {
                    NGUITools.SetActive(UpgradeArrowSpecial.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(UpgradeArrowSpecial.gameObject, false);
                }

                Button_2_Cost_Background.color = Color.black;
            }
        }
        else if (Btn_2_state == Button_2_State.Normal && specialUpgradeNumber <= 3)
        {
            // setting enable images and disable images
            Button_2_Background.spriteName = BackGroundNormalSpriteName;
            Button_2_Forground.spriteName = Button_2_Forground_SpriteName;

            if (specialUpgradeNumber != 3)
            {
                // unabling the cost labels
                NGUITools.SetActive(Button_2_Cost_Background.gameObject, true);
                NGUITools.SetActive(Button_2_Cost_Label.gameObject, true);

                // upgrade sign
                if (specialUpgradeNumber >= 1)
                {
                    NGUITools.SetActive(UpgradeArrowSpecial.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(UpgradeArrowSpecial.gameObject, false);
                }

                Button_2_Cost_Background.color = Color.red;
            }
            else
            {
                // unabling the cost labels
                NGUITools.SetActive(Button_2_Cost_Background.gameObject, false);
                NGUITools.SetActive(Button_2_Cost_Label.gameObject, false);

                // upgrade sign
                NGUITools.SetActive(UpgradeArrowSpecial.gameObject, false);
            }
        }
        else if (Btn_2_state == Button_2_State.Selected)
        {
            // setting enable images and disable images
            Button_2_Background.spriteName = BackGroundSelectedSpriteName;
            // Selected keeps the locked foreground on the selected background, as button 1 does.
            Button_2_Forground.spriteName = Button_2_Lock_Forground_SpriteName;

            if (specialUpgradeNumber != 3)
            {
                // unabling the cost labels
                NGUITools.SetActive(Button_2_Cost_Background.gameObject, true);
                NGUITools.SetActive(Button_2_Cost_Label.gameObject, true);

                // upgrade sign
                if (specialUpgradeNumber >= 1)
                {
                    NGUITools.SetActive(UpgradeArrowSpecial.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(UpgradeArrowSpecial.gameObject, false);
                }

                Button_2_Cost_Background.color = Color.red;
            }
            else
            {
                // unabling the cost labels
                NGUITools.SetActive(Button_2_Cost_Background.gameObject, false);
                NGUITools.SetActive(Button_2_Cost_Label.gameObject, false);

                // upgrade sign
                NGUITools.SetActive(UpgradeArrowSpecial.gameObject, false);
            }
        }
    }

    /// <summary>
    /// Redraws the sell button. The visibility of its cost label is set in SetInitialButtonStates,
    /// not here.
    /// </summary>
    private void SetButton_3()
    {
        if (Btn_3_state == Button_3_State.Disabled)
        {
            // setting enable images and disable images
            Button_3_Background.spriteName = BackgroundDisabledSpriteName;
            Button_3_Forground.spriteName = Button_3_Lock_Forground_SpriteName; 
            // The cost background turns black when selling is disabled, while
            // SetInitialButtonStates has already hidden the label itself.
            Button_3_Cost_Background.color = Color.black;
        }
        else if (Btn_3_state == Button_3_State.Normal)
        {
            // setting enable images and disable images
            Button_3_Background.spriteName = BackGroundNormalSpriteName;
            Button_3_Forground.spriteName = Button_3_Forground_SpriteName;     
        }
        else if (Btn_3_state == Button_3_State.Selected)
        {
            // setting enable images and disable images
            Button_3_Background.spriteName = BackGroundSelectedSpriteName;
            Button_3_Forground.spriteName = Button_3_Lock_Forground_SpriteName;   
        }
    }

    /// <summary>
    /// A click on a Normal button below level 6 selects it and shows the cost message and the
    /// upgrade demos; a click on the Selected button performs the upgrade. A disabled button, or
    /// any click at level 6, shows message 5 (FULL) at level 6 and message 4 (LOCKED) otherwise.
    /// </summary>
    protected override void Button_1_OnClcik()
    {
        if (Btn_1_state == Button_1_State.Selected)
        {
            // continuting to have the tower upgraded
            UpgradeTower();
        }
        else if (Btn_1_state == Button_1_State.Normal && levelNumber < 6)
        {
            // Play the necessary sound
            AudioManager.current.AU_TowerHUDButtons();

            // SetInitialButtonStates has to run before Btn_1_state becomes Selected. In the other
            // order it would reset this selection to Normal; here it clears selections on the
            // other buttons and leaves only this one selected.
            SetInitialButtonStates();
            // Activate the first messsage box
            MessageBoxHandler(1, 0, 0, true);
            // Make the button selected
            Btn_1_state = Button_1_State.Selected;
            // Destroy previous demos
            GameManager2D.current.DestroyAllDemos();
            // Show current area attachment position
            GameManager2D.current.ShowCurrentAreaDemo(towerCategory, levelNumber, specialUpgradeNumber, worldPosition);
            // show upgrade demo 
            GameManager2D.current.ShowIntermediateDemo(towerCategory, levelNumber, specialUpgradeNumber, worldPosition);
            // change the button state accordingly
            SetButton_1();
        }
        else if (Btn_1_state == Button_1_State.Disabled || levelNumber == 6)
        {
            // show the message
            if (levelNumber == 6)
                MessageBoxHandler(5, 0, 0, true);
            else
                MessageBoxHandler(4, 0, 0, true);
        }
    }

    /// <summary>
    /// Uses the same two-click flow for the laser attachment: a Normal click below step 3 selects
    /// the button and shows the attachment area, and a Selected click buys the upgrade. Clicking a
    /// disabled or fully upgraded button clears the demos and shows message 7 with the attachment
    /// area at step 3, or message 6 otherwise.
    /// </summary>
    protected override void Button_2_OnClcik()
    {
        if (Btn_2_state == Button_2_State.Selected)
        {
            // continuting to have the tower upgraded
            UpgradeSpecialTower();
        }
        else if (Btn_2_state == Button_2_State.Normal && specialUpgradeNumber < 3)
        {
            // Play the necessary sound
            AudioManager.current.AU_TowerHUDButtons();

            // All buttons are reset before this one is selected, as in Button_1_OnClcik.
            SetInitialButtonStates();
            // Activate the first messsage box
            MessageBoxHandler(2, 0, 0, true);
            // Make the button selected
            Btn_2_state = Button_2_State.Selected;
            // Destroy previous demos
            GameManager2D.current.DestroyAllDemos();
            // Show current area attachment position
            GameManager2D.current.ShowAttachmentArea(1, specialUpgradeNumber, worldPosition);
            // change the button state accordingly
            SetButton_2();
        }
        else if (Btn_2_state == Button_2_State.Disabled || specialUpgradeNumber == 3)
        {
            // Destroy previous demos
            GameManager2D.current.DestroyAllDemos();

            // show the message
            if (specialUpgradeNumber == 3)
            {
                // Activate the first messsage box
                MessageBoxHandler(7, 0, 0, true);
                // show the area 
                GameManager2D.current.ShowAttachmentArea(1, specialUpgradeNumber, worldPosition);
            }
            else
            {
                MessageBoxHandler(6, 0, 0, true);
            }
        }
    }

    /// <summary>
    /// Selling also takes two clicks. The first selects the button and shows the sell message,
    /// which makes UpdateAndShowSellingAmount keep its price live; the second removes the demos and
    /// sells. A Disabled sell button, as in CO_BATTLE mode, ignores clicks.
    /// </summary>
    protected override void Button_3_OnClcik()
    {
        if (Btn_3_state == Button_3_State.Selected)
        {
            // destroy GFX
            GameManager2D.current.DestroyAllDemos();
            SellTheTower();
        }
        else if (Btn_3_state == Button_3_State.Normal)
        {
            // Play the necessary sound
            AudioManager.current.AU_TowerHUDButtons();

            // Resetting all buttons first clears any selection on buttons 1 and 2, so only the
            // sell button ends up selected.
            SetInitialButtonStates();
            // Activate the first messsage box
            MessageBoxHandler(3, 0, 0, true);
            // Make the button selected
            Btn_3_state = Button_3_State.Selected;
            // Destroy previous demos
            GameManager2D.current.DestroyAllDemos();
            SetButton_3();
        }
    }

    /// <summary>
    /// Asks GameManager2D to upgrade the tower with the panel's current parameters, then lifts the
    /// HUD raycast restrictions and closes the panel.
    /// </summary>
    protected override void UpgradeTower()
    {
        // upgreade last tower
        GameManager2D.current.UpgradingTower(worldPosition, towerCategory, levelNumber, specialUpgradeNumber, currentTower);

        // disable raycast restrictions 
        GameManager2D.current.DisableRaycastRestrictionsForTowerHUD();

        // ClickOutSide comes last, so the demos shown while the button was selected are destroyed.
        ClickOutSide();
    }

    /// <summary>
    /// Follows the same sequence as UpgradeTower, but for the attachment upgrade.
    /// </summary>
    protected override void UpgradeSpecialTower()
    {
        // upgreade last tower
        GameManager2D.current.UpgradingSpecialTower(worldPosition, towerCategory, levelNumber, specialUpgradeNumber, currentTower);

        // disable raycast restrictions 
        GameManager2D.current.DisableRaycastRestrictionsForTowerHUD();

        ClickOutSide();
    }

    /// <summary>
    /// Fills the message box, with the first argument picking the message. 0 is a plain upgrade, 1
    /// a level upgrade with Button_1_Cost, 2 the attachment with Button_2_Cost and 3 the sale with
    /// the live price. 4 and 5 are locked and full for the cannon, 6 and 7 locked and full for the
    /// laser. Any other value changes nothing.
    /// </summary>
    protected override void MessageBoxHandler(int _towerCategory, int _levelNumber, int _specialUpgradeNumber, bool _isActivate)
    {
        if (!_isActivate)
        {
            // Deactivating touches only the cost line and label; the heading and information texts
            // keep their last values.
            NGUITools.SetActive(MessageCostLabelWithBackground, false);
            NGUITools.SetActive(MessageCostLabel.gameObject, false);
        }
        else
        {
            switch (_towerCategory)
            {
                case 0:
                    sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "PULSE CANNON";
                    // unabling the cost labels
                    NGUITools.SetActive(MessageCostLabelWithBackground, false);
                    NGUITools.SetActive(MessageCostLabel.gameObject, false);

                    MessageHeadding.text = "UPGRADE";
                    break;
                case 1:
                    sellAmountDisplayingOnMessageBox = false;
                    // The description is indexed by the current levelNumber, so CANNON needs an
                    // entry for every level at which button 1 can be selected.
                    MessageInformation.text = TowerDescriptions2D.CANNON[levelNumber];
                    // unabling the cost labels
                    NGUITools.SetActive(MessageCostLabelWithBackground, true);
                    NGUITools.SetActive(MessageCostLabel.gameObject, true);
                    MessageCostLabel.text = Button_1_Cost.ToString("0");

                    MessageHeadding.text = "UPGRADE";
                    break;
                case 2:
                    sellAmountDisplayingOnMessageBox = false;
                    // Indexed by specialUpgradeNumber, so CANNON_LASER needs an entry for every
                    // step below 3.
                    MessageInformation.text = TowerDescriptions2D.CANNON_LASER[specialUpgradeNumber];
                    // unabling the cost labels
                    NGUITools.SetActive(MessageCostLabelWithBackground, true);
                    NGUITools.SetActive(MessageCostLabel.gameObject, true);
                    MessageCostLabel.text = Button_2_Cost.ToString("0");

                    MessageHeadding.text = "ATTACHMENT";
                    break;
                case 3:
                    // Only case 3 sets this flag, and every other message clears it, so only the
                    // sell message keeps its price refreshed by UpdateAndShowSellingAmount.
                    sellAmountDisplayingOnMessageBox = true;
                    MessageInformation.text = "PULSE CANNON";
                    MessageHeadding.text = "SELL";

                    // unabling cost line and cost label
                    NGUITools.SetActive(MessageCostLabelWithBackground, true);
                    NGUITools.SetActive(MessageCostLabel.gameObject, true);
                    MessageCostLabel.text = string.Empty + SellingAmount();
                    break;
                case 4:
                    sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "PULSE CANNON";

                    // unabling the cost labels
                    NGUITools.SetActive(MessageCostLabelWithBackground, false);
                    NGUITools.SetActive(MessageCostLabel.gameObject, false);

                    MessageHeadding.text = "LOCKED";
                    break;
                case 5:
                    sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "PULSE CANNON";

                    // unabling the cost labels
                    NGUITools.SetActive(MessageCostLabelWithBackground, false);
                    NGUITools.SetActive(MessageCostLabel.gameObject, false);

                    MessageHeadding.text = "FULL";
                    break;
                case 6:
                    sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "PROTO LASER";
                    // unabling the cost labels
                    NGUITools.SetActive(MessageCostLabelWithBackground, false);
                    NGUITools.SetActive(MessageCostLabel.gameObject, false);

                    MessageHeadding.text = "LOCKED";
                    break;
                case 7:
                    sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "PROTO LASER";
                    // unabling the cost labels
                    NGUITools.SetActive(MessageCostLabelWithBackground, false);
                    NGUITools.SetActive(MessageCostLabel.gameObject, false);

                    MessageHeadding.text = "FULL";
                    break;
            }
        }
    }

    /// <summary>
    /// Runs the base sale, then lifts the HUD raycast restrictions as the upgrade paths do.
    /// </summary>
    protected override void SellTheTower()
    {
        // ready to sell the given tower
        base.SellTheTower();
        // now disable necessary restrictions
        GameManager2D.current.DisableRaycastRestrictionsForTowerHUD();
    }

    /// <summary>
    /// Defers to the base version and adds nothing.
    /// </summary>
    protected override void HandleProgressBar()
    {
        base.HandleProgressBar();
    }

    /// <summary>
    /// Rechecks only buttons that are currently Disabled, so a Normal or Selected button keeps its
    /// state and a selection the player made is not overwritten.
    /// </summary>
    protected override void HandleRealtimeUpdate()
    {
        // FIRST BUTTON
        if (Btn_1_state == Button_1_State.Disabled)
        {
            // Uses the same test as SetInitialButtonStates. The button is redrawn even when its
            // state stays Disabled.
            if ((availableCoins < Button_1_Cost) || !GameManager2D.current.CommandCenterControlIsAvailable || (!allowedForUpgrade))
                Btn_1_state = Button_1_State.Disabled;
            else
                Btn_1_state = Button_1_State.Normal;

            // setting the buttons on the scene
            SetButton_1();
        }
        // SECOND BUTTON STATES
        if (Btn_2_state == Button_2_State.Disabled && cannonAttachment)
        {
            // Button 2 is rechecked only while the cannon attachment is available, as in
            // SetInitialButtonStates.
            if ((availableCoins < Button_2_Cost) || !GameManager2D.current.CommandCenterControlIsAvailable ||
                !allowedForSpecialUpgrade)
                Btn_2_state = Button_2_State.Disabled;
            else
                Btn_2_state = Button_2_State.Normal;

            // setting the buttons on the scene
            SetButton_2();
        }
    }

    /// <summary>
    /// Returns the sell price as text: the sum of the costs of the levels and attachment steps the
    /// tower has been through, times 0.9, times the tower's health ratio, times
    /// costModificationFactorByRIG, rounded to a whole number.
    /// </summary>
    protected override string SellingAmount()
    {
        string storedText = string.Empty;
        int totalCost = 0;
        float currentHealthRatio;
        Tower2DFixed CurrentTowerScr;

        CurrentTowerScr = currentTower.GetComponent<Tower2DFixed>();
        currentHealthRatio = CurrentTowerScr.GetCurrentHealthRatio();

        // Sums level rows 0 to levelNumber - 1, the rows below the one StartState charges for the
        // next level; levelNumber 0 adds nothing.
        for (int i = 0; i <= levelNumber - 1; i++)
        {
            totalCost += TowerData.cost_CANNON[(i * 11) + GameManager2D.current.Cannon_Cost];
        }

        if (specialUpgradeNumber >= 1)
        {
            // Attachment rows start at 6, so specialUpgradeNumber 2 adds rows 6 and 7, that is the
            // indices 66 + Cannon_Cost and 77 + Cannon_Cost.
            for (int j = 6; j <= (5 + specialUpgradeNumber); j++)
            {
                totalCost += TowerData.cost_CANNON[(j * 11) + GameManager2D.current.Cannon_Cost];
            }
        }

        // here the sellable amount is given as 90% of tower value
        storedText = ((totalCost * 0.9f * currentHealthRatio)*costModificationFactorByRIG).ToString("0");
        // For example, levelNumber 3 with specialUpgradeNumber 1 sums rows 0, 1, 2 and 6. A total
        // of 1000 at health ratio 0.5 and factor 1 gives 1000 * 0.9 * 0.5 = 450, returned as
        // "450".
        return storedText;
    }

    /// <summary>
    /// Button 3's label is refreshed on every call, but the message box price only while the sell
    /// message is showing.
    /// </summary>
    protected override void UpdateAndShowSellingAmount()
    {
        if (sellAmountDisplayingOnMessageBox)
        {
            NGUITools.SetActive(MessageCostLabelWithBackground, true);
            NGUITools.SetActive(MessageCostLabel.gameObject, true);
            MessageCostLabel.text = string.Empty + SellingAmount();
        }
        Button_3_Cost_Label.text = SellingAmount();
    }

    /// <summary>
    /// Only ever switches cannonAttachment on. If TowerAttachmentsAvailability[0] is false, the
    /// field keeps whatever value it already had.
    /// </summary>
    protected override void SetAttachmentAvailability()
    {
        if (GameManager2D.current.TowerAttachmentsAvailability[0])
        {
            cannonAttachment = true;
        }
    }
    #endregion
}
