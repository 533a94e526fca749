/*
 * Runs the store screen: it switches between a main menu and three sub-panels (game packs, nitrus
 * packs, RIGs & COs), shows saved ownership on buttons, badges and overlays, and starts purchases.
 * Start reads nitrus and ownership from ApplicationManager.current.dataManager, opens the main
 * menu, then may jump to a sub-panel based on flags left by the scene that loaded this one.
 * Real-money purchases pass a product identifier string to the StoreGUI component. Unit purchases
 * check the slot's nitrus, record the unit ID, deduct the cost and call OpenTeamOption to redraw.
 * Ownership is kept as comma-separated ID strings, which isUnitAlreadyPurchased parses and
 * Purchased3TeamOption combines into the check that drives pack pricing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every panel switch calls ResetOptions before showing its own panel, so only one panel and the
/// matching home-button state are visible at a time.
/// </summary>
public class StoreManager : MonoBehaviour
{
	/// <summary>
	/// Members count up from Sherara = 1 to Rei = 10. These values differ from the IDs the purchase
	/// code passes to dataManager; there, for example, Shehara is CO 5 and Knuckles is rig 4.
	/// </summary>
	private enum TeamID
	{
		Sherara = 1,
		Ricko,
		Morbius,
		Knuckles,
		Urana,
		Thraxis,
		Cassius,
		Korishiya,
		Nemesis,
		Rei
	}
	
	// Store GameObjects
	public GameObject StoreOptions;
	public GameObject GameOptions;
	public GameObject NitrusOptions;
	public GameObject TeamOptiions;
	public GameObject HomeButton;
	/// <summary>
	/// True only while the main store menu is showing. GotoStore sets it and each Open method
	/// clears it, and GoBack reads it to decide between leaving the scene and returning to the
	/// menu.
	/// </summary>
	private bool isInStore;
	
	public GameObject StoreGUIGameObject;
	/// <summary>
	/// Fetched in Start after GotoStore has run. Every real-money purchase and the unit purchase
	/// message boxes go through it, so it must be set before any buy handler runs.
	/// </summary>
	private StoreGUI storeGui;
	
	/// <summary>
	/// Comma-separated ID lists filled in Start. OpenTeamOption and Purchased3TeamOption read fresh
	/// copies into locals of the same names, so a purchase made this session is seen there even
	/// though these fields are not refreshed.
	/// </summary>
	private string purchasedRigs = string.Empty;
	private string purchasedCOs = string.Empty;
	
	// Buttons
	public GameObject NitrusOpt_CollectorPurchaseBtn;
	public GameObject NitrusOpt_DoublerPurchaseBtn;
	
	public UIImageButton BtnSherara;
	public UIImageButton BtnKnckles;
	public UIImageButton BtnRicko;
	public UIImageButton BtnUrana;
	public UIImageButton BtnMorbius;
	public UIImageButton BtnThraxis;
	public UIImageButton Btn3TeamPack1;
	public UIImageButton BtnCassius;
	public UIImageButton BtnKorishiya;
	public UIImageButton BtnNemisis;
	public UIImageButton BtnRei;

	public UIImageButton GamePurchaseBtn1;
	public UIImageButton GamePurchaseBtn2;
	public UIImageButton GamePurchaseBtn3;
	public GameObject GamePurchaseDisabledOverlay1;
	public GameObject GamePurchaseDisabledOverlay2;
	public GameObject GamePurchaseDisabledOverlay3;
	public UISprite bronzePackBronze1;
	public UISprite bronzePackBronze2;
	public UISprite silverPackBronze;
	public UISprite silverPackSilver;
	public UISprite goldPackBronze;
	public UISprite goldPackSilver;
	public UISprite goldPackGold;
	
	public UILabel GamePurchaseBtnLabel1;
	public UILabel GamePurchaseBtnLabel2;
	public UILabel GamePurchaseBtnLabel3;

	
	// Messages
	public UILabel lblNitrusAmount;
	public GameObject showNotEnoughNitrusBox;
	public GameObject overlaySherara;
	public GameObject overlayKnckles;
	public GameObject overlayRicko;
	public GameObject overlayUrana;
	public GameObject overlayMorbius;
	public GameObject overlayThraxis;
	public GameObject overlay3Teams;
	public GameObject overlayCassius;
	public GameObject overlayKorishiya;
	public GameObject overlayNemisis;
	public GameObject overlayRei;
	
	/// <summary>
	/// Copy of the slot's nitrus used only for the on-screen label; it is refreshed in Start and
	/// OpenTeamOption. Unit purchases test dataManager.NitrousPerSlot directly rather than this
	/// value.
	/// </summary>
	private int availableNitrus;
	
	// Info Message
	public UILabel infoHeader;
	public UILabel infoDescription;
	public GameObject InfoContent;
	public UILabel Header;
	public GameObject DiscountSilver;
	public GameObject DiscountGold;
	public bool SFX_For_Discount = false;
	
	// Screen scaling
	public Transform scaleLoading;
	
	// Panels
	public UIPanel[] panels;
	
	/// <summary>
	/// Read once in Start from the slot's saved data.
	/// </summary>
	private int lastLevelPlayed;
	
	static private Dictionary<string, int> ht; 
	
	/// <summary>
	/// Awake runs before any Start, so ImmersiveMode.Clear happens before the panels are sized and
	/// shown.
	/// </summary>
	private void Awake () {
		ImmersiveMode.Clear();
	}
	
	private void Start() {
		
		// The clip height is fixed at 1024 * 0.75 = 768 and the width follows the screen shape.
		// For example, a 16:9 camera (aspect ≈ 1.778) gives a width of about 1365, centred on 0,0.
		for (int i = 0; i < panels.Length; i++) {
			panels[i].clipRange = new Vector4(0f, 0f, 1024 * 0.75f * Camera.main.aspect, 1024 * 0.75f);
		}
		
		lastLevelPlayed = ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot;
		availableNitrus = ApplicationManager.current.dataManager.NitrousPerSlot;
		lblNitrusAmount.text = availableNitrus.ToString();
		
		// The main menu is shown first. The flag checks below may replace it with a sub-panel, and
		// those calls rely on ResetOptions to hide the menu again.
		this.GotoStore();
		
		// Looked up here, so storeGui is null until this point of Start.
		storeGui = StoreGUIGameObject.GetComponent<StoreGUI>();
		
		purchasedRigs = ApplicationManager.current.dataManager.GetPurchasedRigs();
		purchasedCOs = ApplicationManager.current.dataManager.GetPurchasedCO();
		
		Debug.Log("&&&&&&&&&&&&&&&&&&&");
		// The flags are cleared as they are used, so a later visit opens the main menu unless they
		// are set again. If both flags are set, the campaign one wins and the rig-room flag stays
		// set.
		if (ApplicationManager.current.isComingFromCampaign) {
			ApplicationManager.current.isComingFromCampaign = false;	
			this.OpenGameOption();
		} else if (ApplicationManager.current.isComingFromRigRoom) {
			ApplicationManager.current.isComingFromRigRoom = false;	
			this.OpenTeamOption();	
		}
		
		// Scale screen for small devices
		if (ApplicationManager.current.isSmallDevice) {
			// Each scale is multiplied by the one it already has, e.g. a scale of 1 becomes 1.4 on
			// both axes of the info box, the not-enough-nitrus box and the loading transform.
			InfoContent.transform.localScale *= 1.4f;
			showNotEnoughNitrusBox.transform.localScale *= 1.4f;
			scaleLoading.localScale *= 1.4f;
		}
	}
	
	/// <summary>
	/// Hides the home button because, with isInStore true, going back from here leaves the scene
	/// rather than returning to a menu.
	/// </summary>
	private void GotoStore() {
		Header.text = "STORE";
		this.ResetOptions();
		StoreOptions.SetActive(true);
		HomeButton.SetActive(false);
		isInStore = true;
	}
		
	/// <summary>
	/// The discount labels are hidden before UpdateGamePurchaseButtons, so only the ones it turns
	/// on stay visible. The sound check runs after the update, because the update is what sets
	/// SFX_For_Discount.
	/// </summary>
	protected void OpenGameOption() {
		
		AudioManagerStore.current.AU_ButtonClick();
		
		Header.text = "GAME PACKS";
		this.ResetOptions();
		GameOptions.SetActive(true);
		HomeButton.SetActive(true);
		isInStore = false;
		
		// Hide the discount label by default
		DiscountSilver.SetActive(false);
		DiscountGold.SetActive(false);
		
		this.UpdateGamePurchaseButtons();
		
		// Check if any discount label is enabled
		if (SFX_For_Discount && AudioManagerStore.current != null) {
			AudioManagerStore.current.AU_DiscountAvailable();	
		}
		
		Debug.Log("+++++++++++++++++++++++ OpenGameOption +++++++++++++++++++++++++++");
	}
	
	/// <summary>
	/// Options 1, 2 and 3 drive the bronze, silver and gold badges. The blocks run in that order
	/// and each may overwrite the label, badge and discount changes of the one before, so the last
	/// matching block decides. Example: bronze and silver owned, team pack not owned. Block 1 sets
	/// label 3 to "$ 7.99" and shows both discounts; block 2 sets "$ 5.99" and hides the silver
	/// discount; gold is not owned; the result is "$ 5.99" with the gold discount shown.
	/// </summary>
	public void UpdateGamePurchaseButtons()
	{
		
		Debug.Log("+++++++++++++++++++++++++ UpdateGamePurchaseButtons +++++++++++++++++++++++++");
		
		Debug.Log("ApplicationManager.current.dataManager.getGameModePurchaseOptions(1) : " + ApplicationManager.current.dataManager.getGameModePurchaseOptions(1));
		Debug.Log("ApplicationManager.current.dataManager.getGameModePurchaseOptions(2) : " + ApplicationManager.current.dataManager.getGameModePurchaseOptions(2));
		Debug.Log("ApplicationManager.current.dataManager.getGameModePurchaseOptions(3) : " + ApplicationManager.current.dataManager.getGameModePurchaseOptions(3));
		
		
		// Nothing later in this method turns these overlays on, so the locked state of the pack
		// buttons comes only from isEnabled and the badge sprites.
		this.GamePurchaseDisabledOverlay1.SetActive(false);
		this.GamePurchaseDisabledOverlay2.SetActive(false);
		this.GamePurchaseDisabledOverlay3.SetActive(false);
		
		// Check if the user already has purchased the full game
		if (ApplicationManager.current.dataManager.getGameModePurchaseOptions(1))
		{
			this.GamePurchaseBtnLabel2.text = "$ 1.99";
			this.GamePurchaseBtnLabel3.text = "$ 7.99";
			// Bronze plus all six team units drops the gold price from "$ 7.99" to "$ 2.99" and
			// marks the gold badge sold.
			if (Purchased3TeamOption()) {
				this.GamePurchaseBtnLabel3.text = "$ 2.99";
				this.goldPackGold.spriteName = "Badge_GoldSold";
			}
			this.GamePurchaseBtn1.isEnabled = false;
			bronzePackBronze1.spriteName 	= "Badge_BronzeSold";
			bronzePackBronze2.spriteName 	= "Badge_BronzeSold";
			silverPackBronze.spriteName 	= "Badge_BronzeSold";
			goldPackBronze.spriteName 		= "Badge_BronzeSold";
			
			DiscountSilver.SetActive(true);
			DiscountGold.SetActive(true);
			SFX_For_Discount = true;
					
		}
		
		// Check if the user already has Purchased the silver pack
		if (ApplicationManager.current.dataManager.getGameModePurchaseOptions(2))
		{
			this.GamePurchaseBtnLabel3.text = "$ 5.99";
			if (Purchased3TeamOption()) {
				this.GamePurchaseBtnLabel3.text = "$ 0.99";
				this.goldPackGold.spriteName = "Badge_GoldSold";
			}
			this.GamePurchaseBtn1.isEnabled = false;
			this.GamePurchaseBtn2.isEnabled = false;
			
			bronzePackBronze1.spriteName 	= "Badge_BronzeSold";
			bronzePackBronze2.spriteName 	= "Badge_BronzeSold";
			silverPackBronze.spriteName 	= "Badge_BronzeSold";
			silverPackSilver.spriteName 	= "Badge_SilverSold";
			goldPackBronze.spriteName 		= "Badge_BronzeSold";
			goldPackSilver.spriteName 	    = "Badge_SilverSold";
			
			DiscountGold.SetActive(true);
			DiscountSilver.SetActive(false);
			SFX_For_Discount = true;

		} 
		
		// Covers the team units owned without bronze or silver: gold shows "$ 4.99". With none of
		// the three owned, no branch here touches label 3, and it keeps the text it already had.
		if (!ApplicationManager.current.dataManager.getGameModePurchaseOptions(1) && 
			!ApplicationManager.current.dataManager.getGameModePurchaseOptions(2) &&
			this.Purchased3TeamOption()) {
				this.GamePurchaseBtnLabel3.text = "$ 4.99";
				this.goldPackGold.spriteName = "Badge_GoldSold";
				DiscountGold.SetActive(true);
		}
		
		// Check if the user already has Purchased the Gold pack
		if (ApplicationManager.current.dataManager.getGameModePurchaseOptions(3))
		{
			GamePurchaseBtn1.isEnabled = false;
			GamePurchaseBtn2.isEnabled = false;
			GamePurchaseBtn3.isEnabled = false;
			
			bronzePackBronze1.spriteName 	= "Badge_BronzeSold";
			bronzePackBronze2.spriteName 	= "Badge_BronzeSold";
			silverPackBronze.spriteName 	= "Badge_BronzeSold";
			silverPackSilver.spriteName 	= "Badge_SilverSold";
			goldPackBronze.spriteName 		= "Badge_BronzeSold";
			goldPackSilver.spriteName 	    = "Badge_SilverSold";
			goldPackGold.spriteName 	    = "Badge_GoldSold";
			
			DiscountSilver.SetActive(false);
			DiscountGold.SetActive(false);
			SFX_For_Discount = false;
		}
		
	}
	
	/// <summary>
	/// CloseNotEnoughNitursMessage plays the button click, so this method does not play its own.
	/// The doubler and collector buttons are shown only while dataManager reports that item as not
	/// owned.
	/// </summary>
	public void OpenNitrusOption() {
		
		Header.text = "NITRUS PACKS";
		this.CloseNotEnoughNitursMessage();
		this.ResetOptions();
		NitrusOptions.SetActive(true);
		NitrusOpt_DoublerPurchaseBtn.SetActive(!ApplicationManager.current.dataManager.NitrusDoubler);
		NitrusOpt_CollectorPurchaseBtn.SetActive(!ApplicationManager.current.dataManager.NitrusCollector);
		HomeButton.SetActive(true);
		isInStore = false;
	}
	
	/// <summary>
	/// Also used to redraw the panel after each unit purchase. It only turns overlays on and
	/// buttons off, never the reverse, so a unit shown as bought stays locked for the rest of the
	/// scene.
	/// </summary>
	public void OpenTeamOption() {
		
		AudioManagerStore.current.AU_ButtonClick();
		
		Header.text = "RIGs & COs";
		this.ResetOptions();
		TeamOptiions.SetActive(true);
		
		// Re-read here because unit purchases deduct through SetNitrous and then call this method
		// to show the new balance.
		availableNitrus = ApplicationManager.current.dataManager.NitrousPerSlot;
		lblNitrusAmount.text = availableNitrus.ToString();
		
		string purchasedRigs = ApplicationManager.current.dataManager.GetPurchasedRigs();
		string purchasedCOs = ApplicationManager.current.dataManager.GetPurchasedCO();
		
		Debug.Log(">>>>>>>>>>> purchasedCOs : " + purchasedCOs);
		Debug.Log(">>>>>>>>>>> availableNitrus : " + availableNitrus);
		
		// CO IDs: 5 Shehara, 3 Rhiko, 4 Morbius, 6 Cassius, 7 Korishiya. Rig IDs: 4 Knuckles, 3
		// Urana, 5 Thraxis, 6 Nemesis, 7 Rei.
		if (this.isUnitAlreadyPurchased(purchasedCOs, 5)) {
			this.overlaySherara.SetActive(true);
			this.BtnSherara.isEnabled = false;
		}
		
		if (this.isUnitAlreadyPurchased(purchasedCOs, 3)) {
			this.overlayRicko.SetActive(true);
			this.BtnRicko.isEnabled = false;
		}
		
		if (this.isUnitAlreadyPurchased(purchasedCOs, 4)) {
			this.overlayMorbius.SetActive(true);
			this.BtnMorbius.isEnabled = false;
		}
		
		if (this.isUnitAlreadyPurchased(purchasedRigs, 4)) {
			this.overlayKnckles.SetActive(true);
			this.BtnKnckles.isEnabled = false;
		}
		
		if (this.isUnitAlreadyPurchased(purchasedRigs, 3)) {
			this.overlayUrana.SetActive(true);
			this.BtnUrana.isEnabled = false;
		}
		if (this.isUnitAlreadyPurchased(purchasedRigs, 5)) {
			this.overlayThraxis.SetActive(true);
			this.BtnThraxis.isEnabled = false;
		}
		
		if (this.isUnitAlreadyPurchased(purchasedCOs, 6)) {
			this.overlayCassius.SetActive(true);
			this.BtnCassius.isEnabled = false;
		}
		
		if (this.isUnitAlreadyPurchased(purchasedCOs, 7)) {
			this.overlayKorishiya.SetActive(true);
			this.BtnKorishiya.isEnabled = false;
		}
		
		if (this.isUnitAlreadyPurchased(purchasedRigs, 6)) {
			this.overlayNemisis.SetActive(true);
			this.BtnNemisis.isEnabled = false;
		}
		if (this.isUnitAlreadyPurchased(purchasedRigs, 7)) {
			this.overlayRei.SetActive(true);
			this.BtnRei.isEnabled = false;
		}
		
		
		// The pack counts as owned when its six units are owned, so buying those six one by one
		// also locks the pack button.
		if (this.Purchased3TeamOption()) {
			this.Btn3TeamPack1.isEnabled = false;
			this.overlay3Teams.SetActive(true);
		}
		
		HomeButton.SetActive(true);
		isInStore = false;
		
	}
	
	/// <summary>
	/// Reads both lists fresh on each call. It is true only when COs 5, 3 and 4 and rigs 4, 3 and 5
	/// are all present. Example: COs "3,4,5" with rigs "3,4" gives false, because rig 5 is missing.
	/// The &amp;&amp; chain stops at the first missing ID.
	/// </summary>
	private bool Purchased3TeamOption() {
		bool flag = false;
		string purchasedRigs = ApplicationManager.current.dataManager.GetPurchasedRigs();
		string purchasedCOs = ApplicationManager.current.dataManager.GetPurchasedCO();
		if (this.isUnitAlreadyPurchased(purchasedCOs, 5) && 
			this.isUnitAlreadyPurchased(purchasedCOs, 3) && 
			this.isUnitAlreadyPurchased(purchasedCOs, 4) && 
			this.isUnitAlreadyPurchased(purchasedRigs, 4) &&
			this.isUnitAlreadyPurchased(purchasedRigs, 3) && 
			this.isUnitAlreadyPurchased(purchasedRigs, 5))
		{
			flag = true;
		}
		Debug.Log("++++++++++++++++++ flag  " + flag);
		return flag;
	}
	
	/// <summary>
	/// Null or empty input returns false without parsing. Otherwise the string is split on commas
	/// and every piece is parsed and compared; the loop does not stop at a match. Example: "3,5,12"
	/// with ID 5 is true and with ID 1 is false. int.Parse accepts surrounding spaces, but an empty
	/// piece, as from "3,5,", throws FormatException.
	/// </summary>
	private bool isUnitAlreadyPurchased(string UnitString, int ID) {
		bool flag = false;
		if (UnitString != null && UnitString != string.Empty) {
			string[] array = UnitString.Split(new char[]{','});
			for (int i = 0; i < array.Length; i++) 
			{
				if (int.Parse(array[i]) == ID)
				{
					flag = true;
				}
			}
		}
		return flag;
	}
	
	
	/// <summary>
	/// From the main menu this leaves the scene, choosing the DLC campaign scene when
	/// ApplicationManager.IS_DLC1_SELECTED is set; from any sub-panel it returns to the main menu.
	/// </summary>
	protected void GoBack() {
		
		AudioManagerStore.current.AU_ButtonClick();
		
		if (isInStore) {
			if (!ApplicationManager.IS_DLC1_SELECTED) {
				Application.LoadLevel("CampaignUI");
			} else {
				Application.LoadLevel("CampaignUI_DLC1");	
			}
		} else {
			this.GotoStore();
		}
	}
	
	
	/// <summary>
	/// Leaves the scene straight away, whichever panel is showing, using the same DLC scene choice
	/// as GoBack.
	/// </summary>
	protected void GoBackToCampaign() {
		AudioManagerStore.current.AU_ButtonClick();
		if (!ApplicationManager.IS_DLC1_SELECTED) {
			Application.LoadLevel("CampaignUI");
		} else {
			Application.LoadLevel("CampaignUI_DLC1");
		}
	}
	
	/// <summary>
	/// Leaves the info box and the not-enough-nitrus box as they are; callers that need those
	/// hidden close them separately.
	/// </summary>
	private void ResetOptions() {
		StoreOptions.SetActive(false);
		GameOptions.SetActive(false);
		NitrusOptions.SetActive(false);
		TeamOptiions.SetActive(false);
		HomeButton.SetActive(false);
	}
	
	// Close Info Message
	
	public void InfoClose() {
		AudioManagerStore.current.AU_ButtonClick();
		
		InfoContent.SetActive(false);
	}

	// Game's Info Message
	
	public void InfoGame(GameObject _btn) {
		
		AudioManagerStore.current.AU_ButtonClick();
		
		if (_btn.name == "Game_01") {
			infoHeader.text 		= "BRONZE PACK";
			infoDescription.text 	= "YOU GET ALL THE LEVELS AND THE 3 MAIN CHARACTERS OF THE HOME GUARD. WITH THIS PACK YOU CAN PLAY THE ENTIRE GAME TILL THE END. HOWEVER, YOU WILL NEED TO COLLECT ENOUGH NITRUS TO UNLOCK THE TOWER ATTACHMENTS, LIKE THE MAGMA SEEKER, ELECTRO MAGNETIC VOID, ADVANCED UNITS, ETC.\n\nNO PROBLEM THOUGH - EARN THE NO LIVES LOST BONUS AND YOU WILL EARN PLENTY OF NITRUS TO UNLOCK THE NEEDED WEAPONRY. YOU GET THE NO LIVES LOST BONUS BY FINISHING A LEVEL WITH 20 HEARTS.";
		} else if (_btn.name == "Game_02") {
			infoHeader.text 		= "SILVER PACK";
			infoDescription.text 	= "WITH THIS PACK YOU GET THE FULL GAME, THE 3 MAIN CHARACTERS OF THE HOME GUARD AND ALL THE ADVANCED TOWER OPTIONS ALREADY UNLOCKED. PLUS GET 250 NITRUS TO SPEND ON UPGRADES. THIS WOULD NORMALLY COST 1475 NITRUS TO UNLOCK - OR 6 USD.\n\nADVANCED TOWER OPTIONS ARE CRUCIAL FOR THE END GAME, SO GET EVERYTHING YOU NEED HERE AND SPEND THE NITRUS YOU EARN UPGRADING YOUR CHARACTERS OR UNLOCKING NEW ONES!\n\nHIT THE GROUND RUNNING AND SAVE 120% WITH THIS PACK!";
		} else if (_btn.name == "Game_03") {
			infoHeader.text 		= "GOLD PACK";
			infoDescription.text 	= "THIS IS THE FULL GAME HOW WE INTENDED IT TO BE PLAYED. YOU GET EVERYTHING HERE - ALL THE LEVELS, THE 3 MAIN CHARACTERS OF THE HOME GUARD, THE ADVANCED TOWER OPTIONS AND THE PREMIUM CHARACTERS OF THE OUT GUARD. PLUS YOU GET 1500 NITRUS TO SPEND FREELY!\n\nTHE OUT GUARD FEATURES AN INCREDIBLY DIVERSE CAST WITH SOME OF THE MOST POWERFUL (AND FUN!) POWER UPS IN THE GAME. YOU CAN GRIND YOUR WAY INTO EARNING THEM BUT WHY NOT START OFF WITH A BANG?\n\nGET AN INCREDIBLE SAVINGS OF 230% WITH THIS OPTION!";
		}
		
		InfoContent.SetActive(true);
		
	}
	
	/// <summary>
	/// "Team_11" and any unmatched name leave the text from the previous info request, and the box
	/// still opens.
	/// </summary>
	public void infoTeam(GameObject _btn) {
		
		AudioManagerStore.current.AU_ButtonClick();
		
		switch (_btn.name) {
		case "Team_00":
			infoHeader.text 		= "3 TEAM PACK";
			infoDescription.text 	= "GET ALL THE PREMIUM CHARACTERS OF THE OUT GUARD AND THEIR AWESOME SPECIAL POWERS FOR A SAVINGS OF 260%.\n\nSTILL NEED CONVINCING? YOU CAN TRY THEM FOR FREE IN THE FIRST SET OF BONUS MISSIONS. CONSIDER IT AN APPETIZER FROM US TO YOU.";
			break;
		case "Team_01":
			infoHeader.text 		= "SHEHARA";
			infoDescription.text 	= "SHEHARA ZANE IS THE HOT HEAD OF THE OUT GUARD. SHE PACKS A MEAN PUNCH IN A RIG AND IN THE RING. IF YOU WANT TO FIND HER, BEST LOOK FOR HER AT THE NEAREST CAGE FIGHT.\n\nSHEHARA'S FIELD EFFECT IS RELOAD, WHICH BOOSTS RATE OF FIRE OF ALL UNITS IN ITS AREA OF EFFECT.\n\nHER PASSIVE ABILITY IS BOMBARD, WHICH INCREASES THE RANGE OF ALL GROUND UNITS.";
			break;
		case "Team_02":
			infoHeader.text 		= "RHIKO";
			infoDescription.text 	= "MAHA RHIKO IS THE JESTER OF THE OUT GUARD AND A KILLER WITH WINGS. HE IS THE MASTER OF ALL AIRBORNE CRAFT AND INVALUABLE WHEN YOU NEED TO COVER GROUND QUICKLY.\n\nRHIKO'S FIELD EFFECT IS SWARM, WHICH MOVES YOUR ARMADA AT LIGHT SPEED!\n\nHIS PASSIVE ABILITY IS RADAR, WHICH INCREASES THE RANGE OF ALL AIR UNITS.";
			break;
		case "Team_03":
			infoHeader.text 		= "MORBIUS";
			infoDescription.text 	= "THE INDOMITABLE MORBIUS THEFF OFFERS THE WISDOM HE GETS FROM LOA, HIS VODOU GODS. HE GAVE HIS SOUL TO THE OCCULT AS A CHILD AND IT COURSES THROUGH HIM WITH ARCANE ENERGY.\n\nMORBIUS' FIELD EFFECT IS IMPASS, WHICH CREATES AN IMPENETRABLE SHIELD AROUND ALL IN ITS AREA OF EFFECT. WHEN COMBINED WITH HIS RIG THRAXIS' FIELD EFFECT, KARMA, IT CREATES THE MOST POWERFUL COMBO IN THE GAME!\n\nHIS PASSIVE ABILITY IS HAVOC WHICH INCREASES ALL DAMAGE DONE BY UNITS.";
			break;
		case "Team_04":
			infoHeader.text 		= "KNUCKLES";
			infoDescription.text 	= "TECHNICALLY CLASSIFIED AS A MEDIUM RIG, YOU WOULD NEVER KNOW IT THE WAY KNUCKLES CAN BOTH TAKE AND DISH OUT A BEATING. THE ONLY RIG WITH AREA OF EFFECT MELEE DAMAGE, KNUCKLES EXCELS AT TAKING OUT ENEMY TOWERS AND CLUSTERS OF ENEMIES.\n\nKNUCKLES' FIELD EFFECT, PUMMEL, UNLEASHES THE HIGHEST AMOUNT OF MELEE DAMAGE!";
			break;
		case "Team_05":
			infoHeader.text 		= "URANA";
			infoDescription.text 	= "THE ONLY AIRBORNE RIG, URANA IS INVALUABLE WHEN FACED WITH ENVIRONMENT OBSTACLES LIKE A RIVER OF LAVA OR A VALLEY OF ENEMY TOWERS. WITH LIGHTNING FAST SPEED AND GLOBAL HEAT SEEKING ROCKETS, URANA CAN TARGET ANYTHING, ANYWHERE.\n\nURANA’S FIELD EFFECT IS AERIUS, WHICH WILL FREEZE ENEMIES ON LAND AND IN THE AIR!";
			break;
		case "Team_06":
			infoHeader.text 		= "THRAXIS";
			infoDescription.text 	= "THRAXIS IS THE ONLY TITAN CLASS RIG IN THE ALLIANCE ARMY. IT CAN TAKE A HEAVY BEATING AND HAS MULTIPLE ATTACK OPTIONS WITH 5 CANNONS, 2 STINGER MISSILES, A SPLASH DAMAGE POISON ATTACK AND A POTENT FIELD EFFECT.\n\nTHRAXIS' FIELD EFFECT IS KARMA, WHICH REDIRECTS ANY DAMAGE THRAXIS TAKES TO ALL ENEMIES WITHIN KARMA'S AREA OF EFFECT. THE MORE DAMAGE THRAXIS TAKES, THE STRONGER KARMA BECOMES. USE THRAXIS AGAINST THE TOUGHEST BOSSES AND COME OUT LAUGHING WHEN YOU USE THEIR ATTACKS AGAINST THEM!";
			break;
		case "Team_07":
			infoHeader.text 		= "CASSIUS";
			infoDescription.text 	= "CASSIUS DECKER BELIEVES THE STRENGTH OF A RIGS BODY COMBINED WITH THE MIND OF A HUMAN COULD CREATE THE ULTIMATE WEAPON AGAINST THE RHEIDEN. HE HAS DEDICATED HIS LIFE TOWARDS REALIZING THIS SINGULAR GOAL.\n\nCASSSIUS' FIELD EFFECT IS COLLATERAL WHICH TURNS HIS OWN UNITS INTO SUICIDE BOMBS.\n\nHIS PASSIVE SKILL IS DEPLOYMENT WHICH REDUCES THE BUIDLING AND UPGRADE COSTS OF TOWERS.";
			break;
		case "Team_08":
			infoHeader.text 		= "KORISHIYA";
			infoDescription.text 	= "KORISHIYA IS AN ASSASIN OF THE HIGHEST ORDER. TRAINED SINCE CHILDHOOD TO BE AN ELITE KILLER, SHE GREW UP ALONG SIDE CUFF DECKER. WHILE CUFF DRAWS A MORAL LINE AGAINST THE METHODS OF THE GEMPEITOKITSU, SHE HAS NO SUCH QUALMS.\n\nKORISHIYA'S FIELD EFFECT IS TARGET. IT CAUSES ALL RIGS AND TOWERS TO FOCUS THEIR ATTACKS ON A SINGULAR ENEMY.\n\nHER PASSIVE IS CRITICAL, WHICH INCREASES ANY RIGS CRTICIAL STRIKE PROBABILITY.";
			break;
		case "Team_09":
			infoHeader.text 		= "NEMESIS";
			infoDescription.text 	= "NEMESIS IS A TITAN CLASS RIG, ON LOAN TO THE ALLIANCE ARMY BY THE GEMPEITOKITSU. ALTHOUGH ITS SHELL IS FROM AN OLDER RIG GEN, IT HAS NO LACK OF MODERN FIREPOWER - ARMED WITH 4 STINGER MISSILES, AN ELECTRO CHAIN CANNON THAT ATTACKS NEIGHBORING ENEMIES AND A PROTO BEAM THAT HAS DEVASTATING POWER.\n\nNEMESIS' FIELD EFFECT IS DELIVERANCE WHICH IS AN ULTRA POWERED PROTO BEAM WITH A CHANCE TO INSTA-KILL A TARGET.";
			break;
		case "Team_10":
			infoHeader.text 		= "REI";
			infoDescription.text 	= "REI IS A LIGHT RIG ALSO ON LOAN FROM THE GEMPEITOKITSU - ALTHOUGH KORISHIYA WOULD SAY OTHERWISE. REI IS A NEW GENERATION OF RIG, THAT WHICH THE ALLIANCE HAS NEVER SEEN BEFORE. IT IS INFACT THE BEST IN CLASS PROTOTYPE OF CASSIUS DECKERS CYBORG ARMY. ALL THAT IS MISSING IS A PERMA-LINK WITH A HUMAN MIND.\n\nREI'S FIELD EFFECT IS GHOST WHICH CREATES A PROJECTION OF ITSELF THAT ENEMIES WILL TEMPORARILY TARGET WHILE REI CAN FOCUS ON FINISHING THEM OFF UNIMPEDED.";
			break;
		case "Team_11":
			break;
		}
		
		InfoContent.SetActive(true);
		
	}
	
	/// <summary>
	/// Handles names Nitrus_03 to Nitrus_07; any other name reopens the box with the last text
	/// shown.
	/// </summary>
	public void InfoNitrus(GameObject _btn) {
		
		AudioManagerStore.current.AU_ButtonClick();
		
		if (_btn.name == "Nitrus_03") {
			infoHeader.text 		= "500 NITRUS";
			infoDescription.text 	= "A BASIC PACK OF 500 NITRUS.";
		} else if (_btn.name == "Nitrus_04") {
			infoHeader.text 		= "1500 NITRUS";
			infoDescription.text 	= "INCLUDES 750 FREE NITRUS FOR 100% SAVINGS.";
		} else if (_btn.name == "Nitrus_05") {
			infoHeader.text 		= "4500 NITRUS";
			infoDescription.text 	= "INCLUDES 3250 FREE NITRUS FOR 260% SAVINGS, BY FAR THE MOST POPULAR CHOICE.";
		} else if (_btn.name == "Nitrus_06") {
			infoHeader.text 		= "9500 NITRUS";
			infoDescription.text 	= "INCLUDES 7000 FREE NITRUS FOR 280% SAVINGS.";
		} else if (_btn.name == "Nitrus_07") {
			infoHeader.text 		= "15000 NITRUS";
			infoDescription.text 	= "INCLUDES A RIDICULOUS 11250 FREE NITRUS FOR 300% SAVINGS AND IS THE BEST VALUE PACK ON THE MARKET.";
		} 
		
		InfoContent.SetActive(true);
		
	}
	
	
	/// <summary>
	/// Each Buy method only hands a product identifier to storeGui; granting the nitrus or item and
	/// refreshing the screen happen outside this class.
	/// </summary>
	protected void BuyNitrusDoubler() {
		string productIdentifier = "com.ixnebex.nitropia.NitrusDoubler";
		storeGui.PurchaseProduct(productIdentifier);
		Debug.Log("productIdentifier : " + productIdentifier);
	}
	
	protected void BuyNitrusCollecter() {
		string productIdentifier = "com.ixnebex.nitropia.NitrusCollecter";
		Debug.Log("productIdentifier : " + productIdentifier);
		storeGui.PurchaseProduct(productIdentifier);
	}
	
	protected void Buy500Nitrus() {
		string productIdentifier = "com.ixnebex.nitropia.500nitrus_consume";
		Debug.Log("productIdentifier : " + productIdentifier);
		storeGui.PurchaseProduct(productIdentifier);
	}
	
	protected void Buy1500Nitrus() {
		string productIdentifier = "com.ixnebex.nitropia.1500nitrus_consume";	
		Debug.Log("productIdentifier : " + productIdentifier);
		storeGui.PurchaseProduct(productIdentifier);
	}
	
	protected void Buy4500Nitrus() {
		string productIdentifier = "com.ixnebex.nitropia.4500nitrus_consume";	
		Debug.Log("productIdentifier : " + productIdentifier);
		storeGui.PurchaseProduct(productIdentifier);
	}
	
	protected void Buy9500Nitrus() {
		string productIdentifier = "com.ixnebex.nitropia.9500nitrus_consume";	
		Debug.Log("productIdentifier : " + productIdentifier);
		storeGui.PurchaseProduct(productIdentifier);
	}
	
	protected void Buy15000Nitrus() {
		string productIdentifier = "com.ixnebex.nitropia.15000nitrus_consume";	
		Debug.Log("productIdentifier : " + productIdentifier);
		storeGui.PurchaseProduct(productIdentifier);
	}
	
	/// <summary>
	/// Plays the click sound even when the box is already hidden, for example when OpenNitrusOption
	/// calls it.
	/// </summary>
	protected void CloseNotEnoughNitursMessage() {
		AudioManagerStore.current.AU_ButtonClick();
		Debug.Log("CloseNotEnoughNitursMessage");
		showNotEnoughNitrusBox.SetActive(false);
	}
	
	/// <summary>
	/// Uses the warning sound instead of the click so the refusal sounds different from a normal
	/// press.
	/// </summary>
	private void ShowNotEnoughNitrusMessage() {
		AudioManagerStore.current.AU_NotEnoughNitrusWarning();
		Debug.Log("ShowNotEnoughNitrusMessage");
		showNotEnoughNitrusBox.SetActive(true);
	}
	
	/// <summary>
	/// Each unit purchase follows the same order: check NitrousPerSlot against the cost, record the
	/// ID, pass the negated cost to SetNitrous, show a message, then redraw. Costs are 500 for COs,
	/// 750 for Knuckles, 1000 for Urana and 1250 for Thraxis, Nemesis and Rei. Example: with 600
	/// nitrus, Shehara leaves 100, while Knuckles shows the warning and changes nothing.
	/// </summary>
	protected void PuchaseShehara() {
		if (ApplicationManager.current.dataManager.NitrousPerSlot >= 500)
		{
			ApplicationManager.current.dataManager.SetPurchasedCO(5);
			ApplicationManager.current.dataManager.SetNitrous(-500);
			this.storeGui.ShowMessageBox("SHEHARA WAS PURCHASED SUCCESSFULLY. \nYOU CAN SELECT SHEHARA FROM CO ROOM.");
			this.OpenTeamOption();
		} else {
			this.ShowNotEnoughNitrusMessage();
		}
	}
	
	/// <summary>
	/// Rig 4, costing 750; the balance must be at least 750.
	/// </summary>
	protected void PuchaseKnuckles() {
		if (ApplicationManager.current.dataManager.NitrousPerSlot >= 750)
		{
			ApplicationManager.current.dataManager.SetPurchasedRigs(4);
			ApplicationManager.current.dataManager.SetNitrous(-750);
			this.storeGui.ShowMessageBox("KNUCKLES WAS PURCHASED SUCCESSFULLY. \nYOU CAN SELECT KNUCKLE FROM RIG ROOM.");
			this.OpenTeamOption();
		} else {
			this.ShowNotEnoughNitrusMessage();
		}
	}
	
	protected void PuchaseRiko() {
		if (ApplicationManager.current.dataManager.NitrousPerSlot >= 500)
		{
			ApplicationManager.current.dataManager.SetPurchasedCO(3);
			ApplicationManager.current.dataManager.SetNitrous(-500);
			this.storeGui.ShowMessageBox("RHIKO WAS PURCHASED SUCCESSFULLY. \nYOU CAN SELECT RHIKO FROM CO ROOM.");
			this.OpenTeamOption();
		} else {
			this.ShowNotEnoughNitrusMessage();
		}
	}
	
	/// <summary>
	/// Rig 3, costing 1000.
	/// </summary>
	protected void PuchaseUrana() {
		if (ApplicationManager.current.dataManager.NitrousPerSlot >= 1000)
		{
			ApplicationManager.current.dataManager.SetPurchasedRigs(3);
			ApplicationManager.current.dataManager.SetNitrous(-1000);
			this.storeGui.ShowMessageBox("URANA WAS PURCHASED SUCCESSFULLY. \nYOU CAN SELECT URANA FROM RIG ROOM.");
			this.OpenTeamOption();
		} else {
			this.ShowNotEnoughNitrusMessage();
		}
	}
	
	protected void PuchaseMorbius() {
		if (ApplicationManager.current.dataManager.NitrousPerSlot >= 500)
		{
			ApplicationManager.current.dataManager.SetPurchasedCO(4);
			ApplicationManager.current.dataManager.SetNitrous(-500);
			this.storeGui.ShowMessageBox("MORBIUS WAS PURCHASED SUCCESSFULLY. \nYOU CAN SELECT MORBIUS FROM CO ROOM.");
			this.OpenTeamOption();
		} else {
			this.ShowNotEnoughNitrusMessage();
		}
	}
	
	/// <summary>
	/// Rig 5, costing 1250.
	/// </summary>
	protected void PuchaseThraxis() {
		if (ApplicationManager.current.dataManager.NitrousPerSlot >= 1250)
		{
			ApplicationManager.current.dataManager.SetPurchasedRigs(5);
			ApplicationManager.current.dataManager.SetNitrous(-1250);
			this.storeGui.ShowMessageBox("THRAXIS WAS PURCHASED SUCCESSFULLY. \nYOU CAN SELECT THRAXIS FROM RIG ROOM.");
			this.OpenTeamOption();
		} else {
			this.ShowNotEnoughNitrusMessage();
		}
	}	
	
	
	/// <summary>
	/// CO 6, costing 500.
	/// </summary>
	protected void PuchaseCassius() {
		if (ApplicationManager.current.dataManager.NitrousPerSlot >= 500)
		{
			ApplicationManager.current.dataManager.SetPurchasedCO(6);
			ApplicationManager.current.dataManager.SetNitrous(-500);
			this.storeGui.ShowMessageBox("CASSIUS WAS PURCHASED SUCCESSFULLY. \nYOU CAN SELECT CASSIUS FROM CO ROOM.");
			this.OpenTeamOption();
		} else {
			this.ShowNotEnoughNitrusMessage();
		}
	}
	
	protected void PuchaseKorishiya() {
		if (ApplicationManager.current.dataManager.NitrousPerSlot >= 500)
		{
			ApplicationManager.current.dataManager.SetPurchasedCO(7);
			ApplicationManager.current.dataManager.SetNitrous(-500);
			this.storeGui.ShowMessageBox("KORISHIYA WAS PURCHASED SUCCESSFULLY. \nYOU CAN SELECT KORISHIYA FROM CO ROOM.");
			this.OpenTeamOption();
		} else {
			this.ShowNotEnoughNitrusMessage();
		}
	}
	
	/// <summary>
	/// Rig 6, costing 1250.
	/// </summary>
	protected void PuchaseNemisis() {
		if (ApplicationManager.current.dataManager.NitrousPerSlot >= 1250)
		{
			ApplicationManager.current.dataManager.SetPurchasedRigs(6);
			ApplicationManager.current.dataManager.SetNitrous(-1250);
			this.storeGui.ShowMessageBox("NEMESIS WAS PURCHASED SUCCESSFULLY. \nYOU CAN SELECT NEMESIS FROM RIG ROOM.");
			this.OpenTeamOption();
		} else {
			this.ShowNotEnoughNitrusMessage();
		}
	}
	
	/// <summary>
	/// Rig 7, costing 1250.
	/// </summary>
	protected void PuchaseRei() {
		if (ApplicationManager.current.dataManager.NitrousPerSlot >= 1250)
		{
			ApplicationManager.current.dataManager.SetPurchasedRigs(7);
			ApplicationManager.current.dataManager.SetNitrous(-1250);
			this.storeGui.ShowMessageBox("REI WAS PURCHASED SUCCESSFULLY. \nYOU CAN SELECT REI FROM RIG ROOM.");
			this.OpenTeamOption();
		} else {
			this.ShowNotEnoughNitrusMessage();
		}
	}
	
	/// <summary>
	/// Paid with real money through storeGui rather than nitrus. When the purchase completes,
	/// Purchased3TeamOption is true only once all six unit IDs are stored.
	/// </summary>
	protected void Puchase3TeamPack() {
		string productIdentifier = "com.ixnebex.nitropia.3teampack";
		storeGui.PurchaseProduct(productIdentifier);
	}
	
	protected void PurchaseFullGame() {
		string productIdentifier = "com.ixnebex.nitropia.bronzepack";
		Debug.Log("++++++++++++++++++++ PurchaseFullGame start ++++++++++++++++++++++++++++++");
		storeGui.PurchaseProduct(productIdentifier);
		Debug.Log("++++++++++++++++++++ PurchaseFullGame end ++++++++++++++++++++++++++++++");
	}
	
	/// <summary>
	/// Owning bronze switches to the "silverpackwithoutbronze" identifier, so the product offered
	/// matches what the player already has.
	/// </summary>
	protected void PurchaseFullGameWithAdvancedTowers250Nitrus() {
		string productIdentifier = "com.ixnebex.nitropia.silverpack";
		if (ApplicationManager.current.dataManager.getGameModePurchaseOptions(1)) {
			productIdentifier = "com.ixnebex.nitropia.silverpackwithoutbronze";
		}
		storeGui.PurchaseProduct(productIdentifier);
	}
	
	/// <summary>
	/// Checks run top to bottom and the first match wins, so combinations with more owned parts
	/// come first. Examples: bronze + silver gives "goldpackwithoutsilver"; bronze + team units
	/// gives "goldpackwithoutbronzeand3teams"; silver + team units gives the same identifier as
	/// bronze + silver + team units. With nothing owned, the plain "goldpack" stays.
	/// </summary>
	protected void PurchaseFullGameWithAdvancedTowers3COs1500Nitrus() {
		string productIdentifier = "com.ixnebex.nitropia.goldpack";
		if (ApplicationManager.current.dataManager.getGameModePurchaseOptions(2) && ApplicationManager.current.dataManager.getGameModePurchaseOptions(1) && this.Purchased3TeamOption()) {
			productIdentifier = "com.ixnebex.nitropia.goldpackwithoutsilverand3teams";
		} else if (ApplicationManager.current.dataManager.getGameModePurchaseOptions(2) && ApplicationManager.current.dataManager.getGameModePurchaseOptions(1)) {
			productIdentifier = "com.ixnebex.nitropia.goldpackwithoutsilver";
		} else if (ApplicationManager.current.dataManager.getGameModePurchaseOptions(1) && this.Purchased3TeamOption()) {
			productIdentifier = "com.ixnebex.nitropia.goldpackwithoutbronzeand3teams";
		} else if (ApplicationManager.current.dataManager.getGameModePurchaseOptions(2) && this.Purchased3TeamOption()) {
			productIdentifier = "com.ixnebex.nitropia.goldpackwithoutsilverand3teams";
		} else if (ApplicationManager.current.dataManager.getGameModePurchaseOptions(1)) {
			productIdentifier = "com.ixnebex.nitropia.goldpackwithoutbronze";
		} else if (ApplicationManager.current.dataManager.getGameModePurchaseOptions(2)) {
			productIdentifier = "com.ixnebex.nitropia.goldpackwithoutsilver";
		} else if (this.Purchased3TeamOption()) {
			productIdentifier = "com.ixnebex.nitropia.goldpackwithout3teams";
		}
		
		storeGui.PurchaseProduct(productIdentifier);
	}
	
	/// <summary>
	/// Restoring happens in storeGui; this only plays the click and starts it.
	/// </summary>
	protected void RestroePurchases() {
		
		AudioManagerStore.current.AU_ButtonClick();
		storeGui.RestorePurchasedProducts();
	}
	
	
	/// <summary>
	/// Records CO 6 (Cassius in OpenTeamOption) with no nitrus check or deduction; ShowStore2 does
	/// the same for rig 6.
	/// </summary>
	protected void ShowStore1() {
		AudioManagerStore.current.AU_ButtonClick();
		ApplicationManager.current.dataManager.SetPurchasedCO(6);
	}
	
	protected void ShowStore2() {
		AudioManagerStore.current.AU_ButtonClick();
		Debug.Log("ShowStore2 ++++++++++++ Saved Rif :");
		ApplicationManager.current.dataManager.SetPurchasedRigs(6);
	}
	
	// RELEASE MEMORY
	
	void OnDestroy() {
		
		StoreOptions 			= null;
		GameOptions 			= null;
		NitrusOptions 			= null;
		TeamOptiions 			= null;
		HomeButton 				= null;
		StoreGUIGameObject 		= null;
		NitrusOpt_CollectorPurchaseBtn 	= null;
		NitrusOpt_DoublerPurchaseBtn 	= null;
		BtnSherara 				= null;
		BtnKnckles 				= null;
		BtnRicko 				= null;
		BtnUrana 				= null;
		BtnMorbius 				= null;
		Btn3TeamPack1 			= null;
		GamePurchaseBtn1 		= null;
		GamePurchaseBtn2 		= null;
		GamePurchaseBtn3 		= null;
		GamePurchaseDisabledOverlay1 	= null;
		GamePurchaseDisabledOverlay2 	= null;
		GamePurchaseDisabledOverlay3 	= null;
		bronzePackBronze1 		= null;
		bronzePackBronze2 		= null;
		silverPackBronze 		= null;
		silverPackSilver 		= null;
		goldPackBronze 			= null;
		goldPackSilver 			= null;
		goldPackGold 			= null;
		GamePurchaseBtnLabel1 	= null;
		GamePurchaseBtnLabel2 	= null;
		GamePurchaseBtnLabel3 	= null;
		lblNitrusAmount 		= null;
		showNotEnoughNitrusBox 	= null;
		overlaySherara 			= null;
		overlayKnckles 			= null;
		overlayRicko 			= null;
		overlayUrana 			= null;
		overlayMorbius 			= null;
		overlayThraxis 			= null;
		overlay3Teams 			= null;
		infoHeader 				= null;
		infoDescription 		= null;
		InfoContent 			= null;
		panels 					= null;
		scaleLoading 			= null;
		
	}
	
}
