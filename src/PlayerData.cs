/*
 * Holds all saved progress for a game with three save slots, plus a few values shared by every
 * slot, and saves and loads it through .NET custom serialization. Per-slot data is kept in two
 * ways: arrays indexed by slot number 0 to 2 for single values, and separate _Slot1, _Slot2 and
 * _Slot3 fields for per-level, per-tower, per-hero and per-achievement arrays, where slot number 0
 * maps to the _Slot1 fields. The parameterless constructor builds a fresh save. GetObjectData
 * writes every instance field under a key spelled exactly like the field name, and the
 * two-argument constructor reads those same keys back. ResetPlayerSlot sets one slot's fields back
 * to the constructor's starting values and leaves the shared values alone.
 */
using System;
using UnityEngine;
using System.Runtime.Serialization;

/// <summary>
/// The attribute lets a formatter accept the type at all. Because the class also implements
/// ISerializable, fields are not stored automatically: a field is saved only if GetObjectData adds
/// it and restored only if the two-argument constructor reads it, so a new field must be added to
/// both.
/// </summary>
[Serializable]
public class PlayerData :  ISerializable
{
	/// <summary>
	/// These sizes set the length of the arrays below and the bounds of the loops in the
	/// constructor and the reset methods. A loaded save keeps the array lengths it was written
	/// with, so raising one of these (say MAX_LEVEL_COUNT from 22 to 24) leaves older 22-element
	/// star arrays in place while the reset loops run to 24 and go out of bounds.
	/// </summary>
	const int MAX_LEVEL_COUNT   = 22;
	const int MAX_TOWER_COUNT   = 6;
	const int MAX_SLOTS         = 3;
	const int MAX_PURCHASE_SLOTS = 7;
	const int MAX_TEAMS         = 3;
	const int MAX_HERO_COUNT    = 10;
	/// <summary>
	/// Sizes only the isMapLockAnimationPlayed arrays (17 entries), which is separate from the 22
	/// per-level entries of the star and Nitrus-award arrays.
	/// </summary>
	const int MAX_MAPS_IN_CAMPAIGN    = 17;
	
	/// <summary>
	/// This flag, the purchase flags and isGameUnlockAnimationPlayed are single values for the
	/// whole save; ResetPlayerSlot never touches them.
	/// </summary>
	public bool isGameUnlocked;
	
	public bool purchasedFullGame_option1;
	public bool purchasedFullGameWithAdvancedTowers250Nitrus_option2;
	public bool purchasedFullGameWithAdvancedTowers3COs750Nitrus_option3;
	public bool puchased3TeamsOptions;
	public bool isGameUnlockAnimationPlayed;
	//this is currency used in the store to buy towers or attachments, etc.
	public int  Gems;
	/// <summary>
	/// One gold total per slot, indexed 0 to 2, unlike Gems, which is one total for the whole save.
	/// ResetPlayerSlot zeroes only the entry for the slot being reset.
	/// </summary>
	public int[] GoldPerSlot = new int[MAX_SLOTS];
	
    /// <summary>
    /// Shared toggles that no reset method changes. Both start false in a new save.
    /// </summary>
    public bool NitrusDoublerOn;
    public bool NitrusCollecterOn;
	
	/// <summary>
	/// Per-slot play time, stored as float and reset to 0 for the slot being cleared.
	/// </summary>
	public float[] MaxTimePlayed_Per_Slot = new float[MAX_SLOTS];
	
	/// <summary>
	/// Per-hero arrays, one field per slot, each with MAX_HERO_COUNT (10) entries indexed by hero
	/// position. Points are floats and levels are ints, and both start at 0.
	/// </summary>
	public float[] ExperiencePoints_Slot1 = new float[MAX_HERO_COUNT];
	public float[] ExperiencePoints_Slot2 = new float[MAX_HERO_COUNT];
	public float[] ExperiencePoints_Slot3 = new float[MAX_HERO_COUNT];
	
	public int[] ExperienceLevel_Slot1 = new int[MAX_HERO_COUNT];
	public int[] ExperienceLevel_Slot2 = new int[MAX_HERO_COUNT];
	public int[] ExperienceLevel_Slot3 = new int[MAX_HERO_COUNT];
	/// <summary>
	/// One flag per slot, false in a new save and after ResetPlayerSlot.
	/// </summary>
	public bool[] Slots = new bool[MAX_SLOTS];
	
	/// <summary>
	/// Per-slot progress markers, all 0 or false in a new save and after a reset of that slot.
	/// </summary>
	public int[] LastLevelPlayed = new int[MAX_SLOTS];
	public int[] lastLevelOpened = new int[MAX_SLOTS];
	public int[] lastCutScenePlayed = new int[MAX_SLOTS];
	public bool[] isLastCutScenePlayed = new bool[MAX_SLOTS];
	
	/// <summary>
	/// Per-hero upgrade levels for each slot, 10 entries each, starting at 0. ResetPlayerSlot
	/// clears only the field that matches the slot number.
	/// </summary>
	public int[] CO_UpgradeLevel_Slot1 = new int[MAX_HERO_COUNT];
	public int[] CO_UpgradeLevel_Slot2 = new int[MAX_HERO_COUNT];
	public int[] CO_UpgradeLevel_Slot3 = new int[MAX_HERO_COUNT];
	
	public int[] RIG_UpgradeLevel_Slot1 = new int[MAX_HERO_COUNT];
	public int[] RIG_UpgradeLevel_Slot2 = new int[MAX_HERO_COUNT];
	public int[] RIG_UpgradeLevel_Slot3 = new int[MAX_HERO_COUNT];
	
	/// <summary>
	/// Each entry is a comma-separated list of six values, initially "0,0,0,0,0,0", one string per
	/// hero. Nothing in this class parses these strings. The same literal is set here, in the
	/// constructor and in ResetPlayerSlot.
	/// </summary>
	public string[] RIG_ATTRIB_UPGRADES_slot1 =new string[MAX_HERO_COUNT]; 
	public string[] RIG_ATTRIB_UPGRADES_slot2=new string[MAX_HERO_COUNT];
	public string[] RIG_ATTRIB_UPGRADES_slot3 =new string[MAX_HERO_COUNT];

	/// <summary>
	/// A new or reset slot gets difficulty 1, not 0.
	/// </summary>
	public int[] DifficultyMode = new int[MAX_SLOTS];
	/// <summary>
	/// Star counts for each of the 22 levels, one field per slot, all 0 at start.
	/// </summary>
	public int[] Slot1Stars     = new int[MAX_LEVEL_COUNT];
	public int[] Slot2Stars     = new int[MAX_LEVEL_COUNT];
	public int[] Slot3Stars     = new int[MAX_LEVEL_COUNT];
	/// <summary>
	/// Six entries per slot. A fresh or reset slot holds -1 in every entry, unlike
	/// Tower_Upgrades_Slot*, which reset to 0, so code that reads these must treat -1 as the
	/// starting value.
	/// </summary>
	public int[] Upgrades_Slot1 = new int[MAX_TOWER_COUNT];
	public int[] Upgrades_Slot2 = new int[MAX_TOWER_COUNT];
	public int[] Upgrades_Slot3 = new int[MAX_TOWER_COUNT];

	/// <summary>
	/// Six entries per slot that reset to 0, set both by ResetPlayerSlot and by ResetPlayerSlotOLD.
	/// </summary>
	public int[] Tower_Upgrades_Slot1 = new int[MAX_TOWER_COUNT];
	public int[] Tower_Upgrades_Slot2 = new int[MAX_TOWER_COUNT];
	public int[] Tower_Upgrades_Slot3 = new int[MAX_TOWER_COUNT];
	
	/// <summary>
	/// Six flags per slot, all false at start and after ResetPlayerSlot.
	/// </summary>
	public bool[] TowerAttachmentsUnlocked_Slot1 = new bool[MAX_TOWER_COUNT];
	public bool[] TowerAttachmentsUnlocked_Slot2 = new bool[MAX_TOWER_COUNT];
	public bool[] TowerAttachmentsUnlocked_Slot3 = new bool[MAX_TOWER_COUNT];
	
	/// <summary>
	/// Shared audio settings that both start true and that no reset method changes.
	/// </summary>
	public bool isMusicOn;
	public bool isSoundOn;
	
	/// <summary>
	/// Three entries per slot, one per team. The constructor and ResetPlayerSlot set entry i to i,
	/// giving 0, 1, 2.
	/// </summary>
	public int[] SelectedCOs_Slot1   = new int[MAX_TEAMS];
	public int[] SelectedCOs_Slot2   = new int[MAX_TEAMS];
	public int[] SelectedCOs_Slot3   = new int[MAX_TEAMS];
	
	public int[] SelectedMechs_Slot1 = new int[MAX_TEAMS];
	public int[] SelectedMechs_Slot2 = new int[MAX_TEAMS];
	public int[] SelectedMechs_Slot3 = new int[MAX_TEAMS];
	/// <summary>
	/// Shared strings that start empty and that neither reset method clears. Their field names, as
	/// spelled, are also the save keys, so changing the key text would stop older saves from
	/// loading.
	/// </summary>
	public string puchasedCOs        = string.Empty;
	public string puchasedMechs      = string.Empty;
	/// <summary>
	/// Three comma-separated values per slot. The literal "1,1,0" is assigned here, in the
	/// constructor, in ResetPlayerSlot and in ResetPlayerSlotOLD, so a changed default has to be
	/// made in all four places.
	/// </summary>
	public string CommandCenterSpecials_Slot1 = "1,1,0";
	public string CommandCenterSpecials_Slot2 = "1,1,0";
	public string CommandCenterSpecials_Slot3 = "1,1,0";


    /// <summary>
    /// Per-slot kill and build counters, one array entry per slot index. The all-towers total is
    /// its own counter, and nothing here sums the per-type counters into it.
    /// </summary>
    public int[] creepsKilledBy_All_Towers=new int[MAX_SLOTS];
    public int[] creepsKilledBy_ProtoLaser = new int[MAX_SLOTS];
    public int[] creepsKilledBy_HeatSeaker = new int[MAX_SLOTS];
    public int[] creepsKilledBy_EMVoid = new int[MAX_SLOTS];
    public int[] creepsKilledBy_DeathScouts = new int[MAX_SLOTS];
    public int[] creepsKilledBy_Snipers = new int[MAX_SLOTS];
    public int[] creepsKilledBy_Swammers = new int[MAX_SLOTS];
    public int[] creepsKilledBy_Ships = new int[MAX_SLOTS];
    public int[] creepsKilledBy_ImpactDrive = new int[MAX_SLOTS];
    public int[] creepsKilledBy_Dozer = new int[MAX_SLOTS];
    public int[] creepsKilledBy_Hawkeye = new int[MAX_SLOTS];
    public int[] creepsKilledBy_Knuckles = new int[MAX_SLOTS];
    public int[] creepsKilledBy_Shakti = new int[MAX_SLOTS];
    public int[] creepsKilledBy_Thraxis = new int[MAX_SLOTS];
    public int[] creepsKilledBy_Urana = new int[MAX_SLOTS];
    /// <summary>
    /// Further per-slot counters, zeroed together with the kill counters when a slot is reset.
    /// </summary>
    public int[] totalTowersBuilt=new int[MAX_SLOTS];
    public int[] creepsInfoOpen=new int[MAX_SLOTS];

    /// <summary>
    /// Fifteen per-slot tutorial flags, all false in a new save. ResetPlayerSlot clears all
    /// fifteen, while ResetPlayerSlotOLD leaves is_Tute_CuffDeckerMsgShownFirstTime unchanged.
    /// </summary>
    public bool[] is_Tute_RigRoomOpenedForFirstTimePerSlot   = new bool[MAX_SLOTS];
    public bool[] is_Tute_ShakthiUnlockedPerSlot = new bool[MAX_SLOTS];
    public bool[] is_Tute_ShakthiSelectedPerSlot = new bool[MAX_SLOTS];
    public bool[] is_Tute_ShakthiUpgradedPerSlot = new bool[MAX_SLOTS];
    public bool[] is_Tute_CORoomOpenedFromRigRoomPerSlot = new bool[MAX_SLOTS];
    public bool[] is_Tute_CORoomOpenedForFirstTimePerSlot = new bool[MAX_SLOTS];
    public bool[] is_Tute_ArkoUnlockedPerSlot = new bool[MAX_SLOTS];
    public bool[] is_Tute_ArkoSelectedPerSlot = new bool[MAX_SLOTS];
    public bool[] is_Tute_SkilledMsgPerSlot = new bool[MAX_SLOTS];
    public bool[] is_Tute_RigRoomOpenedFromCORoomPerSlot = new bool[MAX_SLOTS];
    public bool[] is_Tute_TowerUpgradesOpenedForFirstTimePerSlot   = new bool[MAX_SLOTS];
    public bool[] is_Tute_TowerIsUpgradedPerSlot= new bool[MAX_SLOTS];
    public bool[] is_Tute_TowerAttachmentIsUnlockedPerSlot= new bool[MAX_SLOTS];
    public bool[] is_Tute_GoBackToCampaignPerSlot= new bool[MAX_SLOTS];
    public bool[] is_Tute_CuffDeckerMsgShownFirstTime = new bool[MAX_SLOTS];
	/// <summary>
	/// One string for all slots, made of three '|'-separated groups of two comma-separated numbers.
	/// ResetPlayerSlot replaces the whole string whichever slot is reset.
	/// </summary>
	public string startAndEndNitrusRigRoom = "0,0|0,0|0,0";
	
	/// <summary>
	/// One flag per level (22) for each slot, cleared when that slot is reset.
	/// </summary>
	public bool[] NitrusAwardedFor20Herats_SLOT1  =  new bool[MAX_LEVEL_COUNT];
	public bool[] NitrusAwardedFor20Herats_SLOT2  =  new bool[MAX_LEVEL_COUNT];
	public bool[] NitrusAwardedFor20Herats_SLOT3  =  new bool[MAX_LEVEL_COUNT];
	
	/// <summary>
	/// One flag per slot, cleared by ResetPlayerSlot but not by ResetPlayerSlotOLD.
	/// </summary>
	public bool[] isAchievementReceived_PerSlot  = new bool[MAX_SLOTS];
	 
	 /// <summary>
	 /// One flag per campaign map (17) for each slot.
	 /// </summary>
	 public bool[] isMapLockAnimationPlayed_Slot1  =  new bool[MAX_MAPS_IN_CAMPAIGN];
	 public bool[] isMapLockAnimationPlayed_Slot2  =  new bool[MAX_MAPS_IN_CAMPAIGN];
	 public bool[] isMapLockAnimationPlayed_Slot3  =  new bool[MAX_MAPS_IN_CAMPAIGN];
	 
	 /// <summary>
	 /// These have no initializer, so they stay null until a constructor assigns them. Their length
	 /// follows the number of values in the achievement enum rather than a constant.
	 /// </summary>
	 public bool[] AchievementsEarned_PerSlot1 ;
	 public bool[] AchievementsEarned_PerSlot2 ;
	 public bool[] AchievementsEarned_PerSlot3;
	 
	 /// <summary>
	 /// These run parallel to the Earned arrays: index i in both refers to the same achievement
	 /// enum position.
	 /// </summary>
	 public bool[] AchievementsClaimed_PerSlot1 ;
	 public bool[] AchievementsClaimed_PerSlot2 ;
	 public bool[] AchievementsClaimed_PerSlot3 ;
	
	/// <summary>
	/// Builds a new save: all three slots in their starting state, no purchases, zero Gems, and
	/// sound and music on. Many arrays already hold these values from their initializers, and the
	/// loops set them again explicitly.
	/// </summary>
	public PlayerData()
	{
		isGameUnlocked = false;
		isGameUnlockAnimationPlayed = false;
		purchasedFullGame_option1 = false;

		//full + advanced + 250 Nitrus
		purchasedFullGameWithAdvancedTowers250Nitrus_option2 = false;

		//full + advanced + 3 COs + Nitrus Boost 750
		purchasedFullGameWithAdvancedTowers3COs750Nitrus_option3 = false;
		puchased3TeamsOptions = false;
		Gems =0;
		NitrusDoublerOn = false;
		NitrusCollecterOn = false;
		isSoundOn = true;
		isMusicOn = true;	
		for (int i = 0; i < MAX_TOWER_COUNT; i++)
		{
           Tower_Upgrades_Slot1[i] = 0;
           Tower_Upgrades_Slot2[i] = 0;
           Tower_Upgrades_Slot3[i] = 0;
		}
		
		for(int i = 0 ; i < MAX_SLOTS ; i++)
		{

            LastLevelPlayed[i] = 0;
            
            lastCutScenePlayed[i] = 0 ;
            isLastCutScenePlayed[i] = false;
			// Difficulty starts at 1 for every slot; ResetPlayerSlot and ResetPlayerSlotOLD use
			// the same value.
			DifficultyMode[i] = 1;
            Slots[i]=false;
            GoldPerSlot[i] = 0;
            MaxTimePlayed_Per_Slot[i] = 0;
            lastLevelOpened[i] = 0;
            
			is_Tute_RigRoomOpenedForFirstTimePerSlot[i]= false;
			is_Tute_ShakthiUnlockedPerSlot[i] = false;
			is_Tute_ShakthiSelectedPerSlot[i] = false;
			is_Tute_ShakthiUpgradedPerSlot[i] = false;
			is_Tute_CORoomOpenedFromRigRoomPerSlot[i] = false;
			is_Tute_ArkoUnlockedPerSlot[i] = false;
			is_Tute_ArkoSelectedPerSlot[i] = false;
			is_Tute_RigRoomOpenedFromCORoomPerSlot[i] = false;
			is_Tute_CORoomOpenedForFirstTimePerSlot[i] = false;
			is_Tute_TowerUpgradesOpenedForFirstTimePerSlot[i]=false;
			is_Tute_TowerIsUpgradedPerSlot[i]=false;
			is_Tute_TowerAttachmentIsUnlockedPerSlot[i]=false;
            is_Tute_SkilledMsgPerSlot[i] = false;
			is_Tute_GoBackToCampaignPerSlot[i]=false;
			is_Tute_CuffDeckerMsgShownFirstTime[i] = false;
			
			isAchievementReceived_PerSlot[i]  = false;
			
			creepsKilledBy_All_Towers[i] = 0;
		    creepsKilledBy_ProtoLaser[i] = 0;
		    creepsKilledBy_HeatSeaker[i] = 0;
		    creepsKilledBy_EMVoid[i] = 0;
		    creepsKilledBy_DeathScouts[i] = 0;
		    creepsKilledBy_Snipers[i] = 0;
		    creepsKilledBy_Swammers[i] = 0;
		    creepsKilledBy_Ships[i] = 0;
		    creepsKilledBy_ImpactDrive[i] = 0;
		    creepsKilledBy_Dozer[i] = 0;
		    creepsKilledBy_Hawkeye[i] = 0;
		    creepsKilledBy_Knuckles[i] = 0;
		    creepsKilledBy_Shakti[i] = 0;
		    creepsKilledBy_Thraxis[i] = 0;
		    creepsKilledBy_Urana[i] = 0;
		    totalTowersBuilt[i] = 0;
		    creepsInfoOpen[i] = 0;
		}

		//default cos
		for (int i = 0; i < MAX_TEAMS; i++)
		{
			// Entry i gets i, so each slot starts with selections 0, 1 and 2 for its three teams.
			SelectedCOs_Slot1[i] = i;
			SelectedCOs_Slot2[i] = i;
			SelectedCOs_Slot3[i] = i;
			
			SelectedMechs_Slot1[i] = i;
			SelectedMechs_Slot2[i] = i;
			SelectedMechs_Slot3[i] = i;
		}
		for (int i = 0; i < MAX_TOWER_COUNT; i++)
		{
			// -1 is the starting value for these upgrade entries, so zero-filled arrays would not
			// match a new save.
			Upgrades_Slot1[i] = -1;
			Upgrades_Slot2[i] = -1;
			Upgrades_Slot3[i] = -1;
			
		}
		for (int i = 0; i < MAX_TOWER_COUNT; i++)
		{
			TowerAttachmentsUnlocked_Slot1[i] = false;
			TowerAttachmentsUnlocked_Slot2[i] = false;
			TowerAttachmentsUnlocked_Slot3[i] = false;
		}
		
		
		for(int i=0; i<MAX_LEVEL_COUNT; i++)
		{
			Slot1Stars[i] = 0;
            Slot2Stars[i] = 0;
            Slot3Stars[i] = 0;
            
            NitrusAwardedFor20Herats_SLOT1[i] = false;
            NitrusAwardedFor20Herats_SLOT2[i] = false;
            NitrusAwardedFor20Herats_SLOT3[i] = false;
			
		}

        for (int i = 0; i < MAX_MAPS_IN_CAMPAIGN; i++)
        {
            isMapLockAnimationPlayed_Slot1[i] = false;
            isMapLockAnimationPlayed_Slot2[i] = false;
            isMapLockAnimationPlayed_Slot3[i] = false;

        }

		
		for(int i=0; i<MAX_HERO_COUNT; i++)
		{
		    CO_UpgradeLevel_Slot1[i] = 0;
            CO_UpgradeLevel_Slot2[i] = 0;
            CO_UpgradeLevel_Slot3[i] = 0;
            
            RIG_UpgradeLevel_Slot1[i] = 0;
            RIG_UpgradeLevel_Slot2[i] = 0;
            RIG_UpgradeLevel_Slot3[i] = 0;
            
            ExperiencePoints_Slot1[i] = 0;
		    ExperiencePoints_Slot2[i] = 0;
		    ExperiencePoints_Slot3[i] = 0;
		    
		    ExperienceLevel_Slot1[i] = 0;
            ExperienceLevel_Slot2[i] = 0;
            ExperienceLevel_Slot3[i] = 0;
            
            // Six zeros per hero, written as one string per array entry.
            RIG_ATTRIB_UPGRADES_slot1[i]="0,0,0,0,0,0";
            RIG_ATTRIB_UPGRADES_slot2[i]="0,0,0,0,0,0";
            RIG_ATTRIB_UPGRADES_slot3[i]="0,0,0,0,0,0";
		}
        CommandCenterSpecials_Slot1 = "1,1,0";
		CommandCenterSpecials_Slot2 = "1,1,0";
		CommandCenterSpecials_Slot3 = "1,1,0";
		
		// The achievement arrays are sized to the number of enum values, so a new save has exactly
		// one false entry per achievement in each of the six arrays.
		Array achiements =Enum.GetValues(typeof(iOSGameCenterManager.Nitropia_AchivementList));
		AchievementsEarned_PerSlot1 = new bool[achiements.Length];
		AchievementsEarned_PerSlot2 = new bool[achiements.Length];
		AchievementsEarned_PerSlot3 = new bool[achiements.Length];
		 
		AchievementsClaimed_PerSlot1 = new bool[achiements.Length];
		AchievementsClaimed_PerSlot2 = new bool[achiements.Length];
		AchievementsClaimed_PerSlot3 = new bool[achiements.Length];
		
		// Gives all three groups of the shared string the value "0,0".
		startAndEndNitrusRigRoom = "0,0|0,0|0,0";
	}
	
	/*************** serialization ******************/
	public PlayerData(SerializationInfo info, StreamingContext ctxt)
    {
        // A formatter calls this constructor when loading, in place of the parameterless one.
        // Field initializers still run first, but every field is then replaced by the saved value,
        // so array lengths come from the save, not from the constants. Values are looked up by
        // key, so the order of reads need not match GetObjectData. SerializationInfo.GetValue
        // throws SerializationException for a key that is absent, so any key added here makes
        // saves that lack it fail to load.
        this.isGameUnlocked = (bool)info.GetValue("isGameUnlocked", typeof(bool));
		
		this.purchasedFullGame_option1 = (bool)info.GetValue("purchasedFullGame_option1", typeof(bool));
		this.purchasedFullGameWithAdvancedTowers250Nitrus_option2 = (bool)info.GetValue("purchasedFullGameWithAdvancedTowers250Nitrus_option2", typeof(bool));
		this.purchasedFullGameWithAdvancedTowers3COs750Nitrus_option3 = (bool)info.GetValue("purchasedFullGameWithAdvancedTowers3COs750Nitrus_option3", typeof(bool));
		this.puchased3TeamsOptions = (bool)info.GetValue("puchased3TeamsOptions", typeof(bool));
		
		// Each read returns the stored object, which is then cast to the field's type; a stored
		// value of another type fails the cast.
		this.lastCutScenePlayed = (int[])info.GetValue("lastCutScenePlayed", typeof(int[]));
		this.isLastCutScenePlayed = (bool[])info.GetValue("isLastCutScenePlayed", typeof(bool[]));
		
		this.Gems = (int)info.GetValue("Gems", typeof(int));
        this.GoldPerSlot = (int[])info.GetValue("GoldPerSlot", typeof(int[]));
        this.LastLevelPlayed = (int[])info.GetValue("LastLevelPlayed", typeof(int[]));
		this.Slots = (bool[])info.GetValue("Slots", typeof(bool[]));
		this.Slot1Stars = (int[])info.GetValue("Slot1Stars", typeof(int[]));
        this.Slot2Stars = (int[])info.GetValue("Slot2Stars", typeof(int[]));
        this.Slot3Stars = (int[])info.GetValue("Slot3Stars", typeof(int[]));
        this.DifficultyMode = (int[])info.GetValue("DifficultyMode", typeof(int[]));
        this.Upgrades_Slot1 = (int[])info.GetValue("Upgrades_Slot1", typeof(int[]));
		this.Upgrades_Slot2 = (int[])info.GetValue("Upgrades_Slot2", typeof(int[]));
		this.Upgrades_Slot3 = (int[])info.GetValue("Upgrades_Slot3", typeof(int[]));
		
		
		this.isMusicOn = (bool)info.GetValue("isMusicOn", typeof(bool));
		this.isSoundOn = (bool)info.GetValue("isSoundOn", typeof(bool));
		this.SelectedCOs_Slot1 = (int[])info.GetValue("SelectedCOs_Slot1", typeof(int[]));
		this.SelectedCOs_Slot2 = (int[])info.GetValue("SelectedCOs_Slot2", typeof(int[]));
		this.SelectedCOs_Slot3 = (int[])info.GetValue("SelectedCOs_Slot3", typeof(int[]));
		this.SelectedMechs_Slot1 = (int[])info.GetValue("SelectedMechs_Slot1", typeof(int[]));
		this.SelectedMechs_Slot2 = (int[])info.GetValue("SelectedMechs_Slot2", typeof(int[]));
		this.SelectedMechs_Slot3 = (int[])info.GetValue("SelectedMechs_Slot3", typeof(int[]));
		// The purchased lists are restored as the raw strings that were saved, with no parsing or
		// checking here.
		this.puchasedCOs = (string)info.GetValue("puchasedCOs", typeof(string));
        this.puchasedMechs = (string)info.GetValue("puchasedMechs", typeof(string));

		this.CO_UpgradeLevel_Slot1 = (int[])info.GetValue("CO_UpgradeLevel_Slot1", typeof(int[]));
		this.CO_UpgradeLevel_Slot2 = (int[])info.GetValue("CO_UpgradeLevel_Slot2", typeof(int[]));
		this.CO_UpgradeLevel_Slot3 = (int[])info.GetValue("CO_UpgradeLevel_Slot3", typeof(int[]));	
		
        this.RIG_UpgradeLevel_Slot1 = (int[])info.GetValue("RIG_UpgradeLevel_Slot1", typeof(int[]));
        this.RIG_UpgradeLevel_Slot2 = (int[])info.GetValue("RIG_UpgradeLevel_Slot2", typeof(int[]));
        this.RIG_UpgradeLevel_Slot3 = (int[])info.GetValue("RIG_UpgradeLevel_Slot3", typeof(int[]));
        
        // The per-hero attribute strings come back as whole string arrays, one entry per hero.
        this.RIG_ATTRIB_UPGRADES_slot1 = (string[])info.GetValue("RIG_ATTRIB_UPGRADES_slot1", typeof(string[]));
        this.RIG_ATTRIB_UPGRADES_slot2 = (string[])info.GetValue("RIG_ATTRIB_UPGRADES_slot2", typeof(string[]));
        this.RIG_ATTRIB_UPGRADES_slot3 = (string[])info.GetValue("RIG_ATTRIB_UPGRADES_slot3", typeof(string[]));
        
        
        this.ExperiencePoints_Slot1 = (float[])info.GetValue("ExperiencePoints_Slot1", typeof(float[]));
		this.ExperiencePoints_Slot2 = (float[])info.GetValue("ExperiencePoints_Slot2", typeof(float[]));
		this.ExperiencePoints_Slot3 = (float[])info.GetValue("ExperiencePoints_Slot3", typeof(float[]));
		
		this.ExperienceLevel_Slot1 = (int[])info.GetValue("ExperienceLevel_Slot1", typeof(int[]));
        this.ExperienceLevel_Slot2 = (int[])info.GetValue("ExperienceLevel_Slot2", typeof(int[]));
        this.ExperienceLevel_Slot3 = (int[])info.GetValue("ExperienceLevel_Slot3", typeof(int[]));
        this.MaxTimePlayed_Per_Slot = (float[])info.GetValue("MaxTimePlayed_Per_Slot", typeof(float[]));
		this.lastLevelOpened = (int[])info.GetValue("lastLevelOpened", typeof(int[]));
		
		this.Tower_Upgrades_Slot1 = (int[])info.GetValue("Tower_Upgrades_Slot1", typeof(int[]));
		this.Tower_Upgrades_Slot2 = (int[])info.GetValue("Tower_Upgrades_Slot2", typeof(int[]));
		this.Tower_Upgrades_Slot3 = (int[])info.GetValue("Tower_Upgrades_Slot3", typeof(int[]));
		
		this.TowerAttachmentsUnlocked_Slot1 = (bool[])info.GetValue("TowerAttachmentsUnlocked_Slot1", typeof(bool[]));
		this.TowerAttachmentsUnlocked_Slot2 = (bool[])info.GetValue("TowerAttachmentsUnlocked_Slot2", typeof(bool[]));
		this.TowerAttachmentsUnlocked_Slot3 = (bool[])info.GetValue("TowerAttachmentsUnlocked_Slot3", typeof(bool[]));
		
		this.CommandCenterSpecials_Slot1 = (string)info.GetValue("CommandCenterSpecials_Slot1", typeof(string));
		this.CommandCenterSpecials_Slot2 = (string)info.GetValue("CommandCenterSpecials_Slot2", typeof(string));
		this.CommandCenterSpecials_Slot3 = (string)info.GetValue("CommandCenterSpecials_Slot3", typeof(string));

		// All fifteen tutorial arrays are read by the same key names GetObjectData uses; the
		// cuff-decker flags are read further down.
		this.is_Tute_RigRoomOpenedForFirstTimePerSlot = (bool[])info.GetValue("is_Tute_RigRoomOpenedForFirstTimePerSlot", typeof(bool[]));
		this.is_Tute_ShakthiUnlockedPerSlot = (bool[])info.GetValue("is_Tute_ShakthiUnlockedPerSlot", typeof(bool[]));
		this.is_Tute_ShakthiSelectedPerSlot = (bool[])info.GetValue("is_Tute_ShakthiSelectedPerSlot", typeof(bool[]));
		this.is_Tute_ShakthiUpgradedPerSlot = (bool[])info.GetValue("is_Tute_ShakthiUpgradedPerSlot", typeof(bool[]));
		this.is_Tute_CORoomOpenedFromRigRoomPerSlot = (bool[])info.GetValue("is_Tute_CORoomOpenedFromRigRoomPerSlot", typeof(bool[]));
		this.is_Tute_ArkoUnlockedPerSlot = (bool[])info.GetValue("is_Tute_ArkoUnlockedPerSlot", typeof(bool[]));
		this.is_Tute_ArkoSelectedPerSlot = (bool[])info.GetValue("is_Tute_ArkoSelectedPerSlot", typeof(bool[]));
		this.is_Tute_RigRoomOpenedFromCORoomPerSlot = (bool[])info.GetValue("is_Tute_RigRoomOpenedFromCORoomPerSlot", typeof(bool[]));
		this.is_Tute_CORoomOpenedForFirstTimePerSlot = (bool[])info.GetValue("is_Tute_CORoomOpenedForFirstTimePerSlot", typeof(bool[]));
		this.is_Tute_TowerUpgradesOpenedForFirstTimePerSlot = (bool[])info.GetValue("is_Tute_TowerUpgradesOpenedForFirstTimePerSlot", typeof(bool[]));
		this.is_Tute_SkilledMsgPerSlot = (bool[])info.GetValue("is_Tute_SkilledMsgPerSlot", typeof(bool[]));
		this.is_Tute_TowerIsUpgradedPerSlot = (bool[])info.GetValue("is_Tute_TowerIsUpgradedPerSlot", typeof(bool[]));
		this.is_Tute_TowerAttachmentIsUnlockedPerSlot = (bool[])info.GetValue("is_Tute_TowerAttachmentIsUnlockedPerSlot", typeof(bool[]));
		this.is_Tute_GoBackToCampaignPerSlot = (bool[])info.GetValue("is_Tute_GoBackToCampaignPerSlot", typeof(bool[]));
		
		this.NitrusDoublerOn = (bool)info.GetValue("NitrusDoublerOn", typeof(bool));
		this.NitrusCollecterOn = (bool)info.GetValue("NitrusCollecterOn", typeof(bool));
		// A saved array shorter than the current enum is grown to its length, as ResetPlayerSlot
		// and the achievement calls index these up to it.
		this.AchievementsClaimed_PerSlot1 = (bool[])info.GetValue("AchievementsClaimed_PerSlot1", typeof(bool[]));
		this.AchievementsClaimed_PerSlot2 = (bool[])info.GetValue("AchievementsClaimed_PerSlot2", typeof(bool[]));
		this.AchievementsClaimed_PerSlot3 = (bool[])info.GetValue("AchievementsClaimed_PerSlot3", typeof(bool[]));	
		this.AchievementsEarned_PerSlot1 = (bool[])info.GetValue("AchievementsEarned_PerSlot1", typeof(bool[]));
		this.AchievementsEarned_PerSlot2 = (bool[])info.GetValue("AchievementsEarned_PerSlot2", typeof(bool[]));
		this.AchievementsEarned_PerSlot3 = (bool[])info.GetValue("AchievementsEarned_PerSlot3", typeof(bool[]));
		// The enum length is taken once and reused for all six arrays.
		int achievementCount = Enum.GetValues(typeof(iOSGameCenterManager.Nitropia_AchivementList)).Length;
		// Math.Max lets an array grow but never shrink. For example, a saved length of 18 with 20
		// enum values becomes 20, and the two new entries are false. A saved length of 22 with 20
		// enum values stays 22, and its extra entries are kept.
		Array.Resize(ref AchievementsClaimed_PerSlot1, Math.Max(AchievementsClaimed_PerSlot1.Length, achievementCount));
		Array.Resize(ref AchievementsClaimed_PerSlot2, Math.Max(AchievementsClaimed_PerSlot2.Length, achievementCount));
		Array.Resize(ref AchievementsClaimed_PerSlot3, Math.Max(AchievementsClaimed_PerSlot3.Length, achievementCount));
		Array.Resize(ref AchievementsEarned_PerSlot1, Math.Max(AchievementsEarned_PerSlot1.Length, achievementCount));
		Array.Resize(ref AchievementsEarned_PerSlot2, Math.Max(AchievementsEarned_PerSlot2.Length, achievementCount));
		Array.Resize(ref AchievementsEarned_PerSlot3, Math.Max(AchievementsEarned_PerSlot3.Length, achievementCount));
		// Kill and build counters come back at the length they were saved with.
		this.creepsKilledBy_All_Towers=(int[])info.GetValue("creepsKilledBy_All_Towers", typeof(int[]));
		this.creepsKilledBy_ProtoLaser=(int[])info.GetValue("creepsKilledBy_ProtoLaser", typeof(int[]));
		this.creepsKilledBy_HeatSeaker=(int[])info.GetValue("creepsKilledBy_HeatSeaker", typeof(int[]));
		this.creepsKilledBy_EMVoid=(int[])info.GetValue("creepsKilledBy_EMVoid", typeof(int[]));
		this.creepsKilledBy_DeathScouts=(int[])info.GetValue("creepsKilledBy_DeathScouts", typeof(int[]));
		this.creepsKilledBy_Snipers=(int[])info.GetValue("creepsKilledBy_Snipers", typeof(int[]));
		this.creepsKilledBy_Swammers=(int[])info.GetValue("creepsKilledBy_Swammers", typeof(int[]));
     	this.creepsKilledBy_Ships=(int[])info.GetValue("creepsKilledBy_Ships", typeof(int[]));
       	this.creepsKilledBy_ImpactDrive=(int[])info.GetValue("creepsKilledBy_ImpactDrive", typeof(int[]));
       	this.creepsKilledBy_Dozer=(int[])info.GetValue("creepsKilledBy_Dozer", typeof(int[]));
       	this.creepsKilledBy_Hawkeye=(int[])info.GetValue("creepsKilledBy_Hawkeye", typeof(int[]));
        this.creepsKilledBy_Knuckles=(int[])info.GetValue("creepsKilledBy_Knuckles", typeof(int[]));
       	this.creepsKilledBy_Shakti=(int[])info.GetValue("creepsKilledBy_Shakti", typeof(int[]));
       	this.creepsKilledBy_Thraxis=(int[])info.GetValue("creepsKilledBy_Thraxis", typeof(int[]));
        this.creepsKilledBy_Urana=(int[])info.GetValue("creepsKilledBy_Urana", typeof(int[]));
        this.totalTowersBuilt=(int[])info.GetValue("totalTowersBuilt", typeof(int[]));
        this.creepsInfoOpen=(int[])info.GetValue("creepsInfoOpen", typeof(int[]));
		
		// The shared string is restored unparsed, whatever groups it held when saved.
		this.startAndEndNitrusRigRoom = (string)info.GetValue("startAndEndNitrusRigRoom", typeof(string));
		
		this.NitrusAwardedFor20Herats_SLOT1 = (bool[])info.GetValue("NitrusAwardedFor20Herats_SLOT1", typeof(bool[]));
	    this.NitrusAwardedFor20Herats_SLOT2 = (bool[])info.GetValue("NitrusAwardedFor20Herats_SLOT2", typeof(bool[]));
	    this.NitrusAwardedFor20Herats_SLOT3 = (bool[])info.GetValue("NitrusAwardedFor20Herats_SLOT3", typeof(bool[]));
		
		  // Map animation flags keep their saved length, which matches MAX_MAPS_IN_CAMPAIGN only
		  // when the save was written with that size.
		  this.isMapLockAnimationPlayed_Slot1 = (bool[])info.GetValue("isMapLockAnimationPlayed_Slot1", typeof(bool[]));
	      this.isMapLockAnimationPlayed_Slot2 = (bool[])info.GetValue("isMapLockAnimationPlayed_Slot2", typeof(bool[]));
	      this.isMapLockAnimationPlayed_Slot3 = (bool[])info.GetValue("isMapLockAnimationPlayed_Slot3", typeof(bool[]));
		  this.isGameUnlockAnimationPlayed = (bool)info.GetValue("isGameUnlockAnimationPlayed", typeof(bool));
          this.is_Tute_CuffDeckerMsgShownFirstTime = (bool[])info.GetValue("is_Tute_CuffDeckerMsgShownFirstTime", typeof(bool[]));
		// This is the last key read. GetObjectData writes it last as well, though the position
		// does not matter because lookup is by name.
		this.isAchievementReceived_PerSlot = (bool[])info.GetValue("isAchievementReceived_PerSlot", typeof(bool[]));
		 
    }
	
	/// <summary>
	/// Clears one slot: SlotNumber 0, 1 or 2 selects the _Slot1, _Slot2 or _Slot3 fields, then the
	/// same index is cleared in every slot-indexed array. Gems, purchases, audio settings, the
	/// purchased lists and the Nitrus toggles are left untouched.
	/// </summary>
	public void ResetPlayerSlot(int SlotNumber)
	{
		// The loop bound is the current enum length, not the saved array length. A saved
		// achievement array shorter than the enum was grown to the enum length when it was loaded.
		Array achiements =Enum.GetValues(typeof(iOSGameCenterManager.Nitropia_AchivementList));
		
		// The switch handles the per-slot fields, which are separate arrays. The code after it
		// clears the arrays that hold one value per slot.
		switch(SlotNumber)
		{
			case 0:
       			for(int i=0; i<achiements.Length ; i++)
				{
					AchievementsEarned_PerSlot1[i] = false;
					AchievementsClaimed_PerSlot1[i] = false;
				}
				
				// Tower_Upgrades go back to 0 here, while Upgrades go back to -1 below, matching
				// the constructor's two different starting values.
				for (int i = 0; i < MAX_TOWER_COUNT; i++)
				{
                  Tower_Upgrades_Slot1[i] = 0;
				}
				// Team selections go back to 0, 1, 2, as in a new save.
				for (int i = 0; i < MAX_TEAMS; i++)
				{
					SelectedCOs_Slot1[i] = i;
					SelectedMechs_Slot1[i] = i;
				}
				for (int i = 0; i < MAX_TOWER_COUNT; i++)
				{
					Upgrades_Slot1[i] = -1;
					TowerAttachmentsUnlocked_Slot1[i] = false;
				}
				for(int i=0; i<MAX_LEVEL_COUNT; i++)
				{
					Slot1Stars[i] = 0;
					NitrusAwardedFor20Herats_SLOT1[i] = false;
				}
				
		         for(int i=0; i<MAX_MAPS_IN_CAMPAIGN; i++)
                 {
                   isMapLockAnimationPlayed_Slot1[i] = false;
                 }
				
				// Hero upgrades, experience and attribute strings are cleared for all ten heroes
				// of this slot.
				for(int i=0; i<MAX_HERO_COUNT; i++)
				{
		            CO_UpgradeLevel_Slot1[i] = 0;
            
		            RIG_UpgradeLevel_Slot1[i] = 0;
            
		            ExperiencePoints_Slot1[i] = 0;
		            ExperienceLevel_Slot1[i] = 0;
		            
		            RIG_ATTRIB_UPGRADES_slot1[i]="0,0,0,0,0,0";
            
				}
                CommandCenterSpecials_Slot1 = "1,1,0";
				
				break;
			case 1:
				for(int i=0; i<achiements.Length ; i++)
				{
				  AchievementsEarned_PerSlot2[i] = false;
				  AchievementsClaimed_PerSlot2[i] = false;
				}
				for (int i = 0; i < MAX_TOWER_COUNT; i++)
				{
                  Tower_Upgrades_Slot2[i] = 0;
				}
				for (int i = 0; i < MAX_TEAMS; i++)
				{
					SelectedCOs_Slot2[i] = i;
					SelectedMechs_Slot2[i] = i;
				}
				for (int i = 0; i < MAX_TOWER_COUNT; i++)
				{
					Upgrades_Slot2[i] = -1;
					TowerAttachmentsUnlocked_Slot2[i] = false;
				}
				for(int i=0; i<MAX_LEVEL_COUNT; i++)
				{
					Slot2Stars[i] = 0;
					NitrusAwardedFor20Herats_SLOT2[i] = false;
				}

                for (int i = 0; i < MAX_MAPS_IN_CAMPAIGN; i++)
                {
                    isMapLockAnimationPlayed_Slot2[i] = false;
                }
				
				for(int i=0; i<MAX_HERO_COUNT; i++)
				{
		            CO_UpgradeLevel_Slot2[i] = 0;
            
		            RIG_UpgradeLevel_Slot2[i] = 0;
            
		            ExperiencePoints_Slot2[i] = 0;
		            ExperienceLevel_Slot2[i] = 0;
		            
		            RIG_ATTRIB_UPGRADES_slot2[i]="0,0,0,0,0,0";
            
				}
                CommandCenterSpecials_Slot2 = "1,1,0";
				
				break;
			case 2:
				for(int i=0; i<achiements.Length ; i++)
				{
				  AchievementsEarned_PerSlot3[i] = false;
				  AchievementsClaimed_PerSlot3[i] = false;
				}
				for (int i = 0; i < MAX_TOWER_COUNT; i++)
				{
                  Tower_Upgrades_Slot3[i] = 0;
				}

				for (int i = 0; i < MAX_TEAMS; i++)
				{
					SelectedCOs_Slot3[i] = i;
					SelectedMechs_Slot3[i] = i;
				}
				for (int i = 0; i < MAX_TOWER_COUNT; i++)
				{
					Upgrades_Slot3[i] = -1;
					TowerAttachmentsUnlocked_Slot3[i] = false;
				}
				for(int i=0; i<MAX_LEVEL_COUNT; i++)
				{
					Slot3Stars[i] = 0;
					NitrusAwardedFor20Herats_SLOT3[i] = false;
				}

                for (int i = 0; i < MAX_MAPS_IN_CAMPAIGN; i++)
                {
                    isMapLockAnimationPlayed_Slot3[i] = false;
                }
				
				for(int i=0; i<MAX_HERO_COUNT; i++)
				{
		            CO_UpgradeLevel_Slot3[i] = 0;
            
		            RIG_UpgradeLevel_Slot3[i] = 0;
            
		            ExperiencePoints_Slot3[i] = 0;
		            ExperienceLevel_Slot3[i] = 0;
		            
		            RIG_ATTRIB_UPGRADES_slot3[i]="0,0,0,0,0,0";
            
				}
				
                CommandCenterSpecials_Slot3 = "1,1,0";
				
				break;
		}
		// A SlotNumber outside 0 to 2 matches no case, so nothing above changes, and with the
		// three-element arrays the constructor creates, the first indexed write here throws
		// IndexOutOfRangeException.
		lastCutScenePlayed[SlotNumber]=0;
		isLastCutScenePlayed[SlotNumber]=false;
		LastLevelPlayed[SlotNumber] = 0;
		DifficultyMode[SlotNumber] = 1;
		Slots[SlotNumber]=false;
		GoldPerSlot[SlotNumber] = 0;
		MaxTimePlayed_Per_Slot[SlotNumber] = 0;
        lastLevelOpened[SlotNumber] = 0;
        
		is_Tute_RigRoomOpenedForFirstTimePerSlot[SlotNumber]= false;
		is_Tute_ShakthiUnlockedPerSlot[SlotNumber] = false;
		is_Tute_ShakthiSelectedPerSlot[SlotNumber] = false;
		is_Tute_ShakthiUpgradedPerSlot[SlotNumber] = false;
		is_Tute_CORoomOpenedFromRigRoomPerSlot[SlotNumber] = false;
		is_Tute_ArkoUnlockedPerSlot[SlotNumber] = false;
		is_Tute_ArkoSelectedPerSlot[SlotNumber] = false;
		is_Tute_RigRoomOpenedFromCORoomPerSlot[SlotNumber] = false;
		is_Tute_CORoomOpenedForFirstTimePerSlot[SlotNumber] = false;
		is_Tute_TowerUpgradesOpenedForFirstTimePerSlot[SlotNumber]=false;
		is_Tute_TowerIsUpgradedPerSlot[SlotNumber]=false;
		is_Tute_TowerAttachmentIsUnlockedPerSlot[SlotNumber]=false;
        is_Tute_SkilledMsgPerSlot[SlotNumber] = false;
		is_Tute_GoBackToCampaignPerSlot[SlotNumber]=false;
		is_Tute_CuffDeckerMsgShownFirstTime[SlotNumber] = false;
		
		// Every kill and build counter for this slot is zeroed, including the all-towers total.
		creepsKilledBy_All_Towers[SlotNumber] =  0;
		creepsKilledBy_ProtoLaser[SlotNumber] =  0;
		creepsKilledBy_HeatSeaker[SlotNumber] =  0;
		creepsKilledBy_EMVoid[SlotNumber] =  0;
		creepsKilledBy_DeathScouts[SlotNumber] =  0;
		creepsKilledBy_Snipers[SlotNumber] =  0;
		creepsKilledBy_Swammers[SlotNumber] = 0;
		creepsKilledBy_Ships[SlotNumber] =  0;
		creepsKilledBy_ImpactDrive[SlotNumber] =0;
		creepsKilledBy_Dozer[SlotNumber] = 0;
		creepsKilledBy_Hawkeye[SlotNumber] = 0;
		creepsKilledBy_Knuckles[SlotNumber] = 0;
		creepsKilledBy_Shakti[SlotNumber] = 0;
		creepsKilledBy_Thraxis[SlotNumber] = 0;
		creepsKilledBy_Urana[SlotNumber] = 0;
		totalTowersBuilt[SlotNumber] = 0;
		creepsInfoOpen[SlotNumber] = 0;
		
		
		// The whole shared string is reset, not only this slot's part of it.
		startAndEndNitrusRigRoom = "0,0|0,0|0,0";
		isAchievementReceived_PerSlot[SlotNumber] = false;
	}

	// This is a OLD reset.
	public void ResetPlayerSlotOLD(int SlotNumber)
	{
      // Clears only part of a slot compared with ResetPlayerSlot. It keeps achievements, hero
      // data, team selections, attachment flags, kill counters, cut-scene markers, lastLevelOpened
      // and the cuff-decker flag. Unlike ResetPlayerSlot, it also zeroes the shared Gems total,
      // which changes that total for every slot.
      Gems = 0;
      GoldPerSlot[SlotNumber] = 0;
      LastLevelPlayed[SlotNumber] = 0;
	  DifficultyMode[SlotNumber] = 1;
      Slots[SlotNumber]=false;
      MaxTimePlayed_Per_Slot[SlotNumber] = 0;

      is_Tute_RigRoomOpenedForFirstTimePerSlot[SlotNumber]= false;
      is_Tute_ShakthiUnlockedPerSlot[SlotNumber] = false;
      is_Tute_ShakthiSelectedPerSlot[SlotNumber] = false;
      is_Tute_ShakthiUpgradedPerSlot[SlotNumber] = false;
      is_Tute_CORoomOpenedFromRigRoomPerSlot[SlotNumber] = false;
      is_Tute_ArkoUnlockedPerSlot[SlotNumber] = false;
      is_Tute_ArkoSelectedPerSlot[SlotNumber] = false;
      is_Tute_RigRoomOpenedFromCORoomPerSlot[SlotNumber] = false;
      is_Tute_CORoomOpenedForFirstTimePerSlot[SlotNumber] = false;
      is_Tute_TowerUpgradesOpenedForFirstTimePerSlot[SlotNumber]=false;
      is_Tute_TowerIsUpgradedPerSlot[SlotNumber]=false;
      is_Tute_TowerAttachmentIsUnlockedPerSlot[SlotNumber]=false;
      is_Tute_SkilledMsgPerSlot[SlotNumber] = false;
      is_Tute_GoBackToCampaignPerSlot[SlotNumber]=false;
		
	  // Each case passes the slot's own arrays to the private helpers, which write through the
	  // array reference and so change the fields themselves.
	  switch(SlotNumber)
	  {
	    case 0:
	          ResetUpgrade_ForSlot(Upgrades_Slot1);
              Reset_Stars_For_Levels(Slot1Stars);
              CommandCenterSpecials_Slot1 = "1,1,0";
              for(int i = 0 ; i<MAX_TOWER_COUNT;i++)
              {
                 Tower_Upgrades_Slot1[i] = 0; 
              }
              
	      break;
	    case 1:
	          ResetUpgrade_ForSlot(Upgrades_Slot2);
              Reset_Stars_For_Levels(Slot2Stars);
              CommandCenterSpecials_Slot2 = "1,1,0";
              for(int i = 0 ; i<MAX_TOWER_COUNT;i++)
              {
                 Tower_Upgrades_Slot2[i] = 0; 
              }
	      break;
	    case 2:
	          ResetUpgrade_ForSlot(Upgrades_Slot3);
              Reset_Stars_For_Levels(Slot3Stars);
              CommandCenterSpecials_Slot3 = "1,1,0";
              for(int i = 0 ; i<MAX_TOWER_COUNT;i++)
              {
                 Tower_Upgrades_Slot3[i] = 0; 
              }
	      break;
	  }
	  
	}
	
	/// <summary>
	/// The loop runs to MAX_TOWER_COUNT, not slotUpgrade.Length, so the array passed in must hold
	/// at least six entries. The int[] argument type is what selects this overload over the public
	/// int one.
	/// </summary>
	private void ResetUpgrade_ForSlot(int[] slotUpgrade)
	{
		for (int i = 0; i < MAX_TOWER_COUNT;i++)
      	{
          slotUpgrade[i] = -1;
      	}
	}
	/// <summary>
	/// Sets the first MAX_LEVEL_COUNT (22) entries to 0; a shorter array throws
	/// IndexOutOfRangeException.
	/// </summary>
	private void Reset_Stars_For_Levels(int[] LevelStars)
	{
		for (int i = 0; i < MAX_LEVEL_COUNT; i++)
      	{
          LevelStars[i] = 0;
      	}
	}
	
	// 0: Slot1,   1: Slot2,  2:Slot3
	public void ResetUpgrade_ForSlot(int slotNum)
	{
		// Holds a reference to the chosen field's array, so the loop below changes that field
		// directly. Any slotNum other than 0, 1 or 2 leaves the reference null, and the first
		// write throws NullReferenceException.
		int[] Upgrades_Slot=null;
		
		switch(slotNum)
		{
			case 0: Upgrades_Slot = Upgrades_Slot1;
			break;
			
			case 1: Upgrades_Slot = Upgrades_Slot2;
			break;
			
			case 2: Upgrades_Slot = Upgrades_Slot3;
			break;
		}
		
		// Every entry gets -1, the same starting value the constructor and ResetPlayerSlot use.
		for (int i = 0; i < MAX_TOWER_COUNT;i++)
      	{
          Upgrades_Slot[i] = -1;
      	}
	}
	
	/// <summary>
	/// A formatter calls this when saving. Every field is added under a key spelled exactly like
	/// the field name, and arrays and strings are added whole. Each key here must match the one the
	/// two-argument constructor reads, character for character, or loading fails.
	/// </summary>
	public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
        info.AddValue("isGameUnlocked", this.isGameUnlocked);
		
		info.AddValue("purchasedFullGame_option1", this.purchasedFullGame_option1);
		info.AddValue("purchasedFullGameWithAdvancedTowers250Nitrus_option2", this.purchasedFullGameWithAdvancedTowers250Nitrus_option2);
     	info.AddValue("purchasedFullGameWithAdvancedTowers3COs750Nitrus_option3", this.purchasedFullGameWithAdvancedTowers3COs750Nitrus_option3);
		info.AddValue("puchased3TeamsOptions", this.puchased3TeamsOptions);

		
		// Cut-scene markers are saved at their current length, as are all the other arrays.
		info.AddValue("lastCutScenePlayed", this.lastCutScenePlayed);
		info.AddValue("isLastCutScenePlayed", this.isLastCutScenePlayed);
		
		info.AddValue("Gems", this.Gems);
        info.AddValue("GoldPerSlot", this.GoldPerSlot);
        info.AddValue("LastLevelPlayed", this.LastLevelPlayed);
	    info.AddValue("Slots", this.Slots);
	    info.AddValue("Slot1Stars", this.Slot1Stars);
        info.AddValue("Slot2Stars", this.Slot2Stars);
        info.AddValue("Slot3Stars", this.Slot3Stars);
        info.AddValue("DifficultyMode", this.DifficultyMode);
        info.AddValue("Upgrades_Slot1", this.Upgrades_Slot1);
        info.AddValue("Upgrades_Slot2", this.Upgrades_Slot2);
        info.AddValue("Upgrades_Slot3", this.Upgrades_Slot3);
        info.AddValue("isMusicOn", this.isMusicOn);
        info.AddValue("isSoundOn", this.isSoundOn);
        info.AddValue("SelectedCOs_Slot1", this.SelectedCOs_Slot1);
        info.AddValue("SelectedCOs_Slot2", this.SelectedCOs_Slot2);
        info.AddValue("SelectedCOs_Slot3", this.SelectedCOs_Slot3);
        info.AddValue("SelectedMechs_Slot1", this.SelectedMechs_Slot1);
        info.AddValue("SelectedMechs_Slot2", this.SelectedMechs_Slot2);
        info.AddValue("SelectedMechs_Slot3", this.SelectedMechs_Slot3);
        info.AddValue("CO_UpgradeLevel_Slot1", this.CO_UpgradeLevel_Slot1);
		info.AddValue("CO_UpgradeLevel_Slot2", this.CO_UpgradeLevel_Slot2);
		info.AddValue("CO_UpgradeLevel_Slot3", this.CO_UpgradeLevel_Slot3);
		
		info.AddValue("RIG_UpgradeLevel_Slot1", this.RIG_UpgradeLevel_Slot1);
        info.AddValue("RIG_UpgradeLevel_Slot2", this.RIG_UpgradeLevel_Slot2);
        info.AddValue("RIG_UpgradeLevel_Slot3", this.RIG_UpgradeLevel_Slot3);
        
        
        info.AddValue("RIG_ATTRIB_UPGRADES_slot1", this.RIG_ATTRIB_UPGRADES_slot1);
        info.AddValue("RIG_ATTRIB_UPGRADES_slot2", this.RIG_ATTRIB_UPGRADES_slot2);
        info.AddValue("RIG_ATTRIB_UPGRADES_slot3", this.RIG_ATTRIB_UPGRADES_slot3);
		
		info.AddValue("ExperiencePoints_Slot1", this.ExperiencePoints_Slot1);
		info.AddValue("ExperiencePoints_Slot2", this.ExperiencePoints_Slot2);
		info.AddValue("ExperiencePoints_Slot3", this.ExperiencePoints_Slot3);
		
		info.AddValue("ExperienceLevel_Slot1", this.ExperienceLevel_Slot1);
        info.AddValue("ExperienceLevel_Slot2", this.ExperienceLevel_Slot2);
        info.AddValue("ExperienceLevel_Slot3", this.ExperienceLevel_Slot3);
        // The purchased lists go in as plain strings, including an empty string for a save with no
        // purchases.
        info.AddValue("puchasedCOs", this.puchasedCOs);
        info.AddValue("puchasedMechs", this.puchasedMechs);
		
		info.AddValue("MaxTimePlayed_Per_Slot", this.MaxTimePlayed_Per_Slot);
		
		info.AddValue("lastLevelOpened", this.lastLevelOpened);
		
		info.AddValue("Tower_Upgrades_Slot1", this.Tower_Upgrades_Slot1);
		info.AddValue("Tower_Upgrades_Slot2", this.Tower_Upgrades_Slot2);
		info.AddValue("Tower_Upgrades_Slot3", this.Tower_Upgrades_Slot3);
		
		info.AddValue("TowerAttachmentsUnlocked_Slot1", this.TowerAttachmentsUnlocked_Slot1);
		info.AddValue("TowerAttachmentsUnlocked_Slot2", this.TowerAttachmentsUnlocked_Slot2);
		info.AddValue("TowerAttachmentsUnlocked_Slot3", this.TowerAttachmentsUnlocked_Slot3);
		
		info.AddValue("CommandCenterSpecials_Slot1",this.CommandCenterSpecials_Slot1);
		info.AddValue("CommandCenterSpecials_Slot2",this.CommandCenterSpecials_Slot2);
		info.AddValue("CommandCenterSpecials_Slot3",this.CommandCenterSpecials_Slot3);

        info.AddValue("is_Tute_RigRoomOpenedForFirstTimePerSlot", this.is_Tute_RigRoomOpenedForFirstTimePerSlot);
        info.AddValue("is_Tute_ShakthiUnlockedPerSlot", this.is_Tute_ShakthiUnlockedPerSlot);
        info.AddValue("is_Tute_ShakthiSelectedPerSlot", this.is_Tute_ShakthiSelectedPerSlot);
        info.AddValue("is_Tute_ShakthiUpgradedPerSlot", this.is_Tute_ShakthiUpgradedPerSlot);
        info.AddValue("is_Tute_CORoomOpenedFromRigRoomPerSlot", this.is_Tute_CORoomOpenedFromRigRoomPerSlot);
        info.AddValue("is_Tute_ArkoUnlockedPerSlot", this.is_Tute_ArkoUnlockedPerSlot);
        info.AddValue("is_Tute_ArkoSelectedPerSlot", this.is_Tute_ArkoSelectedPerSlot);
        info.AddValue("is_Tute_RigRoomOpenedFromCORoomPerSlot", this.is_Tute_RigRoomOpenedFromCORoomPerSlot);
        info.AddValue("is_Tute_CORoomOpenedForFirstTimePerSlot", this.is_Tute_CORoomOpenedForFirstTimePerSlot);
        info.AddValue("is_Tute_TowerUpgradesOpenedForFirstTimePerSlot", this.is_Tute_TowerUpgradesOpenedForFirstTimePerSlot);
        info.AddValue("is_Tute_SkilledMsgPerSlot", this.is_Tute_SkilledMsgPerSlot);
        info.AddValue("is_Tute_TowerIsUpgradedPerSlot", this.is_Tute_TowerIsUpgradedPerSlot);
        info.AddValue("is_Tute_TowerAttachmentIsUnlockedPerSlot", this.is_Tute_TowerAttachmentIsUnlockedPerSlot);
        info.AddValue("is_Tute_GoBackToCampaignPerSlot", this.is_Tute_GoBackToCampaignPerSlot);
        
        info.AddValue("NitrusDoublerOn", this.NitrusDoublerOn);
        info.AddValue("NitrusCollecterOn", this.NitrusCollecterOn);
        // The achievement arrays are written at their current length, which after loading may be
        // longer than the enum, because the loading code never shrinks them.
        info.AddValue("AchievementsClaimed_PerSlot1", this.AchievementsClaimed_PerSlot1);
		info.AddValue("AchievementsClaimed_PerSlot2", this.AchievementsClaimed_PerSlot2);
		info.AddValue("AchievementsClaimed_PerSlot3", this.AchievementsClaimed_PerSlot3);
		info.AddValue("AchievementsEarned_PerSlot1", this.AchievementsEarned_PerSlot1);
		info.AddValue("AchievementsEarned_PerSlot2", this.AchievementsEarned_PerSlot2);
		info.AddValue("AchievementsEarned_PerSlot3", this.AchievementsEarned_PerSlot3);
		
		// The kill and build counters are saved as three-entry arrays, one entry per slot.
		info.AddValue("creepsKilledBy_All_Towers",this.creepsKilledBy_All_Towers);
		info.AddValue("creepsKilledBy_ProtoLaser",this.creepsKilledBy_ProtoLaser);
		info.AddValue("creepsKilledBy_HeatSeaker",this.creepsKilledBy_HeatSeaker);
		info.AddValue("creepsKilledBy_EMVoid",this.creepsKilledBy_EMVoid);
		info.AddValue("creepsKilledBy_DeathScouts",this.creepsKilledBy_DeathScouts);
		info.AddValue("creepsKilledBy_Snipers",this.creepsKilledBy_Snipers);
		info.AddValue("creepsKilledBy_Swammers",this.creepsKilledBy_Swammers);
     	info.AddValue("creepsKilledBy_Ships",this.creepsKilledBy_Ships);
       	info.AddValue("creepsKilledBy_ImpactDrive",this.creepsKilledBy_ImpactDrive);
       	info.AddValue("creepsKilledBy_Dozer",this.creepsKilledBy_Dozer);
       	info.AddValue("creepsKilledBy_Hawkeye",this.creepsKilledBy_Hawkeye);
       	info.AddValue("creepsKilledBy_Knuckles",this.creepsKilledBy_Knuckles);
       	info.AddValue("creepsKilledBy_Shakti",this.creepsKilledBy_Shakti);
       	info.AddValue("creepsKilledBy_Thraxis",this.creepsKilledBy_Thraxis);
       	info.AddValue("creepsKilledBy_Urana",this.creepsKilledBy_Urana);
       	info.AddValue("totalTowersBuilt",this.totalTowersBuilt);
       	info.AddValue("creepsInfoOpen",this.creepsInfoOpen);
		
		// The shared string is saved as one value for all three slots.
		info.AddValue("startAndEndNitrusRigRoom", this.startAndEndNitrusRigRoom);
		
		info.AddValue("NitrusAwardedFor20Herats_SLOT1", this.NitrusAwardedFor20Herats_SLOT1);
	    info.AddValue("NitrusAwardedFor20Herats_SLOT2", this.NitrusAwardedFor20Herats_SLOT2);
	    info.AddValue("NitrusAwardedFor20Herats_SLOT3", this.NitrusAwardedFor20Herats_SLOT3);
		
		   info.AddValue("isMapLockAnimationPlayed_Slot1", this.isMapLockAnimationPlayed_Slot1);
	       info.AddValue("isMapLockAnimationPlayed_Slot2", this.isMapLockAnimationPlayed_Slot2);
	       info.AddValue("isMapLockAnimationPlayed_Slot3", this.isMapLockAnimationPlayed_Slot3);
		   // The whole-save animation flag is written among the per-slot arrays; this does not
		   // matter because keys, not positions, are used to read values back.
		   info.AddValue("isGameUnlockAnimationPlayed", this.isGameUnlockAnimationPlayed);
           info.AddValue("is_Tute_CuffDeckerMsgShownFirstTime", this.is_Tute_CuffDeckerMsgShownFirstTime);

		// This key is written last; the constructor reads it by the same name.
		info.AddValue("isAchievementReceived_PerSlot", this.isAchievementReceived_PerSlot);
    }
	
	
}
