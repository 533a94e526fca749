using System;
using System.Linq;
using System.Runtime.Serialization;
using UnityEngine;

//PlayerData(DLC1) class to stire all date to binary file which world map will be restored to same as before exit.
[Serializable()]
public class PlayerDataDLC1 : ISerializable
{
	const int MAX_SLOTS_DLC1 = 3;
	const int MAX_LEVEL_COUNT_DLC1 = 20;
	const int MAXC_CUTSCENES = 60;
	
	public bool isPromotionStarting = false;
	public int[] LastLevelPlayed = new int[MAX_SLOTS_DLC1];
	public int[] lastLevelOpened = new int[MAX_SLOTS_DLC1];

	public int[] Slot1Stars = new int[MAX_LEVEL_COUNT_DLC1];
	public int[] Slot2Stars = new int[MAX_LEVEL_COUNT_DLC1];
	public int[] Slot3Stars = new int[MAX_LEVEL_COUNT_DLC1];
	public bool[] isLastCutScenePlayed = new bool[MAX_SLOTS_DLC1];
	public bool[] isMapLockAnimationPlayed_Slot1 = new bool[MAX_LEVEL_COUNT_DLC1];
	public bool[] isMapLockAnimationPlayed_Slot2 = new bool[MAX_LEVEL_COUNT_DLC1];
	public bool[] isMapLockAnimationPlayed_Slot3 = new bool[MAX_LEVEL_COUNT_DLC1];
	public bool[] isCutScenePlayed_Slot1 = new bool[MAXC_CUTSCENES];
	public bool[] isCutScenePlayed_Slot2 = new bool[MAXC_CUTSCENES];
	public bool[] isCutScenePlayed_Slot3 = new bool[MAXC_CUTSCENES];
	public bool[] NitrusAwardedFor20Herats_SLOT1 = new bool[MAX_LEVEL_COUNT_DLC1];
	public bool[] NitrusAwardedFor20Herats_SLOT2 = new bool[MAX_LEVEL_COUNT_DLC1];
	public bool[] NitrusAwardedFor20Herats_SLOT3 = new bool[MAX_LEVEL_COUNT_DLC1];
	/// <summary>
	/// DateTime.Now is local time; both promotion times start equal, so a fresh save has no time
	/// span between them.
	/// </summary>
	public DateTime PromotionStartTime = DateTime.Now;
	public DateTime PromotionEndTime = DateTime.Now;
    
    
     public PlayerDataDLC1()
     {
     	PromotionStartTime = DateTime.Now;
		isPromotionStarting = false;
		PromotionEndTime = DateTime.Now;
     	
     	// Every array must keep the length set by the constants, because the reset loops index up
     	// to those limits and an array loaded from a save with a shorter length would throw there.
     	for(int i=0;i<MAX_SLOTS_DLC1;i++)
		{
			LastLevelPlayed[i] = 0;
			lastLevelOpened[i] = 0;
			isLastCutScenePlayed[i] = false;
		}
		
		for(int i=0;i<MAX_LEVEL_COUNT_DLC1;i++)
		{
			Slot1Stars[i] = 0;
			Slot2Stars[i] = 0;
			Slot3Stars[i] = 0;
			isMapLockAnimationPlayed_Slot1[i]  = false;
			isMapLockAnimationPlayed_Slot2[i]  = false;
			isMapLockAnimationPlayed_Slot3[i]  = false;
			NitrusAwardedFor20Herats_SLOT1[i] = false;
			NitrusAwardedFor20Herats_SLOT2[i] = false;
			NitrusAwardedFor20Herats_SLOT3[i] = false;
		}
		
		for(int i=0;i<MAXC_CUTSCENES;i++)
		{
			isCutScenePlayed_Slot1[i]  = false;
			isCutScenePlayed_Slot2[i]  = false;
			isCutScenePlayed_Slot3[i]  = false;
		}
     }
     
    //deserialization constructor
    public PlayerDataDLC1(SerializationInfo info,StreamingContext ctxt)
    {
		//Read the values from SerizalizationInfo and store them
	    LastLevelPlayed = (int[]) info.GetValue("LastLevelPlayed",typeof(int[])); 
		lastLevelOpened = (int[]) info.GetValue("lastLevelOpened",typeof(int[])); 
		isLastCutScenePlayed = (bool[]) info.GetValue("isLastCutScenePlayed",typeof(bool[])); 
	    Slot1Stars = (int[]) info.GetValue("Slot1Stars",typeof(int[])); 
		Slot2Stars = (int[]) info.GetValue("Slot2Stars",typeof(int[])); 
		Slot3Stars = (int[]) info.GetValue("Slot3Stars",typeof(int[])); 
		isMapLockAnimationPlayed_Slot1 = (bool[]) info.GetValue("isMapLockAnimationPlayed_Slot1",typeof(bool[])); 
		isMapLockAnimationPlayed_Slot2 = (bool[]) info.GetValue("isMapLockAnimationPlayed_Slot2",typeof(bool[])); 
		isMapLockAnimationPlayed_Slot3 = (bool[]) info.GetValue("isMapLockAnimationPlayed_Slot3",typeof(bool[])); 
		isCutScenePlayed_Slot1 = (bool[]) info.GetValue("isCutScenePlayed_Slot1",typeof(bool[])); 
		isCutScenePlayed_Slot2 = (bool[]) info.GetValue("isCutScenePlayed_Slot2",typeof(bool[])); 
		isCutScenePlayed_Slot3 = (bool[]) info.GetValue("isCutScenePlayed_Slot3",typeof(bool[])); 
		NitrusAwardedFor20Herats_SLOT1 = (bool[]) info.GetValue("NitrusAwardedFor20Herats_SLOT1",typeof(bool[])); 
		NitrusAwardedFor20Herats_SLOT2 = (bool[]) info.GetValue("NitrusAwardedFor20Herats_SLOT2",typeof(bool[])); 
		NitrusAwardedFor20Herats_SLOT3 = (bool[]) info.GetValue("NitrusAwardedFor20Herats_SLOT3",typeof(bool[])); 
		PromotionStartTime = (DateTime) info.GetValue("PromotionStartTime",typeof(DateTime)); 
		isPromotionStarting = (bool) info.GetValue("isPromotionStarting",typeof(bool)); 
		// Keys are read by name, so each string here must match the one written in GetObjectData
		// exactly; a renamed or missing key makes this constructor throw rather than fall back to
		// a default.
		PromotionEndTime = (DateTime) info.GetValue("PromotionEndTime",typeof(DateTime));
    }
     
    //@Function: Reset Player Data per slot.
	public void ResetPlayerSlotDLC1(int SlotNumber)
	{	
		// SlotNumber must be 0, 1 or 2; a larger value throws here before the switch, while the
		// per slot arrays are only cleared by cases 0 to 2.
		LastLevelPlayed[SlotNumber]  = 0;
		lastLevelOpened[SlotNumber]  = 0;
		isLastCutScenePlayed[SlotNumber] = false; 
		
		//per slot reset
		switch(SlotNumber)
		{
		// Slot index 0 maps to the fields named Slot1, 1 to Slot2 and 2 to Slot3.
		case 0:
			for(int i=0;i<MAX_LEVEL_COUNT_DLC1;i++)
			{
				Slot1Stars[i] = 0;
				isMapLockAnimationPlayed_Slot1[i]  = false;
				NitrusAwardedFor20Herats_SLOT1[i] = false;
			}
			// Cut scene flags use their own length of 60, not the 20 used for levels, so they need
			// a separate loop.
			for(int i=0;i<MAXC_CUTSCENES;i++)
			{
				isCutScenePlayed_Slot1[i]  = false;
			}
			break;
		case 1:
			for(int i=0;i<MAX_LEVEL_COUNT_DLC1;i++)
			{
				Slot2Stars[i] = 0;
				isMapLockAnimationPlayed_Slot2[i]  = false;
				NitrusAwardedFor20Herats_SLOT2[i] = false;
			}
			for(int i=0;i<MAXC_CUTSCENES;i++)
			{
				isCutScenePlayed_Slot2[i]  = false;
			}
			break;
		case 2:
			for(int i=0;i<MAX_LEVEL_COUNT_DLC1;i++)
			{
				Slot3Stars[i] = 0;
				isMapLockAnimationPlayed_Slot3[i]  = false;
				NitrusAwardedFor20Herats_SLOT3[i] = false;
			}
			for(int i=0;i<MAXC_CUTSCENES;i++)
			{
				isCutScenePlayed_Slot3[i]  = false;
			}
			break;
		}
	}
	
	
	//Serialization function
    public void GetObjectData(SerializationInfo info,StreamingContext ctxt)
    {
        //You can use any custom name for your name-value pair. But make sure you
        // read the values with the same name. For ex:- If you write EmpId as "EmployeeId"
        // then you should read the same with "EmployeeId"
	    info.AddValue("LastLevelPlayed",LastLevelPlayed); 
		info.AddValue("lastLevelOpened",lastLevelOpened); 
		info.AddValue("isLastCutScenePlayed",isLastCutScenePlayed); 
	    info.AddValue("Slot1Stars",Slot1Stars); 
		info.AddValue("Slot2Stars",Slot2Stars); 
		info.AddValue("Slot3Stars",Slot3Stars); 
		info.AddValue("isMapLockAnimationPlayed_Slot1",isMapLockAnimationPlayed_Slot1); 
		info.AddValue("isMapLockAnimationPlayed_Slot2",isMapLockAnimationPlayed_Slot2); 
		info.AddValue("isMapLockAnimationPlayed_Slot3",isMapLockAnimationPlayed_Slot3); 
		info.AddValue("isCutScenePlayed_Slot1",isCutScenePlayed_Slot1); 
		info.AddValue("isCutScenePlayed_Slot2",isCutScenePlayed_Slot2); 
		info.AddValue("isCutScenePlayed_Slot3",isCutScenePlayed_Slot3); 
		info.AddValue("NitrusAwardedFor20Herats_SLOT1",NitrusAwardedFor20Herats_SLOT1); 
		info.AddValue("NitrusAwardedFor20Herats_SLOT2",NitrusAwardedFor20Herats_SLOT2); 
		info.AddValue("NitrusAwardedFor20Herats_SLOT3",NitrusAwardedFor20Herats_SLOT3); 
		info.AddValue("PromotionStartTime",PromotionStartTime); 
		info.AddValue("isPromotionStarting",isPromotionStarting); 
		info.AddValue("PromotionEndTime",PromotionEndTime); 
	}
}

//NitrusAward class to stire all date to binary file which escape levels nitrus award will be restored to same as before exit.
[Serializable()]
public class PlayerDataNitrus : ISerializable
{
	/// <summary>
	/// Must equal MAX_SLOTS_DLC1 so that slot indexes mean the same in both save classes.
	/// </summary>
	const int MAX_SLOTS = 3; 
	public int PurchasedNitrus=0;
    public int[] NitrusPerSlot = new int[MAX_SLOTS] ;
    
     public PlayerDataNitrus()
     {
     	for(int i=0;i<MAX_SLOTS;i++)
		{
			NitrusPerSlot[i] = 0;
		}
     }
     
    //deserialization constructor
    public PlayerDataNitrus(SerializationInfo info, StreamingContext ctxt)
    {
		//Read the values from SerizalizationInfo and store them
	    NitrusPerSlot = (int[]) info.GetValue("NitrusPerSlot",typeof(int[])); 
	    // PurchasedNitrus is not per slot, so neither slot reset method touches it.
	    PurchasedNitrus = (int) info.GetValue("PurchasedNitrus",typeof(int)); 
    }
     
    //@Function: This function clears the nitrus of one slot.
	public void PlayerDataNitrusPerSlot(int SlotNumber)
	{	
		// Does the same as ResetPlayerDataNitrusPerSlot; the slot must be 0, 1 or 2.
		NitrusPerSlot[SlotNumber] = 0;
	}
    
    public void ResetPlayerDataNitrusPerSlot(int SlotNumber)
    {
    	NitrusPerSlot[SlotNumber] = 0;
    }
    
    	
	//Serialization function
    public void GetObjectData(SerializationInfo info,StreamingContext ctxt)
    {
        //You can use any custom name for your name value pair. But make sure you
        // read the values with the same name. For ex:- If you write EmpId as "EmployeeId"
        // then you should read the same with "EmployeeId"
		info.AddValue("NitrusPerSlot",NitrusPerSlot);   
		info.AddValue("PurchasedNitrus",PurchasedNitrus);   
	}
    
}

//ShakeCamera class which is used to Shake camera.
public class ShakeCamera: MonoBehaviour
{
    private Transform CameraTransform;
    private Vector3 originalPosition;
    private float originalOthoSize;
    const float towerDestroyedShakeAmount = 0.075f;
    const float dropInFlyerEnterGameShakeAmount = 0.075f;
    private bool zoomedInHappenedManually = false;
    float shakeTimeBase = 0.8f;
    float shakeTime = 0.8f;
    float shakeAmount = 0.075f;
    
	private bool startShake = false;
	private bool vibrateCamera = false;
	
    void Start()
    {
        CameraTransform = this.gameObject.transform;
        // Start stores the rest position and orthographic size that the shake and zoom checks
        // compare against; the shake methods need CameraTransform, so they must not be called
        // before Start has run.
        originalPosition = CameraTransform.position;
		originalOthoSize = Camera.main.orthographicSize;
		shakeTime = shakeTimeBase;
		vibrateCamera = false;
    }
	
	/* It will activated when tower destroyed based on some time it will start to shake.
	 * */
	public void TowerDestroyed_ShakeCamera()
	{
		// Unlike the other two triggers this does not check startShake, so a tower destroyed
		// during a shake takes a new originalPosition from the already offset camera, and the
		// shake timer keeps running instead of restarting.
		originalPosition = CameraTransform.position;
		shakeAmount = towerDestroyedShakeAmount;//0.075f;
		// The exact float compare is true only while the camera is still at the size read in
		// Start; if the camera is zoomed at all, no zoom in is done here and none is undone later.
		if(Camera.main.orthographicSize == originalOthoSize)
		{
			zoomedInHappenedManually = true;
			GameManager2D.current.ManualZoomIn();
		}
			
		startShake = true;
	}
	
	/* It will activated when Drop-in-flyer enter into map based on some time it will start to shake.
	 * */
	public void DropInFlyerEnter_ShakeCamera()
	{
		// A shake already running is left alone, so its saved position and amount are not
		// overwritten by an offset one.
		if (!startShake)
			{	
				originalPosition = CameraTransform.position;
				shakeAmount = dropInFlyerEnterGameShakeAmount;//0.075f;
				if(Camera.main.orthographicSize == originalOthoSize)
				{
					zoomedInHappenedManually = true;
					GameManager2D.current.ManualZoomIn();
				}
					
				startShake = true;
			}
	} 
	
	/* If any other function/script call this
	 * then for a particular interval it will start a small shake.
	 * */
	public void SmallShakeCamera()
	{
		if (!startShake)
			{	
				originalPosition = CameraTransform.position;
				// Smaller than the 0.075 used for towers and flyers, giving at most 0.015 units of
				// offset.
				shakeAmount = 0.03f;
				if(Camera.main.orthographicSize == originalOthoSize)
				{
					zoomedInHappenedManually = true;
					GameManager2D.current.ManualZoomIn();
				}
					
				startShake = true;
			}
	} 
	
    void FixedUpdate()
    {
        if (startShake==true)
			{	
				//Start camera Fixed update shake
		        shakeTime -= Time.fixedDeltaTime;
				// The offset is a random point inside a sphere of radius shakeAmount/2, so with
				// 0.075 the camera moves at most 0.0375 units from originalPosition on each axis,
				// including z.
				CameraTransform.position = originalPosition + UnityEngine.Random.insideUnitSphere * shakeAmount/2.0f ;
				//end camera Fixed update shake
				
				if (shakeTime < 0.0f)
				{
					// Snapping back to the stored position keeps the random offsets from adding up
					// across shakes.
					CameraTransform.position = originalPosition;
					// Only zoom out if this script did the zoom in, so a zoom the player set by
					// hand stays as it was.
					if(zoomedInHappenedManually==true)
					{
						GameManager2D.current.ManualZoomOut();
						zoomedInHappenedManually = false;
					}
						
					startShake = false;
					// Restoring the base time makes the next shake last the full 0.8 seconds
					// again.
					shakeTime = shakeTimeBase;
				}
			}
    }
    
    void OnDestroy()
    {
		CameraTransform = null;
    }
}
