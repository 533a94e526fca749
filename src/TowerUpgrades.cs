/*
 * Runs the tower upgrade screen. Start draws each tower's three rows of upgrade buttons from a
 * fixed level string, then fills the descriptions, the attachment locks and the command center
 * special checks, and shows the tutorial hints. A click on an upgrade or attachment button fills
 * one shared info box from TowerUpgradeInfo or AttachmentInfo, stores the choice in UpgadeTowerID,
 * AttribTypeID, UpgradeLevelID and NitrusCost, and may scroll the spring panel. ConfirmUpgrade
 * acts on that stored choice: it spends nitrus through the data manager, or lets a first tutorial
 * purchase through free, and then clears the choice. Turning on a command center special is
 * refused while the other two are on, and GoBack leaves only when at least two are on.
 */
using UnityEngine;
using System;

public class TowerUpgrades : MonoBehaviour {

    /// <summary>
    /// Holds the chosen tower's enum index for a tower upgrade, or the attachment index 0 to 5
    /// after DoAttachmentUnlock; -1 means nothing is chosen.
    /// </summary>
    public int UpgadeTowerID = -1;
    public int AttribTypeID = -1;
    /// <summary>
    /// Equals 6 minus the two digits read from the clicked button's name, so it runs 1 to 5 for
    /// digits 5 down to 1; ConfirmUpgrade upgrades a tower only when this is above 0.
    /// </summary>
    public int UpgradeLevelID = -1; //index + 1 in ids

     /// <summary>
     /// Indexed by the integer value of DataManager.TOWER_TYPE, so the array order must match the
     /// enum order.
     /// </summary>
     public GameObject[] Towers;
    public GameObject InfoBox;
    public TweenScale InfoBoxScale;

    public TweenScale CommandCenterSpecialInfoBoxScale;

    public UILabel[] TowerDescriptionsLabels;

    /// <summary>
    /// Start copies these texts into TowerDescriptionsLabels by position, so there must be at least
    /// as many texts as labels.
    /// </summary>
    private string[] TowerDescriptions = new string[]{
        "RAPID FIRE CANNONS WITH MEDIUM RANGE. UNLOCKS THE PROTO LASER FOR LONG RANGE HIGH POWERED BLASTS.",
        "A LONG RANGE SPLASH ATTACK GOOD AGAINST CLUSTERS AND FLYING ENEMIES. UNLOCKS THE MAGMA SEEKER FOR GLOBAL RANGE.",
        "THE WIDEST COVERAGE AND DEADLY SPLASH DAMAGE. UNLOCKS THE NITRUS VOID WHICH SLOWS ENEMIES AND BURNS THEM.",
        "PRODUCES DEATH SCOUTS, A MOBILE RAPID FIRE UNIT. UNLOCKS THE DEVASTATING SNIPER TANK EQUIPPED WITH A PROTO LASER.",
        "PRODUCES FLYING SWARMER UNITS WITH DUAL PULSE CANNONS. UNLOCKS THE GUNSHIP, A FLYING TANK EQUIPPED WITH MAGMA SEEKER AND DUAL CANNONS.",
        "PRODUCES GOLD AND NITRUS. UNLOCKS THE IMPACT DRIVE, THE MOST POWERFUL ATTACK IN YOUR ARSENAL."
    };
    private int PreviousTowerSelection = 1; //default tower selection
    
    public UIButton[] AttchementBtns; //0-Laser, 1-Magma, 2-Nitrous, 3-Sniper, 4-Battle ship, 5-Impulse
    public UISprite[] AttachmentBtnLocks;

    private bool isAttachmentSelected = false;

    /// <summary>
    /// Rows are towers by TOWER_TYPE value and columns are attributes by TOWER_ATTRIBUTES value, in
    /// the order armor, build time, cost. Each cell holds five '|'-separated levels written as
    /// description,price; int.Parse accepts the padding spaces around the price.
    /// </summary>
    private string[,] TowerUpgradeInfo = new string[,]{
        {"Increase base armor 20%,20  |Increase base armor 45%,40       |Increase base armor 75%,80      |Increase base armor 100%,160      |Increase base armor 125%,320", 
            "Decrease build time 33%,35  |Decrease build time 66%,70       |Decrease build time 99%,140     |Decrease build time 133%,280      |Decrease build time 166%,560", 
            "Decrese build cost 4%,50    |Decrese build cost 7%,100        |Decrese build cost 11%,200      |Decrese build cost 15%,400        |Decrese build cost 19%,800"},
        {"Increase base armor 20%,22  |Increase base armor 45%,44       |Increase base armor 75%,88      |Increase base armor 100%,176      |Increase base armor 125%,352", 
            "Decrease build time 33%,39  |Decrease build time 66%,77       |Decrease build time 99%,154     |Decrease build time 133%,308      |Decrease build time 166%,616", 
            "Decrese build cost 4%,55    |Decrese build cost 7%,110        |Decrese build cost 11%,220      |Decrese build cost 15%,440        |Decrese build cost 19%,880"},
        {"Increase base armor 20%,25  |Increase base armor 45%,50       |Increase base armor 75%,100     |Increase base armor 100%,200      |Increase base armor 125%,400", 
            "Decrease build time 33%,44  |Decrease build time 66%,88       |Decrease build time 99%,175     |Decrease build time 133%,350      |Decrease build time 166%,700", 
            "Decrese build cost 4%,63    |Decrese build cost 7%,125        |Decrese build cost 11%,250      |Decrese build cost 15%,500        |Decrese build cost 19%,1000"},
        {"Increase base armor 20%,27  |Increase base armor 45%,54       |Increase base armor 75%,108     |Increase base armor 100%,216      |Increase base armor 125%,432", 
            "Decrease build time 33%,47  |Decrease build time 66%,95       |Decrease build time 99%,189     |Decrease build time 133%,378      |Decrease build time 166%,756", 
            "Decrese build cost 4%,68    |Decrese build cost 7%,135        |Decrese build cost 11%,270      |Decrese build cost 15%,540        |Decrese build cost 19%,1080"},
        {"Increase base armor 20%,30  |Increase base armor 45%,60       |Increase base armor 75%,120     |Increase base armor 100%,240      |Increase base armor 125%,480", 
            "Decrease build time 33%,53  |Decrease build time 66%,105      |Decrease build time 99%,210     |Decrease build time 133%,420      |Decrease build time 166%,840", 
            "Decrese build cost 4%,75    |Decrese build cost 7%,150        |Decrese build cost 11%,300      |Decrese build cost 15%,600        |Decrese build cost 19%,1200"},
        {"Increase base armor 20%,40  |Increase base armor 45%,80       |Increase base armor 75%,160     |Increase base armor 100%,320      |Increase base armor 125%,640", 
            "Decrease build time 33%,70  |Decrease build time 66%,140      |Decrease build time 99%,280     |Decrease build time 133%,560      |Decrease build time 166%,1120", 
            "Decrese build cost 4%,100   |Decrese build cost 7%,200        |Decrese build cost 11%,400      |Decrese build cost 15%,800        |Decrese build cost 19%,1600"}
    };

    /// <summary>
    /// Each entry is title|description|price, indexed by the attachment number that
    /// DoAttachmentUnlock sets.
    /// </summary>
    private string[] AttachmentInfo = new string[]{
        "PROTO LASER|LONG RANGE HIGH POWER BLASTS|40",        
        "MAGMA SEEKER|GLOBAL TARGETING SPLASH ATTACK|80",
        "NITRUS VOID|A NITRUS FIELD THAT SLOWS AND BURNS|160", 
        "SNIPER|LONG RANGE TANK MOUNTED WITH PROTO LASER|320", 
        "GUN SHIP|FLYING ARSENAL EQUIPPED WITH MAGMA SEEKER AND DUAL PULSE CANNONS|640", 
        "IMPACT DRIVE|SUMMON A NITRUS METEOR STRIKE, CAUSING CATASTROPHIC DAMAGE|1280"};

   
    public UILabel infoBoxTitle;
    public UILabel infoBoxDesc;
    public UILabel infoBoxPrice;
    public UIImageButton InfoBoxConfirmBtn;
    public UISprite infoBoxConfirmBtnBack;
    public UISprite infoPointerLeft;
    public UISprite infoPointerRight;

    /// <summary>
    /// Mirror the data manager's command center special flags: loaded in Start, toggled in
    /// ChooseCommandCenterSpecial and counted by CheckTwoCommandCenterSpecialsSelected.
    /// </summary>
    private bool isTimeGateSelected = false;
    private bool isHealingSelected = false;
    private bool isImpactDriveSelected = false;

    public UISprite TimeGateCheck;
    public UISprite HealingCheck;
    public UISprite ImpactDriveCheck;

    /// <summary>
    /// Unlock flags from the data manager, refreshed by InitiateAttachments after every unlock;
    /// DoAttachmentUnlock reads entry 5.
    /// </summary>
    private bool[] TowerAttachments; //0-Laser, 1-Magma, 2-Nitrous, 3-Sniper, 4-Battle ship, 5-Impulse


    public GameObject CommandCenterToggleMsgBox;
    public UILabel CommandCenterToggleMsgBoxInfo;

    private SpringPanel _springPanel;
    public GameObject ScrollPanel;

    /// <summary>
    /// Set when GoBack is refused for lack of two specials, so that closing the message box also
    /// scrolls the panel to x = -2617.
    /// </summary>
    private bool isTwoSpecialsNotSelecrted = false;

    /// <summary>
    /// Price of the item shown in the info box, parsed from the tables; ConfirmUpgrade charges this
    /// value and resets it to 0 after a purchase.
    /// </summary>
    private int NitrusCost = 0;

    public UILabel lblAvailableNitrusValue;

    private enum TutorialMsgs{ MAKETHEM_STRONGER, ATTACHMENTS};
    public GameObject Tute_Message1;
    public GameObject Tute_Message2;

    /// <summary>
    /// Free first-purchase budgets, one for a tower upgrade and one for an attachment; each is
    /// zeroed once used.
    /// </summary>
    private int tmpNitrusForTowerUpgrade = 0;
    private int tmpNitrusForAttachmentUpgrade = 0;

    private bool isCloseInfoBoxOnScroll = false;

    void Start()
    {
        // May be null if ScrollPanel has no SpringPanel; Update and the scrolling code then skip
        // the panel.
        _springPanel = ScrollPanel.GetComponent<SpringPanel>();
        isCloseInfoBoxOnScroll = false;

        ApplicationManager.current.dataManager.is_Tute_TowerUpgradesOpenedForFirstTimePerSlot = true;

        // Each call indexes Towers by the enum value, so all six entries must be present before
        // Start runs.
        SetTowerUpgrades(DataManager.TOWER_TYPE.CANNON);
        SetTowerUpgrades(DataManager.TOWER_TYPE.ROCKET);
        SetTowerUpgrades(DataManager.TOWER_TYPE.NITRUS_CANNON);
        SetTowerUpgrades(DataManager.TOWER_TYPE.WAR_FACTORY);
        SetTowerUpgrades(DataManager.TOWER_TYPE.AIR_FORTRESS);
        SetTowerUpgrades(DataManager.TOWER_TYPE.COMMAND_CENTER);

        for (int i = 0; i < TowerDescriptionsLabels.Length; i++) {
            TowerDescriptionsLabels[i].text = TowerDescriptions[i];
        }	
            
            // TowerAttachments is filled here, and it must be filled before any attachment click
            // reads it.
            isAttachmentSelected = false;
            InitiateAttachments();

            //Command center attachment availability
            isTimeGateSelected = ApplicationManager.current.dataManager.GetCommandCenter_SpecialAvailability(DataManager.COMMAND_CENTER_SPECIALS.TIMEGATE);
            isHealingSelected = ApplicationManager.current.dataManager.GetCommandCenter_SpecialAvailability(DataManager.COMMAND_CENTER_SPECIALS.HEALING);
            isImpactDriveSelected = ApplicationManager.current.dataManager.GetCommandCenter_SpecialAvailability(DataManager.COMMAND_CENTER_SPECIALS.IMPACTDRIVE);
            Debug.Log(isHealingSelected + " : " + isTimeGateSelected + " : " + isImpactDriveSelected);
            SetCommandCenterAttachmentAvialability();

            lblAvailableNitrusValue.text = ApplicationManager.current.dataManager.NitrousPerSlot.ToString();


            //Tutorial
            DoTuteMsg(TutorialMsgs.MAKETHEM_STRONGER);
            DoTuteMsg(TutorialMsgs.ATTACHMENTS);
            //Tutorial

            Debug.Log("ApplicationManager.current.dataManager.is_Tute_TowerIsUpgradedPerSlot :::: " + ApplicationManager.current.dataManager.is_Tute_TowerIsUpgradedPerSlot);
            // The free budgets are granted only below 270 nitrus. With 270 or more both stay 0,
            // and since every price is at least 20, every purchase is then paid.
            if (ApplicationManager.current.dataManager.NitrousPerSlot < 270)
            {
                tmpNitrusForTowerUpgrade = 20;
                tmpNitrusForAttachmentUpgrade = 250;
            }
    }

    void Update()
    {
        // A hint stays visible only while its tutorial flag is unset, the panel target x lies
        // strictly between -5 and 5, and no info box is open. UpgradeLevelID alone does not cover
        // attachment boxes, hence the isAttachmentSelected check. Without a spring panel this
        // method leaves both hints alone.
        if (_springPanel != null)
        {
            //for first time vu tower ekata
            if (!ApplicationManager.current.dataManager.is_Tute_TowerIsUpgradedPerSlot && _springPanel.target.x > -5f && _springPanel.target.x < 5f && UpgradeLevelID == -1 && !isAttachmentSelected)
            {
                DoTuteMsg(TutorialMsgs.MAKETHEM_STRONGER);
            }
            else
            {
                Tute_Message1.SetActive(false);
            }

            //for first time vu attachment ekata
            if (!ApplicationManager.current.dataManager.is_Tute_TowerAttachmentIsUnlockedPerSlot && _springPanel.target.x > -5f && _springPanel.target.x < 5f && UpgradeLevelID == -1 && !isAttachmentSelected)
            {
                DoTuteMsg(TutorialMsgs.ATTACHMENTS);
            }
            else
            {
                Tute_Message2.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides the info box and clears the stored choice only when isCloseInfoBoxOnScroll is set,
    /// clearing the flag first so that repeated calls do nothing.
    /// </summary>
    protected void CloseInfoBoxOnScroll()
    {
        if (isCloseInfoBoxOnScroll)
        {
            Debug.Log("Closing....................");
            isCloseInfoBoxOnScroll = false;
            // The info box is hidden by moving it to x = -5 rather than deactivating it, and every
            // close path in this class does the same.
            InfoBox.transform.position = new Vector3(-5f, 0f, 0f);
            UpgadeTowerID = -1;
            AttribTypeID = -1;
            UpgradeLevelID = -1;
            isAttachmentSelected = false;
        }
    }

    /// <summary>
    /// Shows or hides one hint purely from its data manager tutorial flag, with no check of the
    /// scroll position or of open boxes.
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
                }
                break;
        }
    }

    /// <summary>
    /// Syncs the three check sprites with the cached flags; it must run after any of those flags
    /// changes.
    /// </summary>
    private void SetCommandCenterAttachmentAvialability()
    {
        TimeGateCheck.gameObject.SetActive(isTimeGateSelected);
        HealingCheck.gameObject.SetActive(isHealingSelected);
        ImpactDriveCheck.gameObject.SetActive(isImpactDriveSelected);
    }

    //town attachment availability
    private void InitiateAttachments()
    {
        // The returned array must be no longer than AttachmentBtnLocks, and its first five entries
        // need matching buttons in AttchementBtns.
        TowerAttachments = ApplicationManager.current.dataManager.GetTowerAttachments();
        for (int i = 0; i < TowerAttachments.Length; i++)
        {
            //attachments bttons
            if (i < 5)
            {
                AttchementBtns[i].collider.enabled = (!TowerAttachments[i]);
            }

            //available atachment icons
            AttachmentBtnLocks[i].gameObject.SetActive(!TowerAttachments[i]);
        }
    }

    /// <summary>
    /// Returns every upgrade button of all towers to the reset look and clears their ready flags.
    /// </summary>
    private void ResetTowerUpgrades()
    {

        for (int i = 0; i < Towers.Length; i++)
        {
            TowerUpgradeButton[] upgradeButtons = Towers[i].GetComponentsInChildren<TowerUpgradeButton>();
            foreach (TowerUpgradeButton button in upgradeButtons)
            {
                button.ResetBtn();
            }
        }
    }


    private void SetTowerUpgrades(DataManager.TOWER_TYPE towerType)
    {

        // Levels come from the fixed string "0|1|2": armor is at level 0, build time at 1 and cost
        // at 2.
        TowerUpgradeButton[] upgradeButtons = Towers[(int)towerType].GetComponentsInChildren<TowerUpgradeButton>();
        string temp = "0|1|2";
        Debug.Log(towerType + " : " + temp);
        string[] TowerUpgrades = temp.Split('|');
        foreach (TowerUpgradeButton button in upgradeButtons)
        {
            button.ResetBtn();
            // Reads the characters at name positions 8 and 9 as a number n and sets idx = 6 - n,
            // so n = 04 gives idx 2. A name shorter than 10 characters, or non-digits there, make
            // this throw.
            int idx = (6 - (int.Parse(button.gameObject.name.Substring(8, 2))));
            Debug.Log("idx : "+ idx);
            // A button whose idx is at or below the attribute's level is drawn as upgraded, the
            // one at level + 1 becomes ready, and the rest keep the reset look. With the levels
            // above, armor marks idx 1 ready; build time marks idx 1 upgraded and idx 2 ready;
            // cost marks idx 1 and 2 upgraded and idx 3 ready.
            switch (button.AttribType)
            {
                case DataManager.TOWER_ATTRIBUTES.ARMOR:
                    if (idx <= int.Parse(TowerUpgrades[0])) 
                    {                        
                        button.Upgraded();
                    }
                    else if(idx == (int.Parse(TowerUpgrades[0]) + 1))
                    {
                        Debug.Log(idx + " Armor Ready " + (int.Parse(TowerUpgrades[0]) + 1) + " ::::: " + int.Parse(TowerUpgrades[0]+1));
                        button.ReadyForUpgrade();
                        // Only the ready button's collider is switched on here; the other buttons
                        // keep whatever collider state they already had.
                        button.gameObject.collider.enabled = true;
                    }
                    break;
                case DataManager.TOWER_ATTRIBUTES.BUILD_TIME:
                    if (idx <= int.Parse(TowerUpgrades[1]))
                    {
                        button.Upgraded();
                    }
                    else if (idx == int.Parse(TowerUpgrades[1]) + 1)
                    {
                        button.ReadyForUpgrade();
                        button.gameObject.collider.enabled = true;
                    }

                    break;
                case DataManager.TOWER_ATTRIBUTES.COST:
                    if (idx <= int.Parse(TowerUpgrades[2]))
                    {
                        button.Upgraded();
                    }
                    else if (idx == int.Parse(TowerUpgrades[2]) + 1)
                    {
                        button.ReadyForUpgrade();
                        button.gameObject.collider.enabled = true;
                    }

                    break;

            }

        }

    }

    /// <summary>
    /// Handles a click on an upgrade button: it scrolls toward the button's tower, records the
    /// choice, fills the info box with that level's text and price, decides whether confirm is
    /// allowed and places the box near the button.
    /// </summary>
    protected void OnTowerUpgradeSelected(GameObject obj)
    {
        // The tower number is the character at position 7 of the button's grandparent name. For a
        // name like Tower_03 that is 3, which gives a scroll target of -520 * (3 - 1) = -1040.
        string parentname = obj.transform.parent.transform.parent.gameObject.name;
        int towerIndx = int.Parse(parentname.Substring("Tower_0".Length, 1));
        float new_x = 0.0f;
        TowerUpgradeButton button = obj.GetComponent<TowerUpgradeButton>();
        AudioManagerTowerUpgrade.current.AU_ButtonClick();
        Tute_Message1.SetActive(false);
        Tute_Message2.SetActive(false);
        // Uses 5 - n rather than 6 - n, so idx is a zero-based index into the five levels, while
        // UpgradeLevelID = idx + 1 equals the idx used in SetTowerUpgrades. For example, n = 03
        // gives idx 2 and level 3.
        int idx = (5 - (int.Parse(obj.name.Substring(8, 2))));
        Vector3 vect = obj.transform.position;

        Debug.Log(idx + " - " + button.AttribType.ToString() + " - " + button.towerType.ToString() + " : " + (int)button.towerType + " |||| " + vect);
        //Set sliding window idx


        if (_springPanel != null)
        {
            // Scrolls only when the button sits more than 0.3 from x = 0, so a button already near
            // the centre leaves the panel where it is.
            if (vect.x < -0.3f || vect.x > 0.3f)
            {
                _springPanel.enabled = true;
                new_x = -520 * (towerIndx - 1);
                _springPanel.target = new Vector3(new_x, 0.0f, 0.0f);
                Debug.Log("_springPanel.target : " + _springPanel.target);
            }
        }
        
        
        



        // Same fixed level string as in SetTowerUpgrades, so upgradedLevel is 0, 1 or 2 for armor,
        // build time or cost.
        string temp = "0|1|2";
        Debug.Log(button.towerType.ToString() + " <<:>> " + temp);
        int upgradedLevel = -1;

        string[] TowerUpgrades = temp.Split('|');
        switch (button.AttribType)
        {
            case DataManager.TOWER_ATTRIBUTES.ARMOR:
                upgradedLevel = int.Parse(TowerUpgrades[0]);
                break;
            case DataManager.TOWER_ATTRIBUTES.BUILD_TIME:
                upgradedLevel = int.Parse(TowerUpgrades[1]);
                break;
            case DataManager.TOWER_ATTRIBUTES.COST:
                upgradedLevel = int.Parse(TowerUpgrades[2]);
                break;

        }

        UpgadeTowerID = (int)button.towerType;
        AttribTypeID = (int)button.AttribType;
        UpgradeLevelID = (idx + 1);
        Debug.Log(UpgadeTowerID + " :::: " + UpgradeLevelID.ToString() + " <<:>> " + upgradedLevel.ToString());

        infoBoxTitle.text = button.AttribType.ToString().Replace('_', ' ').ToUpper() + " " + UpgradeLevelID.ToString();
        // Picks the tower row and the attribute column, then level entry idx. For tower 0 armor at
        // idx 2 this is "Increase base armor 75%,80", giving the description text and a price of
        // 80.
        string tmp = TowerUpgradeInfo[UpgadeTowerID, AttribTypeID];
        string[] infoArray = tmp.Split('|');
        string[] infoText = infoArray[idx].Split(',');
        infoBoxDesc.text = infoText[0].ToUpper();
        infoBoxPrice.text = infoText[1].ToUpper();
        NitrusCost = int.Parse(infoText[1]);
        // On the tutorial path, confirm is enabled for any level while the free budget covers the
        // price, for example a budget of 20 against a price of 20. Otherwise confirm needs enough
        // nitrus, and the clicked level must be exactly the next one, so levels already bought or
        // further ahead stay disabled.
        if (tmpNitrusForTowerUpgrade >= NitrusCost && !ApplicationManager.current.dataManager.is_Tute_TowerIsUpgradedPerSlot)
        {//Nitrous dynamic check, if availableNitrus > nitruscost
            InfoBoxConfirmBtn.collider.enabled = true;
            infoBoxConfirmBtnBack.spriteName = "ClickBG";
        }
        else
        {

            if (ApplicationManager.current.dataManager.NitrousPerSlot >= NitrusCost && UpgradeLevelID == upgradedLevel + 1)
            {//Nitrous dynamic check, if availableNitrus > nitruscost
                InfoBoxConfirmBtn.collider.enabled = true;
                infoBoxConfirmBtnBack.spriteName = "ClickBG";
            }
            else
            {
                InfoBoxConfirmBtn.collider.enabled = false;
                infoBoxConfirmBtnBack.spriteName = "disableBG";
            }
        
        
        }


        // Reset followed by Play(true) replays the scale tween forward from its start on each
        // click.
        InfoBoxScale.Reset();

        Debug.Log("VECT : " + vect.x);
        // A button more than 0.35 off centre pulls the box 1.4 units back toward the middle, so x
        // = 0.6 becomes -0.8; a button within 0.35 keeps its own x.
        if (vect.x < -0.35f)
        {
            Debug.Log("-VECT : " + vect.x);
            vect.x = vect.x + 1.4f;
        }
        else if (vect.x > 0.35f)
        {
            Debug.Log("+VECT : " + vect.x);
            vect.x = vect.x - 1.4f;
        }


        InfoBox.transform.position = new Vector3(vect.x, vect.y, vect.z);
        InfoBoxScale.Play(true);
    }

    /// <summary>
    /// Acts on the choice left by OnTowerUpgradeSelected or DoAttachmentUnlock, so it must follow
    /// one of them; the info box is hidden first whatever happens next.
    /// </summary>
    protected void ConfirmUpgrade()
    {

        InfoBox.transform.position = new Vector3(-5f, 0f, 0f);
        if (isAttachmentSelected)
        {
            //Nitrous dynamic check, if availableNitrus > nitruscost
            if (tmpNitrusForAttachmentUpgrade >= NitrusCost && !ApplicationManager.current.dataManager.is_Tute_TowerAttachmentIsUnlockedPerSlot)
            {
                ApplicationManager.current.dataManager.SetTowerAttachments(UpgadeTowerID);
                //Nitrus available and re initiate attachments
                lblAvailableNitrusValue.text = ApplicationManager.current.dataManager.NitrousPerSlot.ToString();
                InitiateAttachments();

                //for first time stuff
                tmpNitrusForAttachmentUpgrade = 0;
                NitrusCost = 0;
                ApplicationManager.current.dataManager.is_Tute_TowerAttachmentIsUnlockedPerSlot = true;
                UpgadeTowerID = -1;
            }
            else
            {
                // With too little nitrus nothing is bought, and UpgadeTowerID stays set.
                if (ApplicationManager.current.dataManager.NitrousPerSlot >= NitrusCost)
                {
                    // Nitrus is taken before the unlock is recorded and the label refreshed, so
                    // the label shows the value after payment.
                    ApplicationManager.current.dataManager.SetNitrous(-NitrusCost);
                    ApplicationManager.current.dataManager.SetTowerAttachments(UpgadeTowerID);
                    //Nitrus available and re initiate attachments
                    lblAvailableNitrusValue.text = ApplicationManager.current.dataManager.NitrousPerSlot.ToString();
                    InitiateAttachments();

                    NitrusCost = 0;
                    //for not first time stuff
                    ApplicationManager.current.dataManager.is_Tute_TowerAttachmentIsUnlockedPerSlot = true;
                    UpgadeTowerID = -1;
                }
            }
        }
        else
        {
            
            // A tower level must have been chosen. After a close or a completed upgrade this is
            // -1, and the call only hides the box.
            if (UpgradeLevelID > 0)
            {
                //Nitrous dynamic check, if availableNitrus > nitruscost
                if (tmpNitrusForTowerUpgrade >= NitrusCost && !ApplicationManager.current.dataManager.is_Tute_TowerIsUpgradedPerSlot)
                {
                    // Redraws the tower's buttons from the same fixed levels; this tutorial
                    // purchase spends no nitrus.
                    SetTowerUpgrades((DataManager.TOWER_TYPE)UpgadeTowerID);
                    //Nitrus available
                    lblAvailableNitrusValue.text = ApplicationManager.current.dataManager.NitrousPerSlot.ToString();

                    UpgadeTowerID = -1;
                    AttribTypeID = -1;
                    UpgradeLevelID = -1;

                    //for first time stuff
                    tmpNitrusForTowerUpgrade = 0;
                    NitrusCost = 0;
                    ApplicationManager.current.dataManager.is_Tute_TowerIsUpgradedPerSlot = true;
                }
                else
                {
                    if (ApplicationManager.current.dataManager.NitrousPerSlot >= NitrusCost)
                    {
                        // Paid path: nitrus is deducted after the redraw and before the label is
                        // updated; with too little nitrus the stored ids stay set.
                        SetTowerUpgrades((DataManager.TOWER_TYPE)UpgadeTowerID);
                        ApplicationManager.current.dataManager.SetNitrous(-NitrusCost);
                        //Nitrus available
                        lblAvailableNitrusValue.text = ApplicationManager.current.dataManager.NitrousPerSlot.ToString();

                        UpgadeTowerID = -1;
                        AttribTypeID = -1;
                        UpgradeLevelID = -1;

                        NitrusCost = 0;
                        //for not first time stuff
                        ApplicationManager.current.dataManager.is_Tute_TowerIsUpgradedPerSlot = true;
                    }
                }
            }
        }

        // Hints are re-checked after every confirm, so a finished tutorial purchase hides its hint
        // at once.
        DoTuteMsg(TutorialMsgs.ATTACHMENTS);
        DoTuteMsg(TutorialMsgs.MAKETHEM_STRONGER);
        isAttachmentSelected = false;
            
    }

    /// <summary>
    /// Clears the whole choice, including the attachment flag, so that Update may show hints again.
    /// </summary>
    protected void CloseInfoBox()
    {
        AudioManagerTowerUpgrade.current.AU_ButtonClick();
        InfoBox.transform.position = new Vector3(-5f, 0f, 0f);
        UpgadeTowerID = -1;
        AttribTypeID = -1;
        UpgradeLevelID = -1;
        isAttachmentSelected = false;
        DoTuteMsg(TutorialMsgs.ATTACHMENTS); 
        DoTuteMsg(TutorialMsgs.MAKETHEM_STRONGER);
    }

    /// <summary>
    /// The button name minus its first four characters selects the attachment index 0 to 5; a name
    /// matching none of the cases leaves UpgadeTowerID as it was.
    /// </summary>
    protected void DoAttachmentUnlock(GameObject obj)
    {
        
        AudioManagerTowerUpgrade.current.AU_ButtonClick();
        Debug.Log(obj.name.Substring(4, obj.name.Length - 4));

        string tmpName = obj.name.Substring(4, obj.name.Length - 4);

        switch (tmpName)
        {
            case "Laser":
                UpgadeTowerID = 0;
                break;
            case "HeatSeeker":
                UpgadeTowerID = 1;
                break;
            case "NitroField":
                UpgadeTowerID = 2;
                break;
            case "Sniper":
                UpgadeTowerID = 3;
                break;
            case "BattleShip":
                UpgadeTowerID = 4;
                break;
            case "Impulse":
                UpgadeTowerID = 5;
                break;
        }
        // Once the impact drive is unlocked, its button toggles the command center special instead
        // of opening the info box; ChooseCommandCenterSpecial reads the same name and matches its
        // Impulse case.
        if (UpgadeTowerID == 5 && TowerAttachments[5])
        {
            Debug.Log("Impact drive enabled");
            ChooseCommandCenterSpecial(obj);
        }
        else
        {
            Vector3 vect = obj.transform.position;
            Debug.Log("Attachment Vect : " + vect);
            if (_springPanel != null)
            {
                // Only buttons to the right of x = 0.8 scroll the panel, to -520 times the
                // attachment index, so index 2 gives -1040.
                if (vect.x > 0.8f)
                {
                    _springPanel.enabled = true;
                    float new_x = -520 * UpgadeTowerID;
                    _springPanel.target = new Vector3(new_x, 0.0f, 0.0f);
                    Debug.Log("_springPanel.target : " + _springPanel.target);
                }
            }

            // Set before the box opens so that ConfirmUpgrade takes the attachment branch and
            // Update keeps the hints hidden.
            isAttachmentSelected = true;
            string tmp = AttachmentInfo[UpgadeTowerID];
            string[] infoArray = tmp.Split('|');
            infoBoxTitle.text = infoArray[0].ToUpper();
            infoBoxDesc.text = infoArray[1].ToUpper();
            infoBoxPrice.text = infoArray[2];
            NitrusCost = int.Parse(infoArray[2]);

            // Same two-step check as for tower upgrades, but with no next-level rule; the paid
            // path switches isEnabled as well as the collider.
            if (tmpNitrusForAttachmentUpgrade >= NitrusCost && !ApplicationManager.current.dataManager.is_Tute_TowerAttachmentIsUnlockedPerSlot)
            {//Nitrous dynamic check, if availableNitrus > nitruscost
                InfoBoxConfirmBtn.collider.enabled = true;
                infoBoxConfirmBtnBack.spriteName = "ClickBG";
            }
            else
            {
                //Nitrous dynamic check, if availableNitrus > nitruscost
                if (ApplicationManager.current.dataManager.NitrousPerSlot >= NitrusCost)
                {
                    InfoBoxConfirmBtn.isEnabled = true;
                    InfoBoxConfirmBtn.collider.enabled = true;
                }
                else
                {

                    InfoBoxConfirmBtn.isEnabled = false;
                    InfoBoxConfirmBtn.collider.enabled = false;

                }
            }
            


            // Buttons on the right shift the box 1.35 to the left, and every box is placed a
            // further 0.1 to the left, so x = 1.0 ends at -0.45.
            if (vect.x > 0.8f)
            {
                vect.x = vect.x - 1.35f;
            }
            InfoBoxScale.Reset();
            InfoBox.transform.position = new Vector3(vect.x - 0.1f, vect.y, vect.z);
            InfoBoxScale.Play(true);
        }
    }

    /// <summary>
    /// Toggles one special picked by the name after its first four characters. Turning it on or off
    /// is refused, with a message, when both of the other specials are on.
    /// </summary>
    protected void ChooseCommandCenterSpecial(GameObject obj)
    {
        AudioManagerTowerUpgrade.current.AU_ButtonClick();
        string tmpName = obj.name.Substring(4, obj.name.Length - 4);
        Debug.Log("Attchment " + tmpName);
        switch (tmpName)
        {
            case "Health":
                if (isOtherTwoAlreadySelected(isTimeGateSelected, isImpactDriveSelected))
                {
                    ShowOnlySelectTwoItemsMsg();
                }
                else
                {
                    //healing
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
                    //timegate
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
                    //impactdrive
                    isImpactDriveSelected = !isImpactDriveSelected;
                    ApplicationManager.current.dataManager.SetCommandCenter_SpecialAvailability(DataManager.COMMAND_CENTER_SPECIALS.IMPACTDRIVE, isImpactDriveSelected);
                }
                break; 
        
        }

        // Resyncs the check sprites on every call, including after a refused toggle.
        SetCommandCenterAttachmentAvialability();
    }

    private void ShowOnlySelectTwoItemsMsg()
    {
        CommandCenterToggleMsgBoxInfo.text = "Only 2 specials can be equipped. Please deselect one before selecting this.";
        CommandCenterSpecialInfoBoxScale.Reset();
        CommandCenterToggleMsgBox.transform.position = new Vector3(0, 0f, 0f);
        CommandCenterSpecialInfoBoxScale.Play(true);
    }

    /// <summary>
    /// Also plays the warning sound, which ShowOnlySelectTwoItemsMsg does not.
    /// </summary>
    private void ShowSelectTwoItemsMsg()
    {
        CommandCenterToggleMsgBoxInfo.text = "You need to select 2 Command Center Specials to continue.";
        CommandCenterSpecialInfoBoxScale.Reset();
        CommandCenterToggleMsgBox.transform.position = new Vector3(0, 0f, 0f);
        CommandCenterSpecialInfoBoxScale.Play(true);

        AudioManagerTowerUpgrade.current.AU_Warning(); //Warning sound
    }

    /// <summary>
    /// True only when both given flags are on; callers pass the two specials other than the one
    /// being toggled.
    /// </summary>
    private bool isOtherTwoAlreadySelected(bool opt1, bool opt2)
    {
        bool result = false;
        result = (opt1 && opt2) ? true : false;
        return result;
    }

    /// <summary>
    /// When the message came from a refused GoBack, this also scrolls the panel to x = -2617 before
    /// hiding the box at x = -5.
    /// </summary>
    protected void CommandCenterToggleMsgBoxClose()
    {
        if (isTwoSpecialsNotSelecrted)
        {
            isTwoSpecialsNotSelecrted = false;
            if (_springPanel != null)
            {
                _springPanel.enabled = true;
                _springPanel.target = new Vector3(-2617f, 0f, 0f);
            }
        }
        CommandCenterToggleMsgBox.transform.position = new Vector3(-5f, 0f, 0f);
        AudioManagerTowerUpgrade.current.AU_ButtonClick();
    }

    /// <summary>
    /// Leaves for the campaign scene chosen by IS_DLC1_SELECTED only when at least two specials are
    /// on; otherwise it flags the refusal and shows the warning. CloseInfoBox runs first either
    /// way, which plays a second click sound.
    /// </summary>
    protected void GoBack()
    {
        AudioManagerTowerUpgrade.current.AU_ButtonClick();
        CloseInfoBox();

        if (CheckTwoCommandCenterSpecialsSelected())
        {
            if (!ApplicationManager.IS_DLC1_SELECTED)
            {
                Application.LoadLevel("CampaignUI");
            }
            else
            {
                Application.LoadLevel("CampaignUI_DLC1");
            }
        }
        else
        {
            isTwoSpecialsNotSelecrted = true;
            ShowSelectTwoItemsMsg();
        }
    }

    /// <summary>
    /// Counts the three flags, and two or three pass, so a loaded state with all three on also
    /// passes.
    /// </summary>
    private bool CheckTwoCommandCenterSpecialsSelected()
    {
        bool retVal = false;
        int totalSelected = 0;
        totalSelected += (isTimeGateSelected) ? 1 : 0;
        totalSelected += (isHealingSelected) ? 1 : 0;
        totalSelected += (isImpactDriveSelected) ? 1 : 0;
        if(totalSelected >= 2){
        retVal = true;
        }
        return retVal;
    }

    //Cleanup
    protected void OnDestroy()
    {
        Towers= null;
        InfoBox= null;
        InfoBoxScale= null;
        CommandCenterSpecialInfoBoxScale= null;
        TowerDescriptionsLabels= null;
        AttchementBtns= null;
        AttachmentBtnLocks= null;
        infoBoxTitle= null;
        infoBoxDesc= null;
        infoBoxPrice= null;
        InfoBoxConfirmBtn= null;
        infoBoxConfirmBtnBack= null;
        infoPointerLeft= null;
        infoPointerRight= null;
        TimeGateCheck= null;
        HealingCheck= null;
        ImpactDriveCheck= null;
        CommandCenterToggleMsgBox= null;
        CommandCenterToggleMsgBoxInfo= null;
        _springPanel= null;
        ScrollPanel= null;
        lblAvailableNitrusValue = null;
        Tute_Message1 = null;
        Tute_Message2 = null;
    }
}
