/*
 * Drives a tower upgrade screen for six tower types. Start reads the player's nitrus balance,
 * saved tower levels, unlocked attachments and command center specials, then fills the stat bars,
 * cost labels, buttons and check marks. Buttons call UpgradeToNextLevel or UnlockAttachment, which
 * store SelectedTowerID and open a confirmation box. ConfirmUpgrade then spends nitrus, saves
 * through the data manager, sends analytics and achievements, and redraws the affected tower and
 * all attachments. Tutorial prompts are re-evaluated every frame while the scroll panel sits near
 * x = 0. GoBack leaves the screen only when at least two command center specials are chosen.
 */
using UnityEngine;
using System;
using System.Globalization;

public class TowerUpgradeUI : MonoBehaviour
{
    /// <summary>
    /// Indexed by tower type as an int, from 0 to 5, in the same order as the rows of the cost and
    /// stat tables, so the inspector order of these elements must match.
    /// </summary>
    public TowerUpgradeLevelUpgrade[] TowerUpgradeLeves;
    public TowerProgress[] towerProgress;

    public GameObject infoBox;
    public UILabel infoBoxConfirmMsg;

    /// <summary>
    /// Tower index the open confirmation box refers to, or -1 when nothing is pending;
    /// ConfirmUpgrade does nothing to levels or attachments while it is -1.
    /// </summary>
    private int SelectedTowerID = -1;
    /// <summary>
    /// Highest tower level; each stat list therefore holds MAXUPGRADE_LEVELS + 1 values, for levels
    /// 0 through 10, while each cost row holds MAXUPGRADE_LEVELS values, for levels 0 through 9.
    /// </summary>
    public const int MAXUPGRADE_LEVELS = 10;
    //YOU CAN BUY UPGRADES IN COST OF NITRUS. SET PER TOWER PER LEVEL.
    private int[,] NextTowerUpgradeCost = new int[,]
    {
        {10,15,23,34,51,76,114,171,256,384},            //Canon Tower
        {12,18,27,41,61,91,137,205,308,461},            //Rocket Tower
        {15,23,34,51,76,114,171,256,384,577},           //Nitrus Tower
        {17,26,38,57,86,129,194,290,436,654},           //War Factory
        {20,30,45,68,101,152,228,342,513,769},          //Air Fortress
        {22,33,50,74,111,167,251,376,564,846}           //Command Center
    };
    //END

    private bool[] TowerAttachments;
    public UISprite[] AttachmentImages;
    public UISprite[] AttachmentLockImages;
    public UILabel[] lblAttachmentCost;
    /// <summary>
    /// Nitrus price of each attachment, indexed by tower, matching the price at the end of each
    /// AttachmentInfo entry; for example, tower 2 costs 125.
    /// </summary>
    private int[] TowerAttachmentCost = new int[] { 40,70,125,215,375,650 };
    public UILabel  CommandCenterToggleMsgBoxInfo;
    public GameObject CommandCenterToggleMsgBox;
    /// <summary>
    /// Set when GoBack is refused, so that closing the warning box also scrolls the panel to the
    /// command center specials.
    /// </summary>
    private bool isTwoSpecialsNotSelecrted;

    private SpringPanel _springPanel;
    public GameObject ScrollPanel;							//If this is available temporary SLIDE PANEL [LEFT-RIGHT]

    public UIImageButton[] UnlockButtons;
    /// <summary>
    /// Local copy of the saved nitrus balance, read once in Start; every purchase subtracts from it
    /// and also passes the negative amount to SetNitrous, keeping both in step.
    /// </summary>
    private int availableNitrus;

    //RIGHT SIDE STATS func defines
    //=====================================================================
    //=====================================================================
    private string[,] TowerUpgradeStats = new string[,]
    {
        {"0.0, 0.1, 0.2, 0.3, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, 1.0"                                ,"0.0, 0.0, 0.15, 0.15, 0.3, 0.3, 0.6, 0.6, 0.8, 0.8, 1.0"                ,"0.0, 0.0, 0.0, 0.2, 0.2, 0.4, 0.4, 0.6, 0.6, 0.8, 1.0",},
        {"0.0,0.1,0.2,0.3,0.4,0.5,0.6,0.7,0.8,0.9,1.0"                          ,"0.0, 0.0, 0.15, 0.15, 0.3, 0.3, 0.6, 0.6, 0.8, 0.8, 1.0"                ,"0.0,0.0,0.0,0.2,0.2,0.4,0.4,0.6,0.6,0.8,1.0"},
        {"0.0,0.1,0.2,0.3,0.4,0.5,0.6,0.7,0.8,0.9,1.0"                          ,"0.0, 0.0, 0.15, 0.15, 0.3, 0.3, 0.6, 0.6, 0.8, 0.8, 1.0"                ,"0.0,0.0,0.0,0.2,0.2,0.4,0.4,0.6,0.6,0.8,1.0",},
        {"0.0,0.1,0.2,0.3,0.4,0.5,0.6,0.7,0.8,0.9,1.0"                          ,"0.0, 0.0, 0.15, 0.15, 0.3, 0.3, 0.6, 0.6, 0.8, 0.8, 1.0"                ,"0.0,0.0,0.0,0.2,0.2,0.4,0.4,0.6,0.6,0.8,1.0",},
        {"0.0,0.1,0.2,0.3,0.4,0.5,0.6,0.7,0.8,0.9,1.0"                          ,"0.0, 0.0, 0.15, 0.15, 0.3, 0.3, 0.6, 0.6, 0.8, 0.8, 1.0"                ,"0.0,0.0,0.0,0.2,0.2,0.4,0.4,0.6,0.6,0.8,1.0",},
        {"0.0,0.1,0.2,0.3,0.4,0.5,0.6,0.7,0.8,0.9,1.0"                          ,"0.0, 0.0, 0.15, 0.15, 0.3, 0.3, 0.6, 0.6, 0.8, 0.8, 1.0"                ,"0.0,0.0,0.0,0.2,0.2,0.4,0.4,0.6,0.6,0.8,1.0",},
    };

    /// <summary>
    /// One description per tower, in the same index order as the cost and stat tables.
    /// </summary>
    private string[] TowerDescriptions = new string[]
    {
        "RAPID FIRE CANNONS WITH MEDIUM RANGE. UNLOCKS THE PROTO LASER FOR LONG RANGE HIGH POWERED BLASTS.",
        "A LONG RANGE SPLASH ATTACK GOOD AGAINST CLUSTERS AND FLYING ENEMIES. UNLOCKS THE MAGMA SEEKER FOR GLOBAL RANGE.",
        "THE WIDEST COVERAGE AND DEADLY SPLASH DAMAGE. UNLOCKS THE NITRUS VOID WHICH SLOWS ENEMIES AND BURNS THEM.",
        "PRODUCES DEATH SCOUTS, A MOBILE RAPID FIRE UNIT. UNLOCKS THE DEVASTATING SNIPER TANK EQUIPPED WITH A PROTO LASER.",
        "PRODUCES FLYING SWARMER UNITS WITH DUAL PULSE CANNONS. UNLOCKS THE GUNSHIP, A FLYING TANK EQUIPPED WITH MAGMA SEEKER AND DUAL CANNONS.",
        "PRODUCES GOLD AND NITRUS. UNLOCKS THE IMPACT DRIVE, THE MOST POWERFUL ATTACK IN YOUR ARSENAL."

    };
    //END
    private string[] AttachmentInfo = new string[]
    {
"PROTO LASER|LONG RANGE HIGH POWER ATTACK|40",      
"MAGMA SEEKER|SPLASH ATTACK WITH INFINITE RANGE|70", 
"E.M. VOID|FREEZES AND BURNS MAGMA LIFE FORMS|125",  
"SNIPER|LONG RANGE TANK MOUNTED WITH PROTO LASER|215",
"GUN SHIP|FLYING ARSENAL EQUIPPED WITH MAGMA SEEKER AND DUAL PULSE CANNONS|375",
"IMPACT DRIVE|SUMMON A NITRUS METEOR STRIKE, CAUSING CATASTROPHIC DAMAGE|650"
    };

    //COMMAND CENTER INSTATIATE
    public GameObject CommandCenterImpactDrive;
    public UILabel lblAvailableNitrus;
    //END

    private bool isAttachmentSelected;
    //NEW TUTORIAL
    public GameObject Tute_Message1;
    public GameObject Tute_Message2;
    /// <summary>
    /// Selects which of the two tutorial prompts DoTuteMsg evaluates.
    /// </summary>
    private enum TutorialMsgs
    {
        MAKETHEM_STRONGER,
        ATTACHMENTS
    }

    /// <summary>
    /// Set true by UnlockAttachment and false by UpgradeToNextLevel; while true, SetTowerUpgrades
    /// forces callFromStart back to true before passing it to SetUpgradeLevel.
    /// </summary>
    private bool callFromUpgrade;
    /// <summary>
    /// Passed as the last argument of SetUpgradeLevel; Start sets it to true, and ConfirmUpgrade
    /// clears it just before redrawing the selected tower.
    /// </summary>
    private bool callFromStart;

    /// <summary>
    /// Shows a tutorial prompt only while its saved flag is still false. It also overrides the
    /// value just drawn: it calls SetNextUpgradeCost(-1) on the cannon tower's row, and it sets the
    /// first attachment's cost label to "FREE". For that reason, callers run it after the code that
    /// writes those labels.
    /// </summary>
    private void DoTuteMsg(TutorialMsgs msg)
    {
        switch (msg)
        {
            case TutorialMsgs.MAKETHEM_STRONGER:
                if (ApplicationManager.current.dataManager.is_Tute_TowerIsUpgradedPerSlot)
                {
                    Tute_Message1.SetActive(false);
                }
                else
                {
                    Tute_Message1.SetActive(true);
                    // Only Start reads this flag, to play the reward sound once after both prompts
                    // have been checked.
                    SFX_play = true;
                    TowerUpgradeLeves[0].SetNextUpgradeCost(-1);
                }
                break;
            case TutorialMsgs.ATTACHMENTS:
                if (ApplicationManager.current.dataManager.is_Tute_TowerAttachmentIsUnlockedPerSlot)
                {
                    Tute_Message2.SetActive(false);
                }
                else
                {
                    Tute_Message2.SetActive(true);
                    SFX_play = true;
                    lblAttachmentCost[0].text = "FREE";
                }
                break;
        }
    }

    /// <summary>
    /// Rebuilds the attachment slots from the saved unlock flags. Each slot gets its cost label,
    /// and its unlock button is enabled only when the player can afford it. An unlocked slot
    /// switches to its unlocked sprite and hides its lock image and unlock button. The loop runs
    /// over the saved flag array, so every UI array must be at least that long.
    /// </summary>
    private void InitiateAttachments()
    {
        // The impact drive collider starts disabled on every rebuild, and only the unlocked case 5
        // turns it back on.
        CommandCenterImpactDrive.GetComponent<Collider>().enabled = false;

        TowerAttachments = ApplicationManager.current.dataManager.GetTowerAttachments();


        for (int i = 0; i < TowerAttachments.Length; i++)
        {
            // A slot with the same cost as the balance stays buyable; for example, with 70 nitrus,
            // slot 1 (costing 70) is enabled but slot 2 (costing 125) is not.
            int tempCost = TowerAttachmentCost[i];
            lblAttachmentCost[i].text = tempCost.ToString();

            //set BTN enable/disable
            if (availableNitrus < tempCost)
            {
                UnlockButtons[i].isEnabled = false;
            }
            else
            {
                UnlockButtons[i].isEnabled = true;
            }
            //END


            if (TowerAttachments[i].Equals(true))
            {
                // Each unlocked index gets its own sprite name; apart from that, every case hides
                // the lock and the button in the same way.
                switch (i)
                {
                    case 0:
                        AttachmentImages[i].spriteName = "BTN_ProtoLaser";
                        AttachmentLockImages[i].gameObject.SetActive(false);
                        UnlockButtons[i].gameObject.SetActive(false);
                        break;
                    case 1:
                        AttachmentImages[i].spriteName = "BTN_MagmaSeeker";
                        AttachmentLockImages[i].gameObject.SetActive(false);
                        UnlockButtons[i].gameObject.SetActive(false);
                        break;
                    case 2:
                        AttachmentImages[i].spriteName = "BTM_EMVoid";
                        AttachmentLockImages[i].gameObject.SetActive(false);
                        UnlockButtons[i].gameObject.SetActive(false);
                        break;
                    case 3:
                        AttachmentImages[i].spriteName = "BTN_HeavyRail";
                        AttachmentLockImages[i].gameObject.SetActive(false);
                        UnlockButtons[i].gameObject.SetActive(false);
                        break;
                    case 4:
                        AttachmentImages[i].spriteName = "BTN_GunShip";
                        AttachmentLockImages[i].gameObject.SetActive(false);
                        UnlockButtons[i].gameObject.SetActive(false);
                        break;
                    case 5:
                        AttachmentImages[i].spriteName = "BTN_NitrusImpactDrive";
                        AttachmentLockImages[i].gameObject.SetActive(false);
                        UnlockButtons[i].gameObject.SetActive(false);

                        // Only once the sixth attachment is unlocked does the command center's
                        // impact drive object respond to input.
                        CommandCenterImpactDrive.GetComponent<Collider>().enabled = true;

                        break;
                }
            }

        }
        // During the attachment tutorial, the first slot's button is enabled even when the balance
        // is below 40, because ConfirmUpgrade grants that first unlock without charging.
        if (!ApplicationManager.current.dataManager.is_Tute_TowerAttachmentIsUnlockedPerSlot && !TowerAttachments[0])
        {
            UnlockButtons[0].isEnabled = true;
        }
    }

    private void Awake()
    {
    }

    /// <summary>
    /// The order of calls matters. The balance must be read before the upgrades and attachments are
    /// drawn, because button states compare costs against it. The tutorial prompts must run last so
    /// that their overrides replace the labels just drawn.
    /// </summary>
    private void Start()
    {
        // The spring panel may be absent, and Update, UpgradeToNextLevel and
        // CommandCenterToggleMsgBoxClose each check it for null before using it.
        _springPanel = ScrollPanel.GetComponent<SpringPanel>();
        availableNitrus = ApplicationManager.current.dataManager.NitrousPerSlot;
        //NEW TUTORIAL
        ApplicationManager.current.dataManager.is_Tute_TowerUpgradesOpenedForFirstTimePerSlot = true;
        // Marks this first draw so that SetUpgradeLevel receives true for every tower.
        callFromStart = true;
        // The parameterless overload draws all six towers with their stat bars.
        initTowerUpgrades();
        //NEW TUTORIAL
        InitiateAttachments();

        //COMMAND CENTER INIT

        isTimeGateSelected = ApplicationManager.current.dataManager.GetCommandCenter_SpecialAvailability(DataManager.COMMAND_CENTER_SPECIALS.TIMEGATE);
        // The three selection flags come from saved data, and the check marks and the GoBack rule
        // are both based on them.
        isHealingSelected = ApplicationManager.current.dataManager.GetCommandCenter_SpecialAvailability(DataManager.COMMAND_CENTER_SPECIALS.HEALING);
        isImpactDriveSelected = ApplicationManager.current.dataManager.GetCommandCenter_SpecialAvailability(DataManager.COMMAND_CENTER_SPECIALS.IMPACTDRIVE);

        SetCommandCenterAttachmentAvialability();
        lblAvailableNitrus.text = availableNitrus.ToString();
        //END

        //NEW TUTORIAL
        DoTuteMsg(TutorialMsgs.MAKETHEM_STRONGER);
        // Both prompts are checked before SFX_play is read, so the sound plays once if either
        // prompt is shown.
        DoTuteMsg(TutorialMsgs.ATTACHMENTS);

        if (SFX_play)
        {
            AudioManagerTowerUpgrade.current.AU_RewardUnlock();
        }

        // On small devices the menu is enlarged by 20 percent and moved down by 22.5 units in its
        // parent's space.
        if (ApplicationManager.current.isSmallDevice)
        {
            scaleMenu.localScale *= 1.2f;
            scaleMenu.localPosition += new Vector3(0f, -22.5f, 0);
        }
    }

    /// <summary>
    /// Re-evaluates the tutorial prompts on every frame, and hides both of them whenever the spring
    /// panel's target is away from x = 0.
    /// </summary>
    private void Update()
    {
        //NEW TUTORIAL
        if (_springPanel != null)
        {
            // A prompt appears only while its tutorial step is still pending and the panel target
            // lies strictly between -5 and 5; for example, a target of 520 hides it.
            if (!ApplicationManager.current.dataManager.is_Tute_TowerIsUpgradedPerSlot && _springPanel.target.x > -5f && _springPanel.target.x < 5f)
            {
                DoTuteMsg(TutorialMsgs.MAKETHEM_STRONGER);
            }
            else
            {
                Tute_Message1.SetActive(false);
            }

            if (!ApplicationManager.current.dataManager.is_Tute_TowerAttachmentIsUnlockedPerSlot && _springPanel.target.x > -5f && _springPanel.target.x < 5f)
            {
                DoTuteMsg(TutorialMsgs.ATTACHMENTS);
            }
            else
            {
                Tute_Message2.SetActive(false);
            }
        }
    }

//COMMAND CENTER SPECIALS
//=========================================================
    public UISprite TimeGateCheck;
    public UISprite HealingCheck;
    public UISprite ImpactDriveCheck;

    /// <summary>
    /// These three flags mirror the saved command center special choices, and GoBack requires at
    /// least two of them to be true.
    /// </summary>
    private bool isTimeGateSelected;
    private bool isHealingSelected;
    private bool isImpactDriveSelected;

    /// <summary>
    /// Shows or hides each check mark to match the selection flags, and resets the impact drive
    /// mark's sprite to "Mark_check" each time.
    /// </summary>
    private void SetCommandCenterAttachmentAvialability()
    {
        //time gate
        TimeGateCheck.gameObject.SetActive(isTimeGateSelected);
        //healing
        HealingCheck.gameObject.SetActive(isHealingSelected);
        //impact drive
        ImpactDriveCheck.spriteName = "Mark_check";
        ImpactDriveCheck.gameObject.SetActive(isImpactDriveSelected);
    }
    //END


    //COMMAND CONTROLS
    //==================================================
    protected void ChooseCommandCenterSpecial(GameObject obj)
    {
        AudioManagerTowerUpgrade.current.AU_ButtonClick();
        // The button's name without its first four characters is used as the switch key; for
        // example, a name such as "BTN_Health" gives "Health". Names that match no case leave the
        // selections unchanged.
        string pressedBTN = obj.name.Substring(4,(obj.name.Length-4));

        switch(pressedBTN)
            {
            case "Health":
                // Each special toggles only when the other two are not both on. For example, with
                // time gate and impact drive both on, pressing Health shows the warning and leaves
                // healing unchanged.
                if (isOtherTwoAlreadySelected(isTimeGateSelected, isImpactDriveSelected))
                {
                    ShowOnlySelectTwoItemsMsg();
                }
                else
                {
                    isHealingSelected = !isHealingSelected;
                    ApplicationManager.current.dataManager.SetCommandCenter_SpecialAvailability(DataManager.COMMAND_CENTER_SPECIALS.HEALING, isHealingSelected);
                }
                break;
            case "TimeGate":
                if (isOtherTwoAlreadySelected(isHealingSelected, isImpactDriveSelected))
                {
                    ShowOnlySelectTwoItemsMsg();
                }
                else
                {
                    isTimeGateSelected = !isTimeGateSelected;
                    ApplicationManager.current.dataManager.SetCommandCenter_SpecialAvailability(DataManager.COMMAND_CENTER_SPECIALS.TIMEGATE, isTimeGateSelected);
                }
                break;
            case "Impulse":
                if (isOtherTwoAlreadySelected(isTimeGateSelected, isHealingSelected))
                {
                    ShowOnlySelectTwoItemsMsg();
                }
                else
                {
                    isImpactDriveSelected = !isImpactDriveSelected;
                    ApplicationManager.current.dataManager.SetCommandCenter_SpecialAvailability(DataManager.COMMAND_CENTER_SPECIALS.IMPACTDRIVE, isImpactDriveSelected);
                }
                break;
        }

        // The check marks are refreshed after every press, whether or not the selection changed.
        SetCommandCenterAttachmentAvialability();
    }

    /// <summary>
    /// Returns true only when both flags are true.
    /// </summary>
    private bool isOtherTwoAlreadySelected(bool opt1, bool opt2)
    {
        bool ret = false;
        ret = (opt1 && opt2) ? true : false;
        return ret;
    }

    /// <summary>
    /// The bracketed hex codes are inline colour tags that tint the words between them in the
    /// label.
    /// </summary>
    private void ShowOnlySelectTwoItemsMsg()
    {
        CommandCenterToggleMsgBoxInfo.text = "Only [0fffff]TWO ATTACHMENTS[ffffff] can be equipped. Please unselect one before selecting this.".ToUpper();
        CommandCenterToggleMsgBox.SetActive(true);

        AudioManagerTowerUpgrade.current.AU_Warning();
    }

    //TOWER CONTROLS
    //====================================================
    
    /*
     A reset has been done because the 2D scroll view transition was heavy and required a lot of calculations which effected on to the game. 
     */
    private void initTowerUpgrades(int towerID)
    {
        // Redraws every tower but animates only the selected one. Any index outside 0 to 5,
        // including -1, matches no case, so nothing is redrawn.
        switch (towerID)
        {
            case 0:
                SetTowerUpgrades(DataManager.TOWER_TYPE.CANNON, true);
                SetTowerUpgrades(DataManager.TOWER_TYPE.ROCKET, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.NITRUS_CANNON, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.WAR_FACTORY, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.AIR_FORTRESS, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.COMMAND_CENTER, false);
                break;
            case 1:
                SetTowerUpgrades(DataManager.TOWER_TYPE.ROCKET, true);
                SetTowerUpgrades(DataManager.TOWER_TYPE.CANNON, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.NITRUS_CANNON, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.WAR_FACTORY, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.AIR_FORTRESS, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.COMMAND_CENTER, false);
                break;
            case 2:
                SetTowerUpgrades(DataManager.TOWER_TYPE.NITRUS_CANNON, true);
                SetTowerUpgrades(DataManager.TOWER_TYPE.CANNON, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.ROCKET, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.WAR_FACTORY, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.AIR_FORTRESS, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.COMMAND_CENTER, false);
                break;
            case 3:
                SetTowerUpgrades(DataManager.TOWER_TYPE.WAR_FACTORY, true);
                SetTowerUpgrades(DataManager.TOWER_TYPE.CANNON, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.ROCKET, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.NITRUS_CANNON, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.AIR_FORTRESS, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.COMMAND_CENTER, false);
                break;
            case 4:
                SetTowerUpgrades(DataManager.TOWER_TYPE.AIR_FORTRESS, true);
                SetTowerUpgrades(DataManager.TOWER_TYPE.CANNON, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.ROCKET, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.NITRUS_CANNON, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.WAR_FACTORY, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.COMMAND_CENTER, false);
                break;
            case 5:
                SetTowerUpgrades(DataManager.TOWER_TYPE.COMMAND_CENTER, true);
                SetTowerUpgrades(DataManager.TOWER_TYPE.CANNON, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.ROCKET, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.NITRUS_CANNON, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.WAR_FACTORY, false);
                SetTowerUpgrades(DataManager.TOWER_TYPE.AIR_FORTRESS, false);
                break;
        }
    }

    /*
     Setting all the tower upgrades at the starting. 
     */
    private void initTowerUpgrades()
    {
        // Draws all six towers with their stat bars enabled, as Start requires.
        SetTowerUpgrades(DataManager.TOWER_TYPE.CANNON, true);
        SetTowerUpgrades(DataManager.TOWER_TYPE.ROCKET, true);
        SetTowerUpgrades(DataManager.TOWER_TYPE.NITRUS_CANNON, true);
        SetTowerUpgrades(DataManager.TOWER_TYPE.WAR_FACTORY, true);
        SetTowerUpgrades(DataManager.TOWER_TYPE.AIR_FORTRESS, true);
        SetTowerUpgrades(DataManager.TOWER_TYPE.COMMAND_CENTER, true);
       
    }

    //============================================================
    private void SetTowerUpgrades( DataManager.TOWER_TYPE towerType , bool considerAnimation)
    {
        // Reads the saved level. The stat lists contain indices from 0 to MAXUPGRADE_LEVELS, so a
        // level above that skips the whole block.
        int towerLevel = ApplicationManager.current.dataManager.GetTowerUpgradeLevel((int)towerType);

        if(towerLevel <= MAXUPGRADE_LEVELS)
        {
            // For each of the three stats, the code picks the values for the current, previous and
            // next level from that stat's comma list. For example, at level 3 the first stat gives
            // 0.3 for the current value, 0.2 for the previous one and 0.4 for the next one.
            for (int i = 0; i < 3; i++) //only 3 stats we have to update
            {
                string temp = TowerUpgradeStats[(int)towerType, i];
                string[] temp2 = temp.Split(',');
                string temp3 = temp2[towerLevel];
                // Parsing uses the invariant culture so that the '.' in the tables reads as a
                // decimal point whatever the device locale; the default float style also accepts
                // the spaces after the commas.
                float currentVal = float.Parse(temp3, CultureInfo.InvariantCulture);

                float prevVal = 0.0f;
                float nextVal = currentVal;

                // At level 0 there is no earlier entry, so the previous value stays 0.
                if(towerLevel > 0)
                {
                    string temp4 = temp2[towerLevel - 1];
                    prevVal = float.Parse(temp4, CultureInfo.InvariantCulture);
                }

                // Below the top level, the next value and the cost come from index towerLevel; for
                // example, the cannon tower at level 3 costs 34. At level 10 the next value equals
                // the current value and the cost group is closed.
                if (towerLevel < MAXUPGRADE_LEVELS)
                {
                    string temp4 = temp2[towerLevel + 1];
                    nextVal = float.Parse(temp4, CultureInfo.InvariantCulture);

                    //update the cost
                    int cost = NextTowerUpgradeCost[(int)towerType , towerLevel];
                    TowerUpgradeLeves[(int)towerType].SetNextUpgradeCost(cost);

                    // Disables the upgrade button when the cost is higher than the balance; a cost
                    // equal to the balance leaves it usable.
                    if(cost > availableNitrus)                      //lets disable the upgrade button
                    {
                        TowerUpgradeLeves[(int)towerType].DisableBtnUpgrade();
                    }
                }
                else
                {
                    //if lvl towerlevel = maxlevel , remove the cost
                    TowerUpgradeLeves[(int)towerType].DisableBtnUpgrade();
                    TowerUpgradeLeves[(int)towerType].CloseCostGroup();
                }

                // After an attachment unlock, callFromStart becomes true again here, even though
                // ConfirmUpgrade cleared it.
                if(callFromUpgrade)
                {
                    callFromStart = true;
                }
                // Towers drawn without animation still get their cost and button state updated;
                // only the stat bars are skipped.
                if(considerAnimation)
                    TowerUpgradeLeves[(int)towerType].SetUpgradeLevel( i , currentVal , nextVal , prevVal,callFromStart);
            }

            // During the first-upgrade tutorial, the cannon tower's button at level 0 is enabled
            // regardless of the balance, because ConfirmUpgrade makes that upgrade free.
            if(!ApplicationManager.current.dataManager.is_Tute_TowerIsUpgradedPerSlot && (int)towerType == 0 && towerLevel == 0)
            {
                //NEW TUTORIAL
                TowerUpgradeLeves[(int)towerType].EnableBtnUpgrade();
            }
        }
    }

    protected void UpgradeToNextLevel(GameObject ob)
    {
        AudioManagerTowerUpgrade.current.AU_ButtonClick();
        //find the respective tower ID
        string temp = ob.transform.parent.transform.parent.name.Substring("TowerUpgrade_".Length,2);
        // The tower number is the two characters after "TowerUpgrade_" in the grandparent object's
        // name, counted from 1. For example, "TowerUpgrade_03" gives a towerID of 2.
        int towerID = int.Parse(temp) - 1;
        
        //store the ID and show an alert box
        SelectedTowerID = towerID;

        Vector3 tempPos = ob.transform.position;

        if(_springPanel != null)
        {
            // A button left of the world origin shifts the panel target right by 520 so that the
            // tower stays in view behind the confirmation box.
            if(tempPos.x < 0)                                       //means we are showing a left aligned object
            {
                _springPanel.enabled = true;
                float targetX =  _springPanel.target.x + 520;
                _springPanel.target = new Vector3(targetX, 0, 0);
            }
        }


        // Clearing this flag keeps callFromStart false during the redraw that follows
        // confirmation.
        callFromUpgrade = false;

        ShowInfoBox("YOU ARE UPGRADING THE TOWER TO THE NEXT LEVEL! \n\nCONFIRM?");
    }

    //this is for message box
    protected void ConfirmUpgrade()
    {
        // The ID is copied because both branches below reset SelectedTowerID to -1, while the
        // redraw near the end still needs it.
        int tempSelectedTowerID = SelectedTowerID;
        int levelNumber = ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot;

        // An attachment is handled only when UnlockAttachment set the flag. Otherwise a pending
        // tower upgrade is applied.
        if (isAttachmentSelected && SelectedTowerID != -1) //attachment unlock
        {
            AudioManagerTowerUpgrade.current.AU_ConfirmUnlock();
            //if has unlocked, its time to set unlock of the unlock button
            //set unlock attachment
            int nitrusCutdown = TowerAttachmentCost[SelectedTowerID];
            // The tutorial's first cannon attachment is unlocked without charging nitrus, and it
            // also marks that tutorial step as done.
            if (!ApplicationManager.current.dataManager.is_Tute_TowerAttachmentIsUnlockedPerSlot && SelectedTowerID == 0)
            {
                HandleUnlockAttachmentAchievement();
                ApplicationManager.current.dataManager.SetTowerAttachments(SelectedTowerID);
                GetTowerUpgradeGameAnalytics(SelectedTowerID, false, 0);
                SelectedTowerID = -1;
                isAttachmentSelected = false;
                ApplicationManager.current.dataManager.is_Tute_TowerAttachmentIsUnlockedPerSlot = true;
            }
            else if (availableNitrus >= nitrusCutdown)
            {
                // A paid unlock happens only if the balance covers the price. Otherwise nothing is
                // saved, and closing the box below clears the selection.
                HandleUnlockAttachmentAchievement();
                ApplicationManager.current.dataManager.SetTowerAttachments(SelectedTowerID);
                availableNitrus -= nitrusCutdown;
                ApplicationManager.current.dataManager.SetNitrous(-nitrusCutdown);
                lblAvailableNitrus.text = availableNitrus.ToString();
                GetTowerUpgradeGameAnalytics(SelectedTowerID, false, 0);
                SelectedTowerID = -1;
                isAttachmentSelected = false;
            }
        }
        else if(SelectedTowerID != -1)
        {
            // This path does not compare the cost with the balance; it relies on SetTowerUpgrades
            // having disabled unaffordable upgrade buttons.
            AudioManagerTowerUpgrade.current.AU_ConfirmUpgrade();
            int prevLevel = ApplicationManager.current.dataManager.GetTowerUpgradeLevel(SelectedTowerID);

            //NEW TUTORIAL
            if(!ApplicationManager.current.dataManager.is_Tute_TowerIsUpgradedPerSlot && SelectedTowerID == 0 && prevLevel == 0)
            {
                //special tutorial tower
                ApplicationManager.current.dataManager.SaveTowerLevelOnType(SelectedTowerID , (++prevLevel));
                // The tutorial upgrade from level 0 to 1 is saved without deducting nitrus.
                ApplicationManager.current.dataManager.is_Tute_TowerIsUpgradedPerSlot = true;
            }
            else if (prevLevel < MAXUPGRADE_LEVELS)
            {
                // The cost is read at the old level before the level is increased. For example,
                // going from level 9 to 10 on the cannon tower costs 384, after which the
                // achievement check sees 10.
                int nitrusCutdown = NextTowerUpgradeCost[SelectedTowerID, prevLevel];
                ApplicationManager.current.dataManager.SaveTowerLevelOnType(SelectedTowerID , (++prevLevel));

                availableNitrus -= nitrusCutdown;
                ApplicationManager.current.dataManager.SetNitrous(-nitrusCutdown);

                lblAvailableNitrus.text = availableNitrus.ToString();
                HandleFullUpgradeAchievement(prevLevel);
            }

            // The progress display, analytics and ID reset run even when the tower was already at
            // the top level and nothing was saved.
            towerProgress[SelectedTowerID].InitTowerProgress();

            GetTowerUpgradeGameAnalytics(SelectedTowerID, true, prevLevel);

            SelectedTowerID = -1;
        }

        callFromStart = false;
        // Redraws only the tower that was confirmed, animating it; after an attachment unlock this
        // refreshes that tower's upgrade row as well.
        initTowerUpgrades(tempSelectedTowerID);

        //SLOT Upgrades
        InitiateAttachments();

        // The tutorial checks run after InitiateAttachments so that their "FREE" label and cost
        // override are not overwritten.
        DoTuteMsg(TutorialMsgs.ATTACHMENTS);
        DoTuteMsg(TutorialMsgs.MAKETHEM_STRONGER);

        CloseInforBox_Methode();

    }

    //game analytics
    protected void GetTowerUpgradeGameAnalytics(int towerID, bool upgrade,int level)
    {
        string id = string.Empty;
        // The event name comes from SelectedTowerID, so it must still hold the tower index when
        // this runs; any other value, including -1, is reported as "CANNON".
        switch (SelectedTowerID)
        {
            case 0: id = "CANNON"; break;
            case 1: id = "SPLASH ROCKET"; break;
            case 2: id = "NITRUS"; break;
            case 3: id = "WAR FACTORY"; break;
            case 4: id = "FLYING FORTRESS"; break;
            case 5: id = "COMMAND CENTER"; break;
            default: id = "CANNON"; break;
        }

        // An upgrade sends two design events: one with the level in its name, and one that carries
        // the level, the last level played and the current nitrus balance as values.
        if(upgrade)
        {
            GA.API.Design.NewEvent("TOWER_UPGRADE_" + id + "_" + level.ToString());
            GA.API.Design.NewEvent("TOWER_UPGRADE_"+id , level , ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot , ApplicationManager.current.dataManager.NitrousPerSlot);
        }
        else
        {
            GA.API.Design.NewEvent("TOWER_ATTACHMENT_UNLOCK_" + id, level, ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot, ApplicationManager.current.dataManager.NitrousPerSlot);
        }
    }

    //ACHIVEMENTS
    protected void HandleFullUpgradeAchievement(int levelNumber)
    {
        // Only reaching MAXUPGRADE_LEVELS awards the tower's full-upgrade achievement, and
        // SelectedTowerID chooses which one.
        if(levelNumber >= MAXUPGRADE_LEVELS)
        {
            switch(SelectedTowerID)
            {
                case 0: DataManager.current.SetAchivement("T1_Upgrade_CANNON_Tower_Completely"); break;
                case 1: DataManager.current.SetAchivement("T2_Upgrade_ROCKET_Tower_Completely"); break;
                case 2: DataManager.current.SetAchivement("T3_Upgrade_NITRUS_Tower_Completely"); break;
                case 3: DataManager.current.SetAchivement("T4_Upgrade_WAR_FACTORY_Completely"); break;
                case 4: DataManager.current.SetAchivement("T5_Upgrade_AIR_FORTRESS_Completely"); break;
                case 5: DataManager.current.SetAchivement("T6_Upgrade_COMMAND_CENTER_Completely"); break;
            }
        }
    }

    /// <summary>
    /// Awards the attachment achievement for SelectedTowerID; any index outside 0 to 5 awards
    /// nothing.
    /// </summary>
    protected void HandleUnlockAttachmentAchievement()
    {
         switch(SelectedTowerID)
         {
             case 0: DataManager.current.SetAchivement("T1_Unlock_Attachments_for_CANNON_TOWER"); break;
             case 1: DataManager.current.SetAchivement("T2_Unlock_Attachments_for_ROCKET_TOWER"); break;
             case 2: DataManager.current.SetAchivement("T3_Unlock_Attachments_for_NITRUS_TOWER"); break;
             case 3: DataManager.current.SetAchivement("T4_Unlock_Attachments_for_WAR_FACTORY"); break;
             case 4: DataManager.current.SetAchivement("T5_Unlock_Attachments_for_AIR_FORTRESS"); break;
             case 5: DataManager.current.SetAchivement("T6_Unlock_Attachments_for_COMMAND_CENTER"); break;
         }
    }

    //close the confirmation message on the tower upgrade
    protected void CloseInforBox_Methode()
    {
        // Closing the box always drops the pending selection, so a cancelled or unaffordable
        // request cannot be confirmed later.
        SelectedTowerID = -1;
        isAttachmentSelected = false;
        infoBox.SetActive(false);
    }

    /// <summary>
    /// The same reset as CloseInforBox_Methode, preceded by a click sound for button use.
    /// </summary>
    protected void CloseInfoBox()
    {
        AudioManagerTowerUpgrade.current.AU_ButtonClick();
        CloseInforBox_Methode();
    }

    protected void UnlockAttachment(GameObject ob)
    {
        AudioManagerTowerUpgrade.current.AU_ButtonClick();
        //find the respective tower ID
        string temp = ob.transform.parent.name.Substring("TowerUpgrade_".Length, 2);
        // Here the name comes from the button's direct parent, one level higher than for upgrades,
        // and "TowerUpgrade_05" gives a towerID of 4.
        int towerID = int.Parse(temp) - 1;
        string strSpecialName = string.Empty;
        isAttachmentSelected = true;
        //store the ID and show an alert box
        SelectedTowerID = towerID;
        switch(towerID)
        {
            case 0: strSpecialName = "You are about to unlock the [0fffff]PROTO LASER[ffffff] attachment! \n\nconfirm?".ToUpper(); break;
            case 1: strSpecialName = "You are about to unlock the [0fffff]MAGMA SEEKER[ffffff] attachment! \n\nconfirm?".ToUpper(); break;
            case 2: strSpecialName = "You are about to unlock the [0fffff]ELECTRO MAGNETIC VOID[ffffff] attachment! \n\nconfirm?".ToUpper(); break;
            case 3: strSpecialName = "You are about to unlock the [0fffff]HEAVY RAIL TANK[ffffff] attachment! \n\nconfirm?".ToUpper(); break;
            case 4: strSpecialName = "You are about to unlock the [0fffff]GUNSHIP[ffffff] attachment! \n\nconfirm?".ToUpper(); break;
            case 5: strSpecialName = "You are about to unlock the [0fffff]impact drive[ffffff] attachment! \n\nconfirm?".ToUpper(); break;


        };

        // Causes the redraw after confirmation to pass true as SetUpgradeLevel's last argument.
        callFromUpgrade = true;
        ShowInfoBox(strSpecialName);
    }


    //COMMON
    private void ShowInfoBox(string confirmMsg)
    {
        // Sets the text before showing the box so that it never opens with the previous message.
        infoBoxConfirmMsg.text = confirmMsg;
        infoBox.SetActive(true);
    }

//GO BACK
//========================================================================
    protected void GoBack()
    {
        // Any open confirmation box is closed first, which also clears the pending selection.
        CloseInfoBox();
        // The scene loaded depends on the DLC flag, and leaving is allowed only with two or more
        // specials chosen.
        if (CheckTwoCommandCenterSpecialsSelected())
        {
            if (ApplicationManager.IS_DLC1_SELECTED)
            {
                Application.LoadLevel("CampaignUI_DLC1");
            }
            else
            {
                Application.LoadLevel("CampaignUI");
            }
            AudioManagerTowerUpgrade.current.AU_ButtonClick();
        }
        else
        {
            isTwoSpecialsNotSelecrted = true;
            ShowSelectTwoItemsMsg();
        }
    }

    /// <summary>
    /// The bracketed hex codes tint the highlighted words in the label text.
    /// </summary>
    private void ShowSelectTwoItemsMsg()
    {
        CommandCenterToggleMsgBoxInfo.text = "YOU NEED TO SELECT [0fffff]TWO[FFFFFF] COMMAND CENTER [0fffff]ATTACHMENTS[FFFFFF] TO CONTINUE.".ToUpper();
        CommandCenterToggleMsgBox.SetActive(true);

        AudioManagerTowerUpgrade.current.AU_Warning();
    }
    protected void CommandCenterToggleMsgBoxClose()
    {
        AudioManagerTowerUpgrade.current.AU_ButtonClick();
        CommandCenterToggleMsgBox.SetActive(false);
        // After a refused GoBack, closing the warning moves the panel to a fixed x position and
        // clears the flag, so later closes don't scroll.
        if (isTwoSpecialsNotSelecrted)
        {
            isTwoSpecialsNotSelecrted = false;
            if (_springPanel != null)
            {
                _springPanel.enabled = true;
                _springPanel.target = new Vector3(-2617, 0, 0);
            }
        }
    }

    /// <summary>
    /// Counts the true flags, and any count of two or more passes; for example, time gate plus
    /// healing gives 2 and returns true.
    /// </summary>
    private bool CheckTwoCommandCenterSpecialsSelected()
    {
        bool ret = false;
        int count = 0;
        count += (isTimeGateSelected) ? 1 : 0;
        count += (isHealingSelected) ? 1 : 0;
        count += (isImpactDriveSelected) ? 1 : 0;

        if(count >= 2)
        {
            ret = true;
        }
        return ret;
    }

    //Garbage-col when level end
    //============================
    private void OnDestroy()
    {
        // Clears the inspector references when this component is destroyed.
        TowerUpgradeLeves = null;
        towerProgress = null;
        infoBox = null;
        infoBoxConfirmMsg = null;
        AttachmentImages = null;
        AttachmentLockImages = null;
        lblAttachmentCost = null;
        CommandCenterToggleMsgBox = null;
        CommandCenterToggleMsgBoxInfo = null;
        ScrollPanel = null;
        UnlockButtons = null;
        TimeGateCheck = null;
        HealingCheck = null;
        ImpactDriveCheck = null;
        CommandCenterImpactDrive = null;
        lblAvailableNitrus = null;
        Tute_Message1 = null;
        Tute_Message2 = null;
        scaleMenu = null;
    }

    /// <summary>
    /// The transform that Start scales and moves on small devices.
    /// </summary>
    public Transform scaleMenu;
    /// <summary>
    /// Stays false unless DoTuteMsg shows a prompt.
    /// </summary>
    private bool SFX_play;
}
