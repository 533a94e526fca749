/*
 * Drives the main menu: three save slots, a confirm bar, a chapter picker, a credits panel and a
 * timed one-time offer. Awake loads saved data before Start finds the ApplicationManager and lays
 * out the slots. The slot buttons only record a pending action in actionStatus and the slot ids,
 * and ConfirmAction carries it out later. Each slot has three option objects: index 0 is the empty
 * view, 1 the saved view and 2 the delete prompt. The offer window's start, end and running flag
 * live in dataManager; ShowPromoOptions starts or restarts the window and Update counts it down
 * every frame.
 */
using UnityEngine;
using System;




public class MainMenuUIController : MonoBehaviour
{
	
	
	/// <summary>
	/// Parent of the three slot panels; StartBtnMsg shows it and BackBtnMsg hides it.
	/// </summary>
	public GameObject SlotsGrp;
	/// <summary>
	/// Indexed by role: 0 is the empty-slot view, 1 the saved-slot view and 2 the delete
	/// confirmation. SlotDisplayStatus and the button handlers index up to 2, so each slot's array
	/// needs at least three entries.
	/// </summary>
	public GameObject[] Slot1_options;	
	public GameObject[] Slot2_options;
	public GameObject[] Slot3_options;
	
	/// <summary>
	/// One background sprite per slot, indexed by slot number 0 to 2; its sprite name switches
	/// between BTN_play and BTN_playSaved.
	/// </summary>
	public UISprite[] StartCampaignBacks;
	
	public GameObject BackBtn;
	public UILabel lblDate;
			
	protected UIButton uiButton;
	
	private ApplicationManager applicationManager;
	/// <summary>
	/// The action ConfirmAction will carry out; CreateSlot, StartCampaign or DeleteSlot sets it.
	/// </summary>
	private MainMenuActionStatus actionStatus	;
	
	public UILabel ConfirmLabel;
	public GameObject ConfirmButton;
	public GameObject ConfirmButtonDisabled;
	
	/// <summary>
	/// Indexed by slot number; each label shows that slot's nitrus value.
	/// </summary>
	public UILabel[] SlotNitrusCount;
	
	
	public TweenPosition tweenCredits;
	public UIImageButton BtnCredits;
	
	public Transform scaleMenu;
	public Transform postitionLogo;
	
	
	public GameObject chaptersGrp;
	public GameObject lockIcon1_2;
	public UIButton chapter2;
	/// <summary>
	/// Main-menu groups that are hidden while the chapter picker is open and shown again by GoBack.
	/// </summary>
	public GameObject[] menuGrps;
	
	public GameObject OneTimeOfferScreen;
	public GameObject OneTimeOfferButton;
	public UILabel lblExpiresOn;
	
	
	/// <summary>
	/// Length of one offer window in days; the end time is the start time plus this value.
	/// </summary>
	const int PRMOMOTION_RUN_TIME = 1; //days
	/// <summary>
	/// Days that must pass after an offer window ends before ShowPromoOptions may start a new one.
	/// </summary>
	const int NEXT_PROMOTION_RUN_TIME = 2; //days
	
	public StoreGUIPromotion promotionStore;
	
	public enum MainMenuActionStatus {
		CREATEGAME,
		STARTGAME,
		DELETEGAME	};
	
	/// <summary>
	/// -1 means no slot is marked for deletion; ConfirmAction deletes only when this holds a slot
	/// index.
	/// </summary>
	private int DeleteslotID = -1;
	private int CreateSlotID = -1;

	private float timeLeft = -1.0f;

	void Awake()
	{
		// Awake runs before any Start, so the slot and chapter data read in Start is already
		// loaded.
		ApplicationManager.current.dataManager.Load( true);
		

	}

	
	void Start () 
	{
		//get Application Manager
		applicationManager = GameObject.FindWithTag("ApplicationManager").GetComponent<ApplicationManager>();
		
		// Slot layout is skipped when the tagged object has no ApplicationManager.
		if(applicationManager != null)
		{
			InitializeMenu();
		}

		// The label takes the weekday from today but the month, day and year from a date 476 years
		// ahead. For example, on a Monday it starts with MON and ends with the current year plus
		// 476.
		System.DateTime finalTime = System.DateTime.Now.AddYears(476);
		lblDate.text =  System.DateTime.Now.DayOfWeek.ToString().Substring(0, 3).ToUpper()  + ' ' + finalTime.ToString("MMM").ToUpper() + ' ' +finalTime.Day.ToString() +','+ finalTime.Year.ToString();

		// On small devices the menu is scaled up 1.3 times and moved down 40 units, and the logo
		// is raised 25 units.
		if(ApplicationManager.current.isSmallDevice)
		{
			scaleMenu.localScale *= 1.3f;
			
			scaleMenu.localPosition += new Vector3(0, -40, 0);
			
			postitionLogo.localPosition += new Vector3(0, 25, 0);
		}
		
		
		// When a chapter was already chosen, the scene reopens straight into the chapter picker
		// instead of the main menu; this mirrors ShowChapters.
		if(ApplicationManager.isChapterSelected)
		{
			chaptersGrp.SetActive(true);
			for(int i = 0; i <  menuGrps.Length; i++)
			{
				menuGrps[i].SetActive(false);
				
			}
			
			// Chapter 2 unlocks when DLC1 was the last pick or the slot's last played level is at
			// least 3. Otherwise the lock icon shows, and both the collider and isEnabled are
			// turned off so the button cannot be pressed.
			if(ApplicationManager.IS_DLC1_SELECTED || ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot >= 3)
			{
				Debug.Log( " $$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$ passed Level 3, DLC1 selected");
				chapter2.isEnabled =true;
				lockIcon1_2.gameObject.SetActive(false);
			}
			else
			{
					if(ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot >= 3)
					{
						Debug.Log( " $$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$ passed Level 3, DLC1 selected");
						chapter2.isEnabled =true;
						lockIcon1_2.gameObject.SetActive(false);
					}
					else
					{
						lockIcon1_2.gameObject.SetActive(true);
						chapter2.gameObject.collider.enabled =false;
									chapter2.isEnabled =false;
					}
			}
			
			
			
			ShowPromoOptions();
		}
		else
		{
			chaptersGrp.SetActive(false);
		}
		


	}
	
	
	void Update()
	{
		// The Escape key quits the application.
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
		
		
			// While a window runs, the button hides once the current time passes start plus
			// PRMOMOTION_RUN_TIME days. The label shows the remaining time as H:M:SS, so 3 h 5 m 7
			// s left reads "3:5:07".
			if(ApplicationManager.current.dataManager.IsPromotionStarting)
			{
				System.DateTime todayDate =  DateTime.Now;
				// CompareTo is positive only once the current time is past the window's end.
				int result = todayDate.CompareTo(ApplicationManager.current.dataManager.PromotionStartTime.AddDays((double) PRMOMOTION_RUN_TIME));
				
				if(result > 0)
				{
					OneTimeOfferButton.SetActive(false);
				}
				
				TimeSpan expiresOn = ApplicationManager.current.dataManager.PromotionStartTime.AddDays((double) PRMOMOTION_RUN_TIME).Subtract(System.DateTime.Now);
					
			 	string timerString = string.Format("{0:0}:{1:0}:{2:00}", expiresOn.Hours, expiresOn.Minutes, expiresOn.Seconds);
				lblExpiresOn.text = timerString;
			}
			
	}

	
	
	/// <summary>
	/// Clears the pending create and delete ids, puts the confirm bar back to its disabled prompt,
	/// then redraws all three slots.
	/// </summary>
	protected void InitializeMenu()
	{
		
		DeleteslotID = -1;
		CreateSlotID = -1;
		ConfirmLabel.text = "PLEASE SELECT A SLOT";
		NGUITools.SetActive(ConfirmButtonDisabled.gameObject , true);
		NGUITools.SetActive(ConfirmButton.gameObject ,false);
		
		SlotStatus();
	}
	
	
	protected void SlotStatus()
	{
		// Indexes 0 to 2 are read, so GetAllSlotStatus must return at least three flags.
		bool[] allGameStatuses =  applicationManager.dataManager.GetAllSlotStatus();
		

		// When none of the three slots is saved, data is loaded again before the slots are drawn.
		if(allGameStatuses[0] == false && allGameStatuses[1] == false && allGameStatuses[2] == false )
		{
			ApplicationManager.current.dataManager.Load(true);
		}
		
		SlotDisplayStatus(Slot1_options, allGameStatuses[0] , 0);
		SlotDisplayStatus(Slot2_options, allGameStatuses[1] , 1);
		SlotDisplayStatus(Slot3_options, allGameStatuses[2] , 2);

	}
	/// <summary>
	/// Redraws one slot only; any number outside 0 to 2 does nothing.
	/// </summary>
	protected void SlotStatus(int slotNo)
	{
		bool[] allGameStatuses =  applicationManager.dataManager.GetAllSlotStatus();
		switch(slotNo)
		{
		case 0:	SlotDisplayStatus(Slot1_options, allGameStatuses[slotNo] , slotNo);
				break;
		case 1: SlotDisplayStatus(Slot2_options, allGameStatuses[slotNo] , slotNo);
				break;
		case 2: SlotDisplayStatus(Slot3_options, allGameStatuses[slotNo] , slotNo);
				break;
		}
		
	}
	
	/// <summary>
	/// Shows the saved view (1) or the empty view (0) and hides the delete prompt (2) in both
	/// cases. The nitrus label is refreshed either way, and [00fcfc] is an NGUI colour tag applied
	/// to the value. Only saved slots have their background reset to BTN_play.
	/// </summary>
	protected void SlotDisplayStatus(GameObject[] _slotList, bool _slotSaved , int slotNo)
	{
		
		if(_slotSaved)
		{
			NGUITools.SetActive(_slotList[1] , true);
			SlotNitrusCount[slotNo].text="NITRUS COUNT IS [00fcfc]"+applicationManager.dataManager.GetNitrusValueOnSlot(slotNo).ToString();
			StartCampaignBacks[slotNo].spriteName = "BTN_play";
			NGUITools.SetActive(_slotList[0] ,false);
		}
		else
		{
			NGUITools.SetActive(_slotList[0], true);
			SlotNitrusCount[slotNo].text="NITRUS COUNT IS [00fcfc]"+applicationManager.dataManager.GetNitrusValueOnSlot(slotNo).ToString();
			NGUITools.SetActive(_slotList[1] ,false);
		}
		
		NGUITools.SetActive(_slotList[2] ,false);
		
	}
	
	
	
	// interactive methods
	protected void StartBtnMsg ()
	{
		NGUITools.SetActive(SlotsGrp, true);
		
		SlotStatus();
		
	}

	/// <summary>
	/// The slot number is the single character after "NewSlot" in the button name, so "NewSlot1"
	/// gives 1; a non-digit there makes int.Parse throw. Nothing is written to save data here,
	/// because SetSlot only runs in ConfirmAction.
	/// </summary>
	protected void CreateSlot (GameObject button)
	{
		AudioManagerStart.current.AU_ButtonClick();
		
		int slotnumber = int.Parse(button.name.Substring("NewSlot".Length, 1 ));
		
		string slotLevel = string.Empty;
		
		DeleteslotID = -1; 
		CreateSlotID = -1;
		switch(slotnumber)
		{
			// Redrawing all slots first clears another slot's delete prompt or highlight before
			// this slot is marked.
			case 0:	SlotStatus();
					NGUITools.SetActive(Slot1_options[0], false);
					NGUITools.SetActive(Slot1_options[1], true);
					ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT1;
					CreateSlotID = 0;
					StartCampaignBacks[0].spriteName = "BTN_playSaved";
					
					slotLevel = "I";
					
					break;
			case 1: SlotStatus();
					NGUITools.SetActive(Slot2_options[0], false);
					NGUITools.SetActive(Slot2_options[1], true);
					ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT2;
					CreateSlotID = 1;
					StartCampaignBacks[1].spriteName = "BTN_playSaved";
					slotLevel = "II";
				break;
			case 2: SlotStatus();
					NGUITools.SetActive(Slot3_options[0], false);
					NGUITools.SetActive(Slot3_options[1], true);
					ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT3;
					CreateSlotID = 2;
					StartCampaignBacks[2].spriteName = "BTN_playSaved";
					slotLevel = "III";
				break;
		}
	
		// The Roman numeral follows the slot index, so slot 1 reads "ENTERING SLOT II".
		ConfirmLabel.text = "ENTERING SLOT " + slotLevel;
		
		actionStatus = MainMenuActionStatus.CREATEGAME;
		NGUITools.SetActive(ConfirmButtonDisabled.gameObject , false);
		NGUITools.SetActive(ConfirmButton.gameObject ,true);
	}
	

	/// <summary>
	/// Parses the digit after "StartCampaign", selects that existing slot and highlights its
	/// background. The star total is cached only after CurrentSlot has been changed.
	/// </summary>
	protected void StartCampaign (GameObject button)
	{
		AudioManagerStart.current.AU_ButtonClick();
		
		int slotnumber = int.Parse(button.name.Substring("StartCampaign".Length,1));
		
		string slotLevel = string.Empty;
		DeleteslotID = -1;
		SlotStatus();
		switch(slotnumber)
		{
		case 0:	
				ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT1;
				StartCampaignBacks[slotnumber].spriteName = "BTN_playSaved";
				slotLevel = "I";
		break;
		
		case 1: 
				ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT2;
				StartCampaignBacks[slotnumber].spriteName = "BTN_playSaved";
				slotLevel = "II";
		break;
		case 2: 
				ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT3;
				StartCampaignBacks[slotnumber].spriteName = "BTN_playSaved";
				slotLevel = "III";
		break;
		}
		ApplicationManager.StarsTotalForSlot = applicationManager.dataManager.GetTotalStarsOnSlot();
		actionStatus = MainMenuActionStatus.STARTGAME;
		
		ConfirmLabel.text =  "ENTERING SLOT " + slotLevel;
		NGUITools.SetActive(ConfirmButtonDisabled.gameObject , false);
		NGUITools.SetActive(ConfirmButton.gameObject ,true);
	}
	
	/// <summary>
	/// Redraws the slots, then shows the delete prompt for the slot named after "DeleteSlot" and
	/// records it in DeleteslotID. The confirm button is left in whatever state it had.
	/// </summary>
	protected void DeleteSlot (GameObject button)
	{
		AudioManagerStart.current.AU_ButtonClick();
		
		SlotStatus();
		
		int slotnumber = int.Parse(button.name.Substring("DeleteSlot".Length,1));
		
		string slotLevel = string.Empty;
		
		switch(slotnumber)
		{
		case 0:	NGUITools.SetActive(Slot1_options[0], false);
				NGUITools.SetActive(Slot1_options[1], false);
				NGUITools.SetActive(Slot1_options[2],true);
				DeleteslotID = slotnumber; 
				slotLevel = "I";
		break;
		
		case 1: NGUITools.SetActive(Slot2_options[0], false);
				NGUITools.SetActive(Slot2_options[1], false);
				NGUITools.SetActive(Slot2_options[2],true);
				DeleteslotID = slotnumber;
				slotLevel = "II";
		break;
		case 2: NGUITools.SetActive(Slot3_options[0], false);
				NGUITools.SetActive(Slot3_options[1], false);
				NGUITools.SetActive(Slot3_options[2],true);
				DeleteslotID = slotnumber;
				slotLevel = "III";
		break;
		}
		
		
		actionStatus = MainMenuActionStatus.DELETEGAME;
		
		ConfirmLabel.text =  "DELETING SLOT " + slotLevel;
	}
	
	
	/// <summary>
	/// Create and start both mark CurrentSlot through SetSlot and open the chapter picker; nothing
	/// happens while CurrentSlot is NO_SLOT. Delete resets the slot, then InitializeMenu sets
	/// DeleteslotID back to -1, so a second press deletes nothing.
	/// </summary>
	protected void ConfirmAction()
	{
		switch(actionStatus)
		{
			
			case MainMenuActionStatus.CREATEGAME:
			case MainMenuActionStatus.STARTGAME: 
				
				if(ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
				{

					applicationManager.dataManager.SetSlot((int)ApplicationManager.CurrentSlot , true );
					ShowChapters();
					AudioManagerStart.current.AU_Confirm();
				}
				
			break;
			
			case MainMenuActionStatus.DELETEGAME: 
				if(DeleteslotID != -1)
				{
					applicationManager.dataManager.ResetSlotData(DeleteslotID);
					SlotStatus(DeleteslotID);				
					InitializeMenu();
					AudioManagerStart.current.AU_Confirm();
				}
				
					
			break;
			
		}
		
	
	}
	
	
	/// <summary>
	/// Clears the pending delete and redraws only that slot, which hides its prompt; the confirm
	/// bar returns to its disabled prompt.
	/// </summary>
	protected void CancelSlotDelete (GameObject button)
	{
		AudioManagerStart.current.AU_ButtonClick();
		
		int slotnumber = int.Parse(button.name.Substring("CancelDeleteSlot".Length,1));
		DeleteslotID = -1;
		ConfirmLabel.text = "PLEASE SELECT A SLOT";
		SlotStatus(slotnumber);
		NGUITools.SetActive(ConfirmButtonDisabled.gameObject , true);
		NGUITools.SetActive(ConfirmButton.gameObject ,false);
	}
	
	/// <summary>
	/// Deletes straight from the slot's own prompt without going through ConfirmAction;
	/// DeleteslotID and the confirm bar are left unchanged.
	/// </summary>
	protected void ConfirmSlotDelete (GameObject button)
	{
		AudioManagerStart.current.AU_ButtonClick();
		
		int slotnumber = int.Parse(button.name.Substring("ConfirmDeleteSlot".Length,1));
		
		applicationManager.dataManager.ResetSlotData(slotnumber);
		
		SlotStatus(slotnumber);
	}
	
	/// <summary>
	/// Hides the group and every option object. InitializeMenu then reactivates each slot's view 0
	/// or 1, so they are ready when StartBtnMsg shows the group again.
	/// </summary>
	protected void BackBtnMsg () 
	{
		
		NGUITools.SetActive(SlotsGrp.gameObject, false);
		
		for(int i=0; i<Slot1_options.Length; i++)
		{
			Slot1_options[i].SetActive(false);
			NGUITools.SetActive(Slot1_options[i].gameObject, false);
		}
		for(int i=0; i<Slot2_options.Length; i++)
		{
			Slot2_options[i].SetActive(false);
			NGUITools.SetActive(Slot2_options[i].gameObject, false);
		}
		for(int i=0; i<Slot3_options.Length; i++)
		{
			Slot3_options[i].SetActive(false);
			NGUITools.SetActive(Slot3_options[i].gameObject, false);
		}
		
		
		
		InitializeMenu();
		
	}
	
	protected void CreditsBtnMsg ()
	{
	}

	/// <summary>
	/// Slides the credits panel from x 0 to 1107.19 and disables the credits button until
	/// CloseCredits plays the reverse slide. Reset makes the tween restart from its new from value.
	/// </summary>
	public void ShowCredits()
	{
		tweenCredits.from = new Vector3(0, 0, 0);
		tweenCredits.to = new Vector3(1107.19f, 0, 0);
		tweenCredits.Reset();
		tweenCredits.enabled = true;
		tweenCredits.Play(true);
		BtnCredits.isEnabled = false;
		
		AudioManagerStart.current.AU_ButtonClick();
	}
	
	public void CloseCredits()
	{
		tweenCredits.from = new Vector3(1107.19f, 0, 0);
		tweenCredits.to = new Vector3(0, 0, 0);
		tweenCredits.Reset();
		tweenCredits.enabled = true;
		tweenCredits.Play(true);
		BtnCredits.isEnabled = true;
		AudioManagerStart.current.AU_ButtonClick();
	}
	
	public void RateTheApp()
	{
		// The market: scheme opens this app's page in the Android store.
		string url = "market://details?id=com.melvifen.nitropia";
		Application.OpenURL(url);
		AudioManagerStart.current.AU_ButtonClick();
	}
	
	
	/// <summary>
	/// Repeats the chapter-picker setup from Start; it runs after a slot is confirmed.
	/// </summary>
	public void ShowChapters()
	{
					
			chaptersGrp.SetActive(true);
			for(int i = 0; i <  menuGrps.Length; i++)
			{
				menuGrps[i].SetActive(false);
				
			}
			if(ApplicationManager.IS_DLC1_SELECTED || ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot >= 3)
			{
				chapter2.isEnabled =true;
				lockIcon1_2.gameObject.SetActive(false);
			}
			else
			{
					if(ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot >= 3)
					{
						Debug.Log( " $$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$ passed Level 3, DLC1 selected");
						chapter2.isEnabled =true;
						lockIcon1_2.gameObject.SetActive(false);
					}
					else
					{
						lockIcon1_2.gameObject.SetActive(true);
						chapter2.gameObject.collider.enabled =false;
									chapter2.isEnabled =false;
					}
			
			}
			ShowPromoOptions();
	
		
		
		
	}
	
	/// <summary>
	/// Acts only while the game is locked. With no window running and last level 1, a window starts
	/// now. A running window not yet past its end keeps the button shown. Otherwise a new window
	/// starts once the current time is more than NEXT_PROMOTION_RUN_TIME days past the stored end;
	/// if not, the button hides. Example: a window starting at day 0 noon ends at day 1 noon and
	/// can restart after day 3 noon.
	/// </summary>
	public void ShowPromoOptions()
	{
			System.DateTime todayDate =  DateTime.Now;
				int result = todayDate.CompareTo(ApplicationManager.current.dataManager.PromotionStartTime.AddDays((double) PRMOMOTION_RUN_TIME));
		 		
			if(!(ApplicationManager.current.dataManager.IsGameUnlocked) && ApplicationManager.current.dataManager.IsPromotionStarting == false
			    && ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot == 1 )
			{
				// The end time is stored separately so the restart rule can measure the gap from
				// it.
				ApplicationManager.current.dataManager.PromotionStartTime = System.DateTime.Now;
				ApplicationManager.current.dataManager.PromotionEndTime = ApplicationManager.current.dataManager.PromotionStartTime.AddDays(PRMOMOTION_RUN_TIME);
				ApplicationManager.current.dataManager.IsPromotionStarting = true;
				
				Debug.Log("Prmotion started "+ ApplicationManager.current.dataManager.PromotionStartTime);
				
				OneTimeOfferButton.SetActive(true);
				
			}
			//// Show Promotion product if Noob Promotion is running
			else
			if(!(ApplicationManager.current.dataManager.IsGameUnlocked)  && ApplicationManager.current.dataManager.IsPromotionStarting == true  &&  result <= 0 )
					{
						
						Debug.Log("Prmotion is running "+ ApplicationManager.current.dataManager.PromotionStartTime);
						
						OneTimeOfferButton.SetActive(true);
						
					}
					else
					{
						//Show promtion in reapeated  cycle for every 2 days
						int comparedNext =  todayDate.CompareTo(ApplicationManager.current.dataManager.PromotionEndTime.AddDays((double) NEXT_PROMOTION_RUN_TIME));
						
						Debug.Log(" ++++++++++++++++++ comparedNext : " + comparedNext);
						
						if(!(ApplicationManager.current.dataManager.IsGameUnlocked)  && comparedNext > 0 && ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot >= 1 )
						{
							ApplicationManager.current.dataManager.PromotionStartTime = System.DateTime.Now;
							ApplicationManager.current.dataManager.PromotionEndTime = ApplicationManager.current.dataManager.PromotionStartTime.AddDays(PRMOMOTION_RUN_TIME);
							ApplicationManager.current.dataManager.IsPromotionStarting = true;
							
							OneTimeOfferButton.SetActive(true);
					
					
							Debug.Log("Prmotion RESTARTED "+ ApplicationManager.current.dataManager.PromotionStartTime);
						}
						else
						{		
						OneTimeOfferButton.SetActive(false);
						Debug.Log("Prmotion Stopped "+ ApplicationManager.current.dataManager.PromotionStartTime);
						}
		 			}
		}
	
		/// <summary>
		/// Clears the running flag and hides the offer UI. If the game is still locked and the last
		/// level is 1, the next ShowPromoOptions starts a new window at once.
		/// </summary>
		public void finishPromotion()
		{
				ApplicationManager.current.dataManager.IsPromotionStarting = false;
				OneTimeOfferScreen.SetActive(false);
				OneTimeOfferButton.SetActive(false);
		}

	/// <summary>
	/// The button name "01" or "02" picks the chapter. On a slot whose last level is 0, the
	/// chapter's cutscene loads if IsMapLockAnimationPlayed(0) is false; otherwise the campaign map
	/// loads. "02" loads nothing unless it passes the same unlock rule as the lock icon. In every
	/// case isChapterSelected is set, so coming back to this scene reopens the picker.
	/// </summary>
	public void SelectChapter(GameObject _btn)
	{
		switch(_btn.name)
		{
			case("01"):
				ApplicationManager.IS_DLC1_SELECTED = false;
				int lastLevelPlayed = ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot;
				bool isCutScenedPlayed =	ApplicationManager.current.dataManager.isLastCutScenePlayed;
				
				if(lastLevelPlayed == 0)
				{
					if(!ApplicationManager.current.dataManager.IsMapLockAnimationPlayed(lastLevelPlayed))
					{
							ApplicationManager.current.dataManager.isLastCutScenePlayed =true;
					
				
						Application.LoadLevel("CutScene00");
					}
				 	else
				 	Application.LoadLevel("CampaignUI");
				}
				else{
					 Application.LoadLevel("CampaignUI");
						}
			break;
			
			case("02"):
				if(ApplicationManager.IS_DLC1_SELECTED || ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot >= 3)
				{
					ApplicationManager.IS_DLC1_SELECTED = true;
					Debug.Log("++++++++++++++++++++++++++++++++++isLastCutScenePlayed + " + ApplicationManager.current.dataManager.isLastCutScenePlayed);
					int lastLevelPlayed_ = ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot;
				if(lastLevelPlayed_ == 0)
				{
					if(!ApplicationManager.current.dataManager.IsMapLockAnimationPlayed(lastLevelPlayed_))
					{
							ApplicationManager.current.dataManager.isLastCutScenePlayed =true;
					
				
						Application.LoadLevel("CutScene16");
					}
				 	else
				 	Application.LoadLevel("CampaignUI_DLC1");
				}
				else{
					 Application.LoadLevel("CampaignUI_DLC1");
						}
				
				}

			break;
		}
		
		
		AudioManagerStart.current.AU_ButtonClick();
		ApplicationManager.isChapterSelected = true;
	}

	/// <summary>
	/// Closes the chapter picker and clears isChapterSelected, so the next Start shows the main
	/// menu.
	/// </summary>
	public void GoBack()
	{
		chaptersGrp.SetActive(false);
		for(int i = 0; i <  menuGrps.Length; i++)
			{
				menuGrps[i].SetActive(true);
				
			}
		ApplicationManager.isChapterSelected = false;
	}
	
	
	public void ShowPromoScreen()
	{
		OneTimeOfferScreen.SetActive(true);
		AudioManagerStart.current.AU_ButtonClick();
	}
	
	/// <summary>
	/// Closes the offer screen before starting the purchase through promotionStore.
	/// </summary>
	public void ConfirmPromotion()
	{
		Debug.Log("++++++++++++++++++++ PurchaseFullGame start ++++++++++++++++++++++++++++++");
		
		CancelPromotion();
		string _id = "com.ixnebex.nitropia.bronzepack";
		promotionStore.PurchaseProduct(_id);
		
	}
	
	public void CancelPromotion()
	{
		OneTimeOfferScreen.SetActive(false);
	}
	
	/// <summary>
	/// Drops the references to scene objects once the menu is destroyed.
	/// </summary>
	void OnDestroy()
	{
		SlotsGrp = null;
		Slot1_options = null;
		Slot2_options = null;
		Slot3_options = null;
		
		StartCampaignBacks = null;
		BackBtn = null;
		lblDate = null;
		
		ConfirmLabel = null;
		ConfirmButton = null;
		ConfirmButtonDisabled = null;
		
		SlotNitrusCount = null;
		
		tweenCredits = null;
		BtnCredits = null;
		
		scaleMenu = null;
		postitionLogo = null;
		
		
		chaptersGrp = null;
		lockIcon1_2 = null;
		chapter2 = null;
		menuGrps = null;
		
		OneTimeOfferScreen = null;
		OneTimeOfferButton = null;
		lblExpiresOn = null;
		
		promotionStore = null;

	}
}
