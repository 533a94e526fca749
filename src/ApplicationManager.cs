/*
 * Holds game-wide state as statics behind one persistent MonoBehaviour: per-level tables indexed
 * by the zero-based CurrentLevel (start coins, hearts, teams, invincibility duration, allowed
 * towers), the experience curve, and the current slot and difficulty. Awake reads the OpenGL ES
 * major version and the screen size for every instance. It then keeps only the first instance as
 * current and destroys later ones, so other scripts reach it through ApplicationManager.current.
 * Start copies the team count for whichever level is current at that moment. The experience
 * helpers and device queries work any time after Awake.
 */
using UnityEngine;
using System;

public class ApplicationManager : MonoBehaviour {

	//**************** ENUM ***********************
	
	public enum GAME_SLOTS
	{
		/// <summary>
		/// NO_SLOT is -1, so the real slots start at 0 and can serve as zero-based indices.
		/// </summary>
		NO_SLOT = -1,
		SLOT1 = 0,
		SLOT2,
		SLOT3
	}

	public enum GAME_DIFFICULTY
	{
		EASY = 0,
		NORMAL = 1,
		HARD = 2
	}
	

	public const int MAX_LEVLS_IN_FIRST_CHAPTER = 22;

	public enum HERO_TYPE
	{
		CO = 0,
		RIGG
	}
	
	public enum TOWER_TYPE
	{
		Tower1 = 0,
		Tower2 = 1,
		Tower3 = 2,
		Tower4 = 3
	}
	
	public enum UnitProperyType
	{
		Player = 0,
		Creep = 1,
		Tower = 2
	}

	public static int CurrentLevel = 0;
	
	public static bool StartLevel = false;
	
	
	public static ApplicationManager current;
	
	/// <summary>
	/// Each per-level table here has 25 entries, one for each level index from 0 to 24. A
	/// CurrentLevel outside that range makes lookups such as Start and AllowedTowerType throw
	/// IndexOutOfRangeException.
	/// </summary>
	public static int[] LevelStartCoins = { 660, 750, 900, 1200, 600,  1200, 1200, 1200, 1200, 1200,
	                                        1200, 1200, 1200, 1200, 1200,  1200, 1200, 1200, 1200, 1200,
	                                        1200, 1200, 1200, 1200, 1200 };
		
	public static int[] LevelStartHearts = { 20, 20, 20, 20, 20,  20, 20, 20, 20, 20,
			                                  20, 20, 20, 20, 20,  20, 20, 20, 20, 20,
			                                  20, 12, 20, 20, 20 };

	public static int[] TeamsAllowedPerLevel = { 1, 1, 1, 1, 3,  3, 1, 1, 3, 2,
	                                                2, 3, 2, 3, 2,  2, 2, 3, 2, 3,
	                                                3, 3, 2, 2, 2 };

	public static int[] invincibleDurationPerLevel = { 150, 150, 150, 150, 150,  5, 150, 150, 150, 150,
	                                                   150, 150, 150, 150, 150,  150, 150, 150, 150, 150,
	                                                   150, 150, 150, 150, 150 };

	/// <summary>
	/// Holds 100 entries, one for each experience level index from 0 to 99.
	/// GetMaxExperienceForLevel reads one entry and GetMaxExperiencePoints sums a prefix.
	/// </summary>
	public static int[] ExperienceLevel = { 25, 25, 50, 50, 75, 75, 100, 100, 200, 200,
	                                             25, 25, 50, 50, 75, 75, 100, 100, 200, 200,
	                                            25, 25, 50, 50, 75, 75, 100, 100, 200, 200,
	                                            25, 25, 50, 50, 100, 100, 200, 200, 300, 300,
	                                            25, 25, 50, 50, 100, 100, 200, 200, 300, 300,
	                                            50, 50, 100, 100, 150, 150, 200, 200, 300, 300,
	                                            50, 50, 100, 100, 150, 150, 200, 200, 300, 300,
	                                            50, 50, 100, 100, 200, 200, 300, 300, 400, 400,
	                                            50, 50, 100, 100, 200, 200, 300, 300, 400, 400,
	                                            75, 75, 150, 150, 250, 250, 350, 350, 450, 500 };

	
	/// <summary>
	/// Each entry is a comma-separated list of number|number pairs. Levels 1 to 5 put a space after
	/// each comma and later levels do not, so anything that reads these strings has to accept both
	/// forms.
	/// </summary>
	public static string[] LevelAllowedTowers_NormalCampaign = {"1|1, 2|1, 3|1, 6|1",   //Level 1
																"1|3, 2|3, 3|3, 4|3, 6|1",   //Level 2
		                                                        "1|6, 2|6, 3|6, 4|6, 5|6, 6|6",   //Level 3
	                                                            "1|7, 2|7, 3|7, 4|7, 5|7, 6|7",   //Level 4
																"1|7, 2|7, 3|7, 4|7, 5|7, 6|7", //Level 5
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 6
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 7
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 8
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 9
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 10
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 11
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 12
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 13
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 14
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 15
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 16
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 17
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 18
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 19
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 20
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 21
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 22
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 23
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7",    //Level 24
		                                                        "1|7,2|7,3|7,4|7,5|7,6|7"     //Level 25
	};
	
	
	public static int Gold = 0;
	
	
	public static GAME_SLOTS CurrentSlot;
	
	public static GAME_SLOTS slot;
	
	public static GAME_DIFFICULTY difficulty;
	
	private WaveManager waveManager;
	
	public DataManager dataManager;

	private int enemyTotalForLevel;
	
	public static bool isChapterSelected = false;
	
	public PlayerData currentSlotData;
	
	public static int StarsTotalForSlot = 0;
	
	public static int MAX_LEVELS_AVAILABLE_DLC1 = 3;
	
	public static bool IS_DLC1_SELECTED = false;
	
	public static int MAX_MAPS_IN_CAMPAIGN_DLC1 = 3;
	
	public static bool isBossBattle = false;
	
	public int Hearts = 0;
	
	public static int NumerOfTeamsAllowed = 0;
	
	public static string AllowedTowerType
	{
		get{ 
			return LevelAllowedTowers_NormalCampaign[ApplicationManager.CurrentLevel];
		}
	}
	
	
	
	
	public bool isSoundOn = false;
	
	public bool isComingFromCampaign = false;
	public bool isComingFromRigRoom = false;
	
	private int OpenGL_ES_Version = 0;
	private bool smallDevice = false;
	
	public bool zoomAllowed;
	
	// Use this for initialization
	void Awake() { 
	
		// Takes the single character at index 10 of the version string, which for a string such as
		// "OpenGL ES 2.0" is the major digit; a shorter string or a non-digit there throws. This
		// and the device-size step run before the singleton check, so a duplicate does them too
		// before it is destroyed.
		OpenGL_ES_Version = int.Parse(SystemInfo.graphicsDeviceVersion.Substring(10,1));
		
		CalculateDeviceSize();
		
		if(current != null && current != this) // Prerequisites to check for singleton
		{
			// Removes the duplicate's whole GameObject, and the return keeps it from reaching
			// DontDestroyOnLoad or replacing current.
			Destroy(this.gameObject);
			return;
			
		}
		else
		{
			
			// Only the kept instance clears the current slot, level and stars; a duplicate woken
			// by a later load of its scene leaves them as they are.
			CurrentSlot = GAME_SLOTS.NO_SLOT;
			
			CurrentLevel = 0;
			
			StarsTotalForSlot = 0;
			
			// Keeps this object across scene loads, so current stays valid for the audio scripts
			// and others that read ApplicationManager.current.dataManager.
			DontDestroyOnLoad(this.gameObject);
			current=this;
		}
		
	}	
	
	// Use this for initialization
	void Start () {
		
		// Start runs only once per instance, so a later change of CurrentLevel does not update
		// NumerOfTeamsAllowed here.
		NumerOfTeamsAllowed = TeamsAllowedPerLevel[CurrentLevel];
	}
	
	/// <summary>
	/// Sums the first currentlevel entries of ExperienceLevel, capped at all 100. For example, 3
	/// gives 25 + 25 + 50 = 100, and 0 or a negative value gives 0.
	/// </summary>
	public int GetMaxExperiencePoints( int currentlevel ){
		
		int total = 0;
		
		if(currentlevel > ExperienceLevel.Length)
			currentlevel = ExperienceLevel.Length;
		
		for(int i = 0; i < currentlevel; i++){
			total += ExperienceLevel[i];
		}
		
		return total;
	}
	
	// Update is called once per frame
	//*************************  THE UPDATE METHOD ***********************************
	void Update () {
	}
	
	/// <summary>
	/// Past the end of the table the requirement grows linearly from the last entry: level 120
	/// gives 500 + 120 * 2 = 740, while level 99 returns the table's 500 directly. A negative level
	/// throws.
	/// </summary>
	public static int GetMaxExperienceForLevel( int currentLevel )
	{
		
		int maxExperience = 0;
		
		if( currentLevel >= ExperienceLevel.Length )
		{
			maxExperience = ExperienceLevel[ExperienceLevel.Length - 1] + (currentLevel * 2);
			
		}    
		else
		{
			
			maxExperience = ExperienceLevel[currentLevel];
			
		} 
		
		return maxExperience;
		
	}
	
	/// <summary>
	/// Any exception from dataManager.Load is logged and swallowed, which leaves currentSlotData as
	/// it was.
	/// </summary>
	private void LoadSlotData () {
		
		
		
		try
		{
			
			dataManager.Load(false);
			
			currentSlotData = dataManager.CurrentSlotData;
			
		}
		catch(Exception)
		{
			
			Debug.Log("ApplicationManager Load SlotData");
			
		}
	}

	/// <summary>
	/// Converts the pixel diagonal to inches using the reported dpi. For example, 1920 x 1080 at
	/// 400 dpi gives about 2203 px / 400 = 5.5 in, which counts as small under the 6.75 in cutoff.
	/// A dpi of 0 marks the device as not small.
	/// </summary>
	private void CalculateDeviceSize()
	{
		float diagonal = Mathf.Sqrt(Screen.width*Screen.width + Screen.height*Screen.height);
		float diagonalInches = 0;
		if(Screen.dpi != 0)
		{
			diagonalInches = diagonal / Screen.dpi;
		
			if(diagonalInches <= 6.75f && diagonalInches > 0)
			{
				smallDevice = true;
			}
			else
			{
				smallDevice = false;
			}
		}else
		{
			diagonalInches = 0;
			smallDevice = false;
		}
	}
	
	public bool isSmallDevice
	{
		get{return smallDevice;}
	}
	
	public int EnemyCountForLevel
	{
		get { return enemyTotalForLevel; }
		
		set{ this.enemyTotalForLevel = value; }
	}
	
	
	/// <summary>
	/// Returns the "LOW_" prefix when the parsed OpenGL ES major version is below 3, and an empty
	/// string otherwise.
	/// </summary>
	public string GetPrefixFor_iPad2_iPadMini()
	{
		if(OpenGL_ES_Version < 3)
		{
			return "LOW_";
		}
		
		return string.Empty;
	}
	
	
}
