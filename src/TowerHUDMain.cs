/*
 * Base Unity panel for a six-button tower menu, opened either to build on an empty tower base or
 * to upgrade and sell an existing tower. Awake stores the instance in the static current field and
 * creates a TowerDataHolder. SetHUDForBuild or UpgradeTowerLevels then store the positions, base
 * and tower, read the cost factor from GameManager2D, and end in SetAvailableCoins, which reads
 * gold and then runs HandleRealtimeUpdate. Clicks, costs, message box and attachments sit in empty
 * virtual methods here; this class itself fills in pressed-button sprites, progress bar sprites,
 * the allowed-level check, selling, and closing through ClickOutSide.
 */
using System;

using UnityEngine;

public class TowerHUDMain : MonoBehaviour
{
	//BTN_1 Corresponds to Cannon
	//BTN_2 Corresponds to Rocket
	//BTN_3 Corresponds to Nitro
	//BTN_4 Corresponds to Factory
	//BTN_5 Corresponds to Fortress
	//BTN_6 Corresponds to Impact Drive

	//Static Current
	public static TowerHUDMain current;

	/// <summary>
	/// On build it sets the raycast restriction at the HUD offset, and on close it resumes the
	/// warning handler and brings the main HUD back.
	/// </summary>
	public TowerHUD2D _TowerHUD2D;

	//ProtectedVariables-----------------
	protected enum Button_1_State
	{
		Normal, 
		Selected, 
		Disabled
	}

	protected enum Button_2_State
	{
		Normal, 
		Selected, 
		Disabled
	}

	protected enum Button_3_State
	{
		Normal, 
		Selected, 
		Disabled
	}

	protected enum Button_4_State
	{
		Normal, 
		Selected, 
		Disabled
	}

	protected enum Button_5_State
	{
		Normal, 
		Selected, 
		Disabled
	}

	protected enum Button_6_State
	{
		Normal, 
		Selected, 
		Disabled
	}

	/// <summary>
	/// Copied once in Awake from ApplicationManager.current.
	/// </summary>
	protected bool isSmallDevice;
	protected float Button_1_Cost;
	protected float Button_2_Cost;
	protected float Button_3_Cost;
	protected float Button_4_Cost;
	protected float Button_5_Cost;
	protected float Button_6_Cost;

	//Forground_Component
	//ForGround
	public UISprite Button_1_Forground;

	public UISprite Button_2_Forground;
	public UISprite Button_3_Forground;
	public UISprite Button_4_Forground;
	public UISprite Button_5_Forground;
	public UISprite Button_6_Forground;

	//Background
	public UISprite Button_1_Background;

	public UISprite Button_2_Background;
	public UISprite Button_3_Background;
	public UISprite Button_4_Background;
	public UISprite Button_5_Background;
	public UISprite Button_6_Background;

	//CostBackground
	public UISprite Button_1_Cost_Background;

	public UISprite Button_2_Cost_Background;
	public UISprite Button_3_Cost_Background;
	public UISprite Button_4_Cost_Background;
	public UISprite Button_5_Cost_Background;
	public UISprite Button_6_Cost_Background;

	//CostLabel
	public UILabel Button_1_Cost_Label;

	public UILabel Button_2_Cost_Label;
	public UILabel Button_3_Cost_Label;
	public UILabel Button_4_Cost_Label;
	public UILabel Button_5_Cost_Label;
	public UILabel Button_6_Cost_Label;

	//Progress Bar
	public UISprite ProgressBar_MainUpgrade;

	public UISprite ProgressBar_SpecialUpgrade;

	//Arrows
	public UISprite UpgradeArrow;

	public UISprite UpgradeArrowSpecial;

	//Message Box
	public UILabel MessageHeadding;

	public UILabel MessageInformation;
	public UILabel MessageCostLabel;
	public GameObject MessageCostLabelWithBackground;

	//Protetcted Variables
	protected int levelNumber;

	protected int specialUpgradeNumber;

	protected int towerCategory;

	protected int availableCoins;

	/// <summary>
	/// Created in Awake and released in OnDestroy.
	/// </summary>
	protected TowerDataHolder TowerData;

	protected Vector3 worldPosition;

	protected Vector3 offsetPosition;

	/// <summary>
	/// Passed straight in by SetHUDForBuild, or taken from the tower's Tower2DFixed component in
	/// UpgradeTowerLevels, and handed to SellTower when selling.
	/// </summary>
	protected TowerBase2D towerBase;

	protected Tower2D currentTower;

	//Protected Button State
	protected Button_1_State Btn_1_state;
	protected Button_2_State Btn_2_state;
	protected Button_3_State Btn_3_state;
	protected Button_4_State Btn_4_state;
	protected Button_5_State Btn_5_state;
	protected Button_6_State Btn_6_state;

	/// <summary>
	/// Comma-separated entries of the form category|level, filled by GetAllowedTowersString and
	/// parsed in AllowedTowerLevelForUpgrade.
	/// </summary>
	protected string allowedTowersString;

	protected bool allowedForUpgrade;

	protected bool allowedForSpecialUpgrade;

	/// <summary>
	/// Set back to false both when the panel opens for an upgrade and when it closes.
	/// </summary>
	protected bool sellAmountDisplayingOnMessageBox;

	protected bool cannonAttachment;

	protected bool rocketAttachment;

	protected bool nitroAttachment;

	protected bool factoryAttachement;

	protected bool fortressAttachment;

	protected bool impactDriveAttachment;

	/// <summary>
	/// Background sprite names; the click variants are shown while a Normal or Selected button is
	/// held down.
	/// </summary>
	protected string BackGroundNormalSpriteName = "BTN_Bgr_Normal";

	protected string BackGroundNormalOnPressSpriteName = "BTN_Bgr_Normal_click";

	protected string BackGroundSelectedSpriteName = "BTN_Bgr_Selected";

	protected string BackGroundSelectedOnPressSpriteName = "BTN_Bgr_Selected_click";

	protected string BackgroundDisabledSpriteName = "BTN_Bgr_Locked";

	protected string FlagSpriteName = "BTN_Flag";

	/// <summary>
	/// Picked by levelNumber 1 to 6 for the main bar and by specialUpgradeNumber 0 to 3 for the
	/// special bar in HandleProgressBar.
	/// </summary>
	protected string ProgressBarMainUpgrade_Level_1 = "tower_L1";

	protected string ProgressBarMainUpgrade_Level_2 = "tower_L2";

	protected string ProgressBarMainUpgrade_Level_3 = "tower_L3";

	protected string ProgressBarMainUpgrade_Level_4 = "tower_L4";

	protected string ProgressBarMainUpgrade_Level_5 = "tower_L5";

	protected string ProgressBarMainUpgrade_Level_6 = "tower_L6";

	protected string ProgressBarSpecialUpgrade_Level_0 = "towerSP_L0";

	protected string ProgressBarSpecialUpgrade_Level_1 = "towerSP_L1";

	protected string ProgressBarSpecialUpgrade_Level_2 = "towerSP_L2";

	protected string ProgressBarSpecialUpgrade_Level_3 = "towerSP_L3";


	/// <summary>
	/// ApplicationManager.current must already exist when this runs, or reading isSmallDevice
	/// throws.
	/// </summary>
	void Awake()
	{
		current = this;
		TowerData = new TowerDataHolder ();
		isSmallDevice = ApplicationManager.current.isSmallDevice;
	}

	void Start ()
	{
	}

	protected virtual void SetButtonNames ()
	{
	}

	//Cost Of Towers
	public virtual void SetAvailableCoins ()
	{
		// Gold is read before HandleRealtimeUpdate so that the update works from the current
		// amount.
		availableCoins = ApplicationManager.Gold;
		
		//RealTimeUpdate While in Game
		HandleRealtimeUpdate ();
	}

	/// <summary>
	/// Stays 1.0 until SetHUDForBuild or UpgradeTowerLevels reads the factor from GameManager2D.
	/// </summary>
	protected float costModificationFactorByRIG=1.0f;

	/// <summary>
	/// Closes the panel: removes demo towers, lifts the raycast restrictions, clears the sell flag
	/// and deactivates this object before the main HUD is restored.
	/// </summary>
	public virtual void ClickOutSide ()
	{
		GameManager2D.current.DestroyDemo ();
		GameManager2D.current.DestroyAllDemos ();
		GameManager2D.current.DisableRaycastRestrictionsForTowerHUD ();
		sellAmountDisplayingOnMessageBox = false;
		
		NGUITools.SetActive (this.gameObject, false);
		_TowerHUD2D.ControlWarningHandlerOnResume ();
		_TowerHUD2D.ComeBack_HUD ();
		
	}

	/// <summary>
	/// Only positions and the base are stored here; towerCategory, levelNumber and currentTower are
	/// not touched, so they keep whatever an earlier upgrade session left.
	/// </summary>
	public virtual void SetHUDForBuild (Vector3 worldPosition, Vector3 offsetPosition, TowerBase2D towerBase)
	{
		costModificationFactorByRIG = GameManager2D.current.TowerCostModificationFactor ();
		
		this.worldPosition = worldPosition;
		this.offsetPosition = offsetPosition;
		this.towerBase = towerBase;
		_TowerHUD2D.EnableRaycastRestriction (offsetPosition, 0);
		SetAvailableCoins ();
	}

	/// <summary>
	/// currentTower must carry a Tower2DFixed component, or the towerBase lookup throws.
	/// towerCategory and levelNumber are stored before AllowedTowerLevelForUpgrade, because that
	/// check compares against them. SetAvailableCoins comes last, so HandleRealtimeUpdate sees the
	/// fresh permission flags.
	/// </summary>
	public virtual void UpgradeTowerLevels (Vector3 worldPosition, Vector3 offsetPosition, int towerCategory, int levelNumber, int specialUpgradeNumber, Tower2D currentTower)
	{
		costModificationFactorByRIG = GameManager2D.current.TowerCostModificationFactor ();
		
		this.worldPosition = worldPosition;
		this.offsetPosition = offsetPosition;
		this.towerCategory = towerCategory;
		this.levelNumber = levelNumber;
		this.specialUpgradeNumber = specialUpgradeNumber;
		this.currentTower = currentTower;
		towerBase = currentTower.gameObject.GetComponent<Tower2DFixed> ().towerBase;
		
		GameManager2D.current.DestroyAllDemos ();
		
		//Also Check Tower Level for upgrade prerequisites
		AllowedTowerLevelForUpgrade ();
		
		SetButtonNames ();
		SetAttachmentAvailability ();
		sellAmountDisplayingOnMessageBox = false;

		SetAvailableCoins ();

	}
	
	protected virtual void SetInitialButtonStates ()
	{
	}

	protected virtual void Button_1_OnClcik ()
	{
	}

	protected virtual void Button_2_OnClcik ()
	{
	}

	protected virtual void Button_3_OnClcik ()
	{
	}

	protected virtual void Button_4_OnClcik ()
	{
	}

	protected virtual void Button_5_OnClcik ()
	{
	}

	protected virtual void Button_6_OnClcik ()
	{
	}

	/// <summary>
	/// In the base class placing a tower only lifts the raycast restrictions.
	/// </summary>
	public virtual void PlaceTheTower (int _towerCategory)
	{
		GameManager2D.current.DisableRaycastRestrictionsForTowerHUD ();
	}

	/// <summary>
	/// There is no branch for Disabled, so pressing a locked button changes nothing.
	/// </summary>
	protected void Button_1_OnPress ()
	{
		if (Btn_1_state == Button_1_State.Normal)
			Button_1_Background.spriteName = BackGroundNormalOnPressSpriteName;

		if (Btn_1_state == Button_1_State.Selected)
			Button_1_Background.spriteName = BackGroundSelectedOnPressSpriteName;
	}

	protected void Button_2_OnPress ()
	{

		if (Btn_2_state == Button_2_State.Normal)
			Button_2_Background.spriteName = BackGroundNormalOnPressSpriteName;

		if (Btn_2_state == Button_2_State.Selected)
			Button_2_Background.spriteName = BackGroundSelectedOnPressSpriteName;
	}

	protected void Button_3_OnPress ()
	{
		if (Btn_3_state == Button_3_State.Normal)
			Button_3_Background.spriteName = BackGroundNormalOnPressSpriteName;


		if (Btn_3_state == Button_3_State.Selected)
			Button_3_Background.spriteName = BackGroundSelectedOnPressSpriteName;
	}

	protected void Button_4_OnPress ()
	{

		if (Btn_4_state == Button_4_State.Normal)
			Button_4_Background.spriteName = BackGroundNormalOnPressSpriteName;


		if (Btn_4_state == Button_4_State.Selected)
			Button_4_Background.spriteName = BackGroundSelectedOnPressSpriteName;
	}

	protected void Button_5_OnPress ()
	{

		if (Btn_5_state == Button_5_State.Normal)
			Button_5_Background.spriteName = BackGroundNormalOnPressSpriteName;


		if (Btn_5_state == Button_5_State.Selected)
			Button_5_Background.spriteName = BackGroundSelectedOnPressSpriteName;
	}

	protected void Button_6_OnPress ()
	{
		if (Btn_6_state == Button_6_State.Normal)
			Button_6_Background.spriteName = BackGroundNormalOnPressSpriteName;

		if (Btn_6_state == Button_6_State.Selected)
			Button_6_Background.spriteName = BackGroundSelectedOnPressSpriteName;
	}

	protected virtual void MessageBoxHandler (int _towerCategory, int _levelNumber, int _specialUpgradeNumber, bool _isActivate)
	{
	}

	protected virtual void UpgradeTower ()
	{
	}

	protected  virtual void UpgradeSpecialTower ()
	{
	}

	protected virtual void UpgradeCommandCenterControl ()
	{
	}

	/// <summary>
	/// Categories 4 and 5 (Factory and Fortress in the header list) count as units, so selling one
	/// lowers the unit count that CanBuildUnitsTower checks. The sale uses the stored category,
	/// levels, tower and base, and the panel closes afterwards.
	/// </summary>
	protected virtual void SellTheTower ()
	{
		if (towerCategory == 4 || towerCategory == 5)
			GameManager2D.current.UnitsCounting (-1);

		GameManager2D.current.SellTower (towerCategory, levelNumber, specialUpgradeNumber, currentTower, towerBase);
		ClickOutSide ();
	}

	//Progress Bar Handler
	protected virtual void HandleProgressBar ()
	{
		// A levelNumber outside 1 to 6, or a specialUpgradeNumber outside 0 to 3, leaves that
		// bar's sprite and visibility as they were.
		if (levelNumber == 1)
			ProgressBar_MainUpgrade.spriteName = ProgressBarMainUpgrade_Level_1;
		if (levelNumber == 2)
			ProgressBar_MainUpgrade.spriteName = ProgressBarMainUpgrade_Level_2;
		if (levelNumber == 3)
			ProgressBar_MainUpgrade.spriteName = ProgressBarMainUpgrade_Level_3;
		if (levelNumber == 4)
			ProgressBar_MainUpgrade.spriteName = ProgressBarMainUpgrade_Level_4;
		if (levelNumber == 5)
			ProgressBar_MainUpgrade.spriteName = ProgressBarMainUpgrade_Level_5;
		if (levelNumber == 6)
			ProgressBar_MainUpgrade.spriteName = ProgressBarMainUpgrade_Level_6;
		
		// Special level 0 hides the bar and levels 1 to 3 show it.
		if (specialUpgradeNumber == 0)
		{
			NGUITools.SetActive (ProgressBar_SpecialUpgrade.gameObject, false);
			ProgressBar_SpecialUpgrade.spriteName = ProgressBarSpecialUpgrade_Level_0;
		}
		if (specialUpgradeNumber == 1)
		{
			NGUITools.SetActive (ProgressBar_SpecialUpgrade.gameObject, true);
			ProgressBar_SpecialUpgrade.spriteName = ProgressBarSpecialUpgrade_Level_1;
		}
		if (specialUpgradeNumber == 2)
		{
			NGUITools.SetActive (ProgressBar_SpecialUpgrade.gameObject, true);
			ProgressBar_SpecialUpgrade.spriteName = ProgressBarSpecialUpgrade_Level_2;
		}
		if (specialUpgradeNumber == 3)
		{
			NGUITools.SetActive (ProgressBar_SpecialUpgrade.gameObject, true);
			ProgressBar_SpecialUpgrade.spriteName = ProgressBarSpecialUpgrade_Level_3;
		}
	}

	protected virtual void HandleRealtimeUpdate ()
	{
	}
//-----------------------------
	protected bool CanBuildUnitsTower
	{
		// The limit is four units: a count of 3 gives true and a count of 4 gives false.
		get {
			if (GameManager2D.current.GetUnitsCount < 4)
				return true;
			else
				return false;
		}
	}

	//Counting----------------------		
	public virtual void NitrusCounting ()
	{
	}

	public int GetTowerCategory
	{
		get { return towerCategory;}
	}

	//Allowed Tower String

	public virtual void GetAllowedTowersString ()
	{
		// An empty or null setting falls back to a list that gives every category 1 to 6 the level
		// 7. Level 7 fails the level ≤ 6 test in AllowedTowerLevelForUpgrade, so it blocks
		// nothing.
		allowedTowersString = ApplicationManager.AllowedTowerType;
		if (allowedTowersString == string.Empty || allowedTowersString == null)
			allowedTowersString = "1|7 , 2|7, 3|7, 4|7 , 5|7, 6|7";
	}

	//Check for prerequisites
	
	protected virtual void AllowedTowerForBuild ()
	{
	}
	
	/// <summary>
	/// Both flags start true, and each entry can only turn them off. Example: with "1|7 , 2|3",
	/// towerCategory 2 and levelNumber 3, the entry " 2|3" matches the category with level 3 ≤ 6,
	/// so the special upgrade is blocked, and since the level equals 3 the normal upgrade is
	/// blocked too.
	/// </summary>
	protected virtual void AllowedTowerLevelForUpgrade ()
	{
		
		GetAllowedTowersString ();

		//Split Tower Category
		allowedForUpgrade = true;
		allowedForSpecialUpgrade = true;
		
		char[] delimiterCharsTower = {','};
		
		char[] delimiterCharsLevel = {'|'};
		
		//-------------------------------------------------Allowed-----------------------------------
		string[] words = allowedTowersString.Split (delimiterCharsTower);
		
		int ArrayCount = (words.Length);
		
		// The loop is 1-based and reads words[i - 1], so every entry is visited exactly once.
		for (int i = 1; i <= ArrayCount; i++) {
			//Split the Individual Towers by "|"
			string[] wordsx = words [i - 1].Split (delimiterCharsLevel);
			
			// int.Parse allows the spaces around commas, such as "1|7 ". An entry without '|'
			// throws IndexOutOfRangeException, and a non-numeric part throws FormatException.
			int validTowerCategory = int.Parse (wordsx [0]);
			int validTowerLevel = int.Parse (wordsx [1]);
			
			
			//--------------------------------------------------Tower allowed-----------------------------
			if (validTowerCategory == towerCategory)
				//-----------------------------------------------Level Control----------------------
			if (validTowerLevel <=6) {
					allowedForSpecialUpgrade = false;
				if (levelNumber == validTowerLevel)
					allowedForUpgrade = false;
			}
		}
	
	}

	//Selling Amount----------
	protected virtual string SellingAmount ()
	{
		// The base class has no selling amount and returns null.
		return null;
	}

	protected virtual void UpdateAndShowSellingAmount ()
	{
	}
	
	//Attachment availability----
	protected virtual void SetAttachmentAvailability ()
	{
	}

	/// <summary>
	/// Clears the static current unconditionally and drops every sprite, label, tower and data
	/// reference held by the panel.
	/// </summary>
	protected virtual void OnDestroy ()
	{
		current=null;
		
		_TowerHUD2D=null;
		
		Button_1_Forground=null;
		Button_2_Forground=null;
		Button_3_Forground=null;
		Button_4_Forground=null;
		Button_5_Forground=null;
		Button_6_Forground=null;
		
		Button_1_Background=null;
		Button_2_Background=null;
		Button_3_Background=null;
		Button_4_Background=null;
		Button_5_Background=null;
		Button_6_Background=null;
		
		Button_1_Cost_Background=null;
		Button_2_Cost_Background=null;
		Button_3_Cost_Background=null;
		Button_4_Cost_Background=null;
		Button_5_Cost_Background=null;
		Button_6_Cost_Background=null;
		
		Button_1_Cost_Label=null;
		Button_2_Cost_Label=null;
		Button_3_Cost_Label=null;
		Button_4_Cost_Label=null;
		Button_5_Cost_Label=null;
		Button_6_Cost_Label=null;
		
		ProgressBar_MainUpgrade=null;
		ProgressBar_SpecialUpgrade=null;
		
		MessageHeadding=null;
		MessageInformation=null;
		MessageCostLabel=null;
		MessageCostLabelWithBackground=null;
		
		UpgradeArrow=null;
		UpgradeArrowSpecial=null;
		
		TowerData=null;
		towerBase=null;
		currentTower=null;
	}
}
