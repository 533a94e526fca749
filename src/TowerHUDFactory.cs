/*
 * Drives the pop-up menu for a factory tower: a level-upgrade button, a special-upgrade button, a
 * sell button, and two flag buttons. UpgradeTowerLevels opens the menu. It reads costs from
 * TowerData.cost_FACTORY, sets each button's state, then redraws the sprites through the
 * SetButton_ methods. Each of the first three buttons works in two clicks: a Normal button becomes
 * Selected and shows its message, and a second click runs the action through
 * GameManager2D.current. ClickOutSide then closes the menu. The Btn_ state fields are shared by
 * every method, and the Set* methods only draw what those fields already hold.
 */
using UnityEngine;

public class TowerHUDFactory : TowerHUDMain
{
    /// <summary>
    /// Foreground sprites for buttons 1 to 3 in the Normal state.
    /// </summary>
    string Button_1_Forground_SpriteName = "BTN_WarFactory_L1";
    string Button_2_Forground_SpriteName = "BTN_WarFactory_L2_HeavyRail";
    string Button_3_Forground_SpriteName = "BTN_Sell";

    /// <summary>
    /// Locked variants, used by both the Disabled and the Selected states.
    /// </summary>
    string Button_1_Lock_Forground_SpriteName = "BTN_WarFactory_L1_Locked";
    string Button_2_Lock_Forground_SpriteName = "BTN_WarFactory_L2_HeavyRail_Locked";
    string Button_3_Lock_Forground_SpriteName = "BTN_Sell_Locked";

    void StartState()
    {
        // The cost table has 11 columns per row: the row is the level and the column is
        // Factory_Cost. For example, levelNumber 2 with Factory_Cost 3 reads index 25, and the
        // value is then scaled by costModificationFactorByRIG.
        Button_1_Cost = TowerData.cost_FACTORY[levelNumber * 11 + GameManager2D.current.Factory_Cost] * costModificationFactorByRIG;
        // Special-upgrade rows start at row 6, so specialUpgradeNumber 0 reads row 6. At 3 no row
        // is read, and Button_2_Cost keeps its earlier value.
        if (specialUpgradeNumber != 3)
        {
            Button_2_Cost = TowerData.cost_FACTORY[(6 + specialUpgradeNumber) * 11 + GameManager2D.current.Factory_Cost] * costModificationFactorByRIG;
        }
        // The "0" format rounds to a whole number, so 149.6 shows as "150".
        Button_1_Cost_Label.text = Button_1_Cost.ToString("0");
        Button_2_Cost_Label.text = Button_2_Cost.ToString("0");

        // Resetting before Play restarts the scale animation each time the menu opens. If the
        // object has no TweenScale, this step is skipped.
        TweenScale tween = gameObject.GetComponent<TweenScale>();
        if (tween)
        {
            tween.Reset();
            tween.Play(true);
        }
    }

    void FixedUpdate()
    {
        UpdateAndShowSellingAmount();
    }

    public override void UpgradeTowerLevels(Vector3 worldPosition,Vector3 offsetPosition, int towerCategory, int levelNumber, int specialUpgradeNumber, Tower2D currentTower)
    {
        base.UpgradeTowerLevels(worldPosition,offsetPosition,towerCategory, levelNumber, specialUpgradeNumber, currentTower);

        // StartState must run before SetInitialButtonStates, because the button states compare
        // availableCoins against the costs it computes.
        StartState();
        MessageBoxHandler(0, 0, 0, true);
        SetInitialButtonStates();
        HandleProgressBar();

        // The argument is 3 once specialUpgradeNumber is at least 1, the same condition under
        // which SetButton_5 shows the second flag button.
        if (specialUpgradeNumber >= 1)
        {
            _TowerHUD2D.EnableRaycastRestriction(offsetPosition, 3);
        }
        else
        {
            _TowerHUD2D.EnableRaycastRestriction(offsetPosition, 2);
        }

        GameManager2D.current.ShowCurrentAreaDemo(towerCategory, levelNumber, specialUpgradeNumber, worldPosition);
    }

    protected override void SetInitialButtonStates()
    {
        // Any one failing condition disables button 1: too few coins, command-center control
        // unavailable, or upgrade not allowed.
        if (availableCoins < Button_1_Cost || !GameManager2D.current.CommandCenterControlIsAvailable || !allowedForUpgrade)
        {
            Btn_1_state = Button_1_State.Disabled;
        }
        else
        {
            Btn_1_state = Button_1_State.Normal;
        }

        // Without the factory attachment, button 2 stays disabled whatever the coin count;
        // SetAttachmentAvailability sets that flag.
        if (!factoryAttachement)
        {
            Btn_2_state = Button_2_State.Disabled;
        }
        else if (availableCoins < Button_2_Cost || !GameManager2D.current.CommandCenterControlIsAvailable || !allowedForSpecialUpgrade)
        {
            Btn_2_state = Button_2_State.Disabled;
        }
        else
        {
            Btn_2_state = Button_2_State.Normal;
        }

        // In CO_BATTLE mode selling is blocked and its price is hidden. Otherwise the label is
        // filled from SellingAmount.
        if (GameManager2D.current.Game_Mode == GameManager2D.GameMode.CO_BATTLE)
        {
            Btn_3_state = Button_3_State.Disabled;
            NGUITools.SetActive(Button_3_Cost_Background.gameObject, false);
            NGUITools.SetActive(Button_3_Cost_Label.gameObject, false);
        }
        else
        {
            Btn_3_state = Button_3_State.Normal;
            NGUITools.SetActive(Button_3_Cost_Background.gameObject, true);
            NGUITools.SetActive(Button_3_Cost_Label.gameObject, true);
            Button_3_Cost_Label.text = SellingAmount();
        }

        // The redraws come last so the sprites match the states set just above.
        SetButton_1();
        SetButton_2();
        SetButton_3();
    }

    public override void ClickOutSide()
    {
        base.ClickOutSide();

        // This also removes the range demos that UpgradeTowerLevels and the button 1 click create.
        GameManager2D.current.DestroyAllDemos();
    }

    void SetButton_1()
    {
        if (Btn_1_state == Button_1_State.Disabled)
        {
            Button_1_Background.spriteName = BackgroundDisabledSpriteName;
            Button_1_Forground.spriteName = Button_1_Lock_Forground_SpriteName;

            // Level 6 is the top level, so its cost and arrow are hidden; an upgrade that is not
            // allowed hides them too. A button disabled only for lack of coins keeps its cost,
            // shown on black.
            if (levelNumber == 6 || !allowedForUpgrade)
            {
                NGUITools.SetActive(Button_1_Cost_Background.gameObject, false);
                NGUITools.SetActive(Button_1_Cost_Label.gameObject, false);
                NGUITools.SetActive(UpgradeArrow.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(Button_1_Cost_Background.gameObject, true);
                NGUITools.SetActive(Button_1_Cost_Label.gameObject, true);
                Button_1_Cost_Background.color = Color.black;
                NGUITools.SetActive(UpgradeArrow.gameObject, true);
            }

            // The flag button is redrawn in the Disabled and Normal branches but not in the
            // Selected branch.
            SetButton_4();
        }
        else if (Btn_1_state == Button_1_State.Normal && levelNumber <= 6)
        {
            Button_1_Background.spriteName = BackGroundNormalSpriteName;
            Button_1_Forground.spriteName = Button_1_Forground_SpriteName;

            SetButton_4();

            if (levelNumber == 6)
            {
                NGUITools.SetActive(Button_1_Cost_Background.gameObject, false);
                NGUITools.SetActive(Button_1_Cost_Label.gameObject, false);
                NGUITools.SetActive(UpgradeArrow.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(Button_1_Cost_Background.gameObject, true);
                NGUITools.SetActive(Button_1_Cost_Label.gameObject, true);
                NGUITools.SetActive(UpgradeArrow.gameObject, true);
                // Red marks an affordable cost; the Disabled branch uses black.
                Button_1_Cost_Background.color = Color.red;
            }
        }
        else if (Btn_1_state == Button_1_State.Selected)
        {
            Button_1_Background.spriteName = BackGroundSelectedSpriteName;
            Button_1_Forground.spriteName = Button_1_Lock_Forground_SpriteName;
            Button_1_Cost_Background.color = Color.red;
            NGUITools.SetActive(UpgradeArrow.gameObject, true);
        }
    }

    void SetButton_2()
    {
        if (Btn_2_state == Button_2_State.Disabled)
        {
            Button_2_Background.spriteName = BackgroundDisabledSpriteName;
            Button_2_Forground.spriteName = Button_2_Lock_Forground_SpriteName;
            Button_2_Cost_Background.color = Color.black;

            // Every branch shows the second flag button once at least one special upgrade exists.
            if (specialUpgradeNumber >= 1)
            {
                SetButton_5(true);
            }
            else
            {
                SetButton_5(false);
            }

            // The cost is hidden when there is no attachment, when the last special level (3) is
            // reached, or when the upgrade is not allowed.
            if (!factoryAttachement || specialUpgradeNumber == 3 || !allowedForSpecialUpgrade)
            {
                NGUITools.SetActive(Button_2_Cost_Background.gameObject, false);
                NGUITools.SetActive(Button_2_Cost_Label.gameObject, false);
                NGUITools.SetActive(UpgradeArrowSpecial.gameObject, false);
            }
            else if (allowedForSpecialUpgrade && specialUpgradeNumber < 3)
            {
                NGUITools.SetActive(Button_2_Cost_Background.gameObject, true);
                NGUITools.SetActive(Button_2_Cost_Label.gameObject, true);

                // The special arrow appears only from the first special upgrade onward.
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
            Button_2_Background.spriteName = BackGroundNormalSpriteName;
            Button_2_Forground.spriteName = Button_2_Forground_SpriteName;

            // At special level 3 the button stays Normal but hides its cost, because no further
            // special upgrade exists.
            if (specialUpgradeNumber == 3)
            {
                NGUITools.SetActive(Button_2_Cost_Background.gameObject, false);
                NGUITools.SetActive(Button_2_Cost_Label.gameObject, false);
                NGUITools.SetActive(UpgradeArrowSpecial.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(Button_2_Cost_Background.gameObject, true);
                NGUITools.SetActive(Button_2_Cost_Label.gameObject, true);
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

            if (specialUpgradeNumber >= 1)
            {
                SetButton_5(true);
            }
            else
            {
                SetButton_5(false);
            }
        }
        else if (Btn_2_state == Button_2_State.Selected)
        {
            Button_2_Background.spriteName = BackGroundSelectedSpriteName;
            Button_2_Forground.spriteName = Button_2_Lock_Forground_SpriteName;
            NGUITools.SetActive(Button_2_Cost_Background.gameObject, true);
            NGUITools.SetActive(Button_2_Cost_Label.gameObject, true);
            if (specialUpgradeNumber >= 1)
            {
                NGUITools.SetActive(UpgradeArrowSpecial.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(UpgradeArrowSpecial.gameObject, false);
            }
            Button_2_Cost_Background.color = Color.red;

            if (specialUpgradeNumber >= 1)
            {
                SetButton_5(true);
            }
            else
            {
                SetButton_5(false);
            }
        }
    }

    void SetButton_3()
    {
        // In the Normal branch the cost background keeps its current colour; only the Disabled
        // branch sets it to black.
        if (Btn_3_state == Button_3_State.Disabled)
        {
            Button_3_Background.spriteName = BackgroundDisabledSpriteName;
            Button_3_Forground.spriteName = Button_3_Lock_Forground_SpriteName;
            Button_3_Cost_Background.color = Color.black;
        }
        else if (Btn_3_state == Button_3_State.Normal)
        {
            Button_3_Background.spriteName = BackGroundNormalSpriteName;
            Button_3_Forground.spriteName = Button_3_Forground_SpriteName;
        }
        else if (Btn_3_state == Button_3_State.Selected)
        {
            Button_3_Background.spriteName = BackGroundSelectedSpriteName;
            Button_3_Forground.spriteName = Button_3_Lock_Forground_SpriteName;
        }
    }

    /// <summary>
    /// Button 4 is always shown with the flag sprite whenever a SetButton_1 branch calls it.
    /// </summary>
    void SetButton_4()
    {
        Button_4_Background.gameObject.SetActive(true);
        Button_4_Forground.gameObject.SetActive(true);
        Button_4_Background.spriteName = BackGroundNormalSpriteName;
        Button_4_Forground.spriteName = FlagSpriteName;
    }

    void SetButton_5(bool _state)
    {
        if (_state)
        {
            Button_5_Background.gameObject.SetActive(true);
            Button_5_Forground.gameObject.SetActive(true);
            Button_5_Background.spriteName = BackGroundNormalSpriteName;
            Button_5_Forground.spriteName = FlagSpriteName;
        }
        else
        {
            Button_5_Background.gameObject.SetActive(false);
            Button_5_Forground.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The first click on a Normal button selects it; a click on an already Selected button
    /// performs the upgrade.
    /// </summary>
    protected override void Button_1_OnClcik()
    {
        if (Btn_1_state == Button_1_State.Selected)
        {
            UpgradeTower();
        }
        else if (Btn_1_state == Button_1_State.Normal && levelNumber < 6)
        {
            AudioManager.current.AU_TowerHUDButtons();
            // Resetting all states first clears any other Selected button, so only one button is
            // Selected at a time.
            SetInitialButtonStates();
            MessageBoxHandler(1, 0, 0, true);
            Btn_1_state = Button_1_State.Selected;
            GameManager2D.current.DestroyAllDemos();
            // After clearing old demos, this shows both the current range demo and the
            // intermediate demo for the next level.
            GameManager2D.current.ShowCurrentAreaDemo(towerCategory, levelNumber, specialUpgradeNumber, worldPosition);
            GameManager2D.current.ShowIntermediateDemo(towerCategory, levelNumber, specialUpgradeNumber, worldPosition);
            SetButton_1();
        }
        else if (Btn_1_state == Button_1_State.Disabled || levelNumber == 6)
        {
            if (levelNumber == 6)
            {
                MessageBoxHandler(5, 0, 0, true);
            }
            else
            {
                MessageBoxHandler(4, 0, 0, true);
            }
        }
    }

    /// <summary>
    /// Works in the same two clicks as button 1, with special upgrade 3 as the limit in place of
    /// level 6.
    /// </summary>
    protected override void Button_2_OnClcik()
    {
        if (Btn_2_state == Button_2_State.Selected)
        {
            UpgradeSpecialTower();
        }
        else if (Btn_2_state == Button_2_State.Normal && specialUpgradeNumber < 3)
        {
            AudioManager.current.AU_TowerHUDButtons();
            SetInitialButtonStates();
            MessageBoxHandler(2, 0, 0, true);
            Btn_2_state = Button_2_State.Selected;
            GameManager2D.current.DestroyAllDemos();
            SetButton_2();
        }
        else if (Btn_2_state == Button_2_State.Disabled || specialUpgradeNumber == 3)
        {
            if (specialUpgradeNumber == 3)
            {
                MessageBoxHandler(7, 0, 0, true);
            }
            else
            {
                MessageBoxHandler(6, 0, 0, true);
            }
        }
    }

    /// <summary>
    /// Selling is confirmed on the second click. A Disabled sell button, as set in CO_BATTLE mode,
    /// does nothing.
    /// </summary>
    protected override void Button_3_OnClcik()
    {
        if (Btn_3_state == Button_3_State.Selected)
        {
            GameManager2D.current.DestroyAllDemos();
            SellTheTower();
        }
        else if (Btn_3_state == Button_3_State.Normal)
        {
            AudioManager.current.AU_TowerHUDButtons();
            SetInitialButtonStates();
            MessageBoxHandler(3, 0, 0, true);
            Btn_3_state = Button_3_State.Selected;
            GameManager2D.current.DestroyAllDemos();
            SetButton_3();
        }
    }

    /// <summary>
    /// The flag buttons act at once, with no Selected step: they flag the tower, lift the raycast
    /// restriction and close the menu.
    /// </summary>
    protected override void Button_4_OnClcik()
    {
        AudioManager.current.AU_TowerHUDFlagButton();
        GameManager2D.current.FlagDethScout(currentTower, true);
        GameManager2D.current.DisableRaycastRestrictionsForTowerHUD();
        ClickOutSide();
    }

     protected override void Button_5_OnClcik()
    {
        AudioManager.current.AU_TowerHUDFlagButton();
        GameManager2D.current.FlagSniper(currentTower, true);
        GameManager2D.current.DisableRaycastRestrictionsForTowerHUD();
        ClickOutSide();
    }

    /// <summary>
    /// Hands the current position, category and levels to GameManager2D.current. It then lifts the
    /// raycast restriction set in UpgradeTowerLevels and closes the menu through ClickOutSide,
    /// which also clears demos.
    /// </summary>
    protected override void UpgradeTower()
    {
        GameManager2D.current.UpgradingTower(worldPosition,towerCategory, levelNumber, specialUpgradeNumber, currentTower);
        GameManager2D.current.DisableRaycastRestrictionsForTowerHUD();
        ClickOutSide();
    }

    protected override void UpgradeSpecialTower()
    {
        GameManager2D.current.UpgradingSpecialTower(worldPosition,towerCategory, levelNumber, specialUpgradeNumber, currentTower);
        GameManager2D.current.DisableRaycastRestrictionsForTowerHUD();
        ClickOutSide();
    }

    /// <summary>
    /// The first parameter is a message code from 0 to 7, not a tower category, and the other two
    /// integers are not read. Code 0 is the default, 1 and 2 describe the upgrades with their
    /// costs, 3 is selling, 4 and 5 are the level LOCKED and FULL messages, and 6 and 7 are the
    /// rail ones. Any other code changes nothing.
    /// </summary>
    protected override void MessageBoxHandler(int _towerCategory, int _levelNumber, int _specialUpgradeNumber, bool _isActivate)
    {
        if (!_isActivate)
        {
            NGUITools.SetActive(MessageCostLabelWithBackground, false);
            NGUITools.SetActive(MessageCostLabel.gameObject, false);
        }
        else
        {
            switch (_towerCategory)
            {
                case 0:
                    // Only code 3 sets this flag to true. UpdateAndShowSellingAmount reads it to
                    // decide whether to keep rewriting the message box.
                    sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "WAR FACTORY";
                    NGUITools.SetActive(MessageCostLabelWithBackground, false);
                    NGUITools.SetActive(MessageCostLabel.gameObject, false);
                    MessageHeadding.text = "UPGRADE";
                    break;
                case 1:
                    sellAmountDisplayingOnMessageBox = false;
                    // The description comes from the current levelNumber, and the cost shown is
                    // the Button_1_Cost computed in StartState.
                    MessageInformation.text = TowerDescriptions2D.FACTORY[levelNumber];
                    NGUITools.SetActive(MessageCostLabelWithBackground, true);
                    NGUITools.SetActive(MessageCostLabel.gameObject, true);
                    MessageCostLabel.text = Button_1_Cost.ToString("0");
                    MessageHeadding.text = "UPGRADE";
                    break;
                case 2:
                    sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = TowerDescriptions2D.FACTORY_SNIPER[specialUpgradeNumber];
                    NGUITools.SetActive(MessageCostLabelWithBackground, true);
                    NGUITools.SetActive(MessageCostLabel.gameObject, true);
                    MessageCostLabel.text = Button_2_Cost.ToString("0");
                    MessageHeadding.text = "UPGRADE";
                    break;
                case 3:
                    sellAmountDisplayingOnMessageBox = true;
                    MessageInformation.text = "SELL TOWER";
                    MessageHeadding.text = "FACTORY";
                    // The cost label is hidden here, but the next UpdateAndShowSellingAmount call
                    // shows it again, because the flag is now true.
                    NGUITools.SetActive(MessageCostLabelWithBackground, false);
                    NGUITools.SetActive(MessageCostLabel.gameObject, false);
                    MessageCostLabel.text = string.Empty + SellingAmount();
                    break;
                case 4:
                    sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "WAR FACTORY";
                    NGUITools.SetActive(MessageCostLabelWithBackground, false);
                    NGUITools.SetActive(MessageCostLabel.gameObject, false);
                    MessageHeadding.text = "LOCKED";
                    break;
                case 5:
                    sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "WAR FACTORY";
                    NGUITools.SetActive(MessageCostLabelWithBackground, false);
                    NGUITools.SetActive(MessageCostLabel.gameObject, false);
                    MessageHeadding.text = "FULL";
                    break;
                case 6:
                    sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "RAIL FACILITY";
                    NGUITools.SetActive(MessageCostLabelWithBackground, false);
                    NGUITools.SetActive(MessageCostLabel.gameObject, false);
                    MessageHeadding.text = "LOCKED";
                    break;
                case 7:
                    sellAmountDisplayingOnMessageBox = false;
                    MessageInformation.text = "RAIL FACILITY";
                    NGUITools.SetActive(MessageCostLabelWithBackground, false);
                    NGUITools.SetActive(MessageCostLabel.gameObject, false);
                    MessageHeadding.text = "FULL";
                    break;
            }
        }
    }

    protected override void SellTheTower()
    {
        base.SellTheTower();
        GameManager2D.current.DisableRaycastRestrictionsForTowerHUD();
    }

    protected override void HandleProgressBar()
    {
        base.HandleProgressBar();
    }

    /// <summary>
    /// Only Disabled buttons are checked again, so a Normal or Selected button is not disabled here
    /// when coins drop. For example, with Button_1_Cost 150, coins rising from 120 to 160 turn
    /// button 1 from Disabled to Normal and redraw it.
    /// </summary>
    protected override void HandleRealtimeUpdate()
    {
        if (Btn_1_state == Button_1_State.Disabled)
        {
            if (availableCoins < Button_1_Cost || !GameManager2D.current.CommandCenterControlIsAvailable || !allowedForUpgrade)
            {
                Btn_1_state = Button_1_State.Disabled;
            }
            else
            {
                Btn_1_state = Button_1_State.Normal;
            }
            SetButton_1();
        }

        // Button 2 is checked again only once the attachment exists, matching
        // SetInitialButtonStates.
        if (Btn_2_state == Button_2_State.Disabled && factoryAttachement)
        {
            if (availableCoins < Button_2_Cost || !GameManager2D.current.CommandCenterControlIsAvailable || !allowedForSpecialUpgrade)
            {
                Btn_2_state = Button_2_State.Disabled;
            }
            else
            {
                Btn_2_state = Button_2_State.Normal;
            }
            SetButton_2();
        }
    }

    /// <summary>
    /// Adds up the cost of every level bought (rows 0 to levelNumber-1) and every special upgrade
    /// bought (rows 6 to 5+specialUpgradeNumber). The sum is then scaled by 0.9, the tower's health
    /// ratio and the RIG factor.
    /// </summary>
    protected override string SellingAmount()
    {
        string output = string.Empty;
        int costSum = 0;
        float ratio = currentTower.GetComponent<Tower2DFixed>().GetCurrentHealthRatio();

        for (int i = 0; i <= levelNumber - 1; i++)
        {
            costSum += TowerData.cost_FACTORY[i * 11 + GameManager2D.current.Factory_Cost];
        }

        // For example, levelNumber 2 with special 1 sums rows 0, 1 and 6. A total of 300 at half
        // health with factor 1 gives "135". With special 0 this loop is skipped, and levelNumber 0
        // adds nothing from the first loop.
        if (specialUpgradeNumber >= 1)
        {
            for (int i = 6; i <= 5 + specialUpgradeNumber; i++)
            {
                costSum += TowerData.cost_FACTORY[i * 11 + GameManager2D.current.Factory_Cost];
            }
        }

        output = (costSum * 0.9f * ratio * costModificationFactorByRIG).ToString("0");

        return output;
    }

    protected override void UpdateAndShowSellingAmount()
    {
        // FixedUpdate calls this on every physics step, so the price follows health changes while
        // the sell message is open.
        if (sellAmountDisplayingOnMessageBox)
        {
            MessageInformation.text = "SELL TOWER";
            NGUITools.SetActive(MessageCostLabelWithBackground, true);
            NGUITools.SetActive(MessageCostLabel.gameObject, true);
            MessageCostLabel.text = string.Empty + SellingAmount();
        }
        // The sell button's price label is refreshed every step, whether or not the message box
        // shows the price.
        Button_3_Cost_Label.text = SellingAmount();
    }

    protected override void SetAttachmentAvailability()
    {
        // Slot 3 of the availability array controls the attachment. This method only ever sets the
        // flag to true and never clears it.
        if (GameManager2D.current.TowerAttachmentsAvailability[3])
        {
            factoryAttachement = true;
        }
    }
}
