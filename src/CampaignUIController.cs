/*
 * Runs the campaign map screen for the current save slot. Start caches the application and data
 * managers, then InitializeUI shows map points up to the last level played, along with the star
 * total, nitrous count, sound and music checkboxes and the highlighted difficulty button. Handlers
 * that take the pressed button open a level's detail panel, change difficulty or load the chosen
 * level, and the current level index is shared between DisplayLevelUI and StartLevel. Other
 * handlers load other scenes or write the sound and music settings back to the data manager.
 */
using UnityEngine;

public class CampaignUIController : SlotInfo
{
	
	public GameObject LevelUI_Grp;
	public GameObject MapPoints_Grp;
	public GameObject Back_Btn;
	
	public UILabel  Desciption_Lbl;
	public UISprite Level_Display;
	public UICheckbox[] Stars;
	public UILabel Difficulty_Lbl;
	public UILabel StarsCollected_Lbl;
	public UILabel LevelName;
    
	public Camera GUIcam;
	
	public UICheckbox ChkSound;
	public UICheckbox ChkMusic;
	
	int currentLevel;
	
	int LevelsCompleted;
	
	int starTotal;
	int[] levelStarInfo;
	
	ApplicationManager _appManager;
	DataManager _dataManager;
	
    public GameObject gridBox;
    public UIGrid      GridPanel;
	int yVal=-64;
	int gap = 64;
	
	int xVal;
	float curTime;
	GameObject[] arr = new GameObject[204];
    int randVal;
	GameObject randObj;

    public UISprite[]  DarkOverlay;
    public GameObject PlayButton;
    public UILabel lblNitrus;
    public UIButton[] modes;
	
	
	/// <summary>
	/// Draws a button at the top-left on every GUI pass; pressing it loads the "loading" scene.
	/// </summary>
	void OnGUI()
	{
		if(GUI.Button(new Rect(30,30,120,40),"Load "))
        {
            Application.LoadLevel("loading");
        }
	}

	

	// Use this for initialization
	void Start () 
	{
		_appManager = ApplicationManager.current;
		_dataManager= _appManager.dataManager;
		InitializeUI();
		curTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}


    void InitializeUI()
    {
        NGUITools.SetActive(LevelUI_Grp, false);
        NGUITools.SetActive(MapPoints_Grp, true);
        NGUITools.SetActive(Back_Btn, true);

        // Used as the highest zero-based map index that is unlocked; the map and the Play button
        // both compare against it.
        LevelsCompleted = _dataManager.LastLevelPlayed_OnSlot;
        Debug.Log("Level Completed : " + LevelsCompleted);
        starTotal = _dataManager.GetTotalStarsOnSlot();
        ApplicationManager.difficulty = (ApplicationManager.GAME_DIFFICULTY)(_dataManager.GameDifficulty);
        // Shown with two digits, e.g. 5 becomes "05".
        StarsCollected_Lbl.text = starTotal.ToString("D2");
        DisplayMapPoints();

        ChkSound.isChecked = _dataManager.SoundToggle;
        ChkMusic.isChecked = _dataManager.MusicToggle;

        lblNitrus.text = ApplicationManager.current.dataManager.NitrousPerSlot.ToString("D2");

        // The saved difficulty indexes the mode buttons directly, so it must lie within the modes
        // array.
        int mode = ApplicationManager.current.dataManager.GameDifficulty;
        ((UISprite)modes[mode].transform.FindChild("Background").GetComponent<UISprite>()).color = new Color(0.0f, 0.329f, 1, 1);
        modes[mode].defaultColor = new Color(0.0f, 0.329f, 1, 1);
        modes[mode].hover = new Color(0.0f, 0.329f, 1, 1);

    }

	void DisplayMapPoints()
	{
        int Count = MapPoints_Grp.transform.childCount ;
        levelStarInfo = _dataManager.GetStarsOnSlot();

        for (int i = 0; i < Count; i++)
        {
            // With LevelsCompleted = 2, map children 0, 1 and 2 are shown and marked complete, and
            // later children are hidden.
            if (i <= LevelsCompleted)
            {
                NGUITools.SetActive(MapPoints_Grp.transform.GetChild(i).gameObject, true);
                UIImageButton mapPointBtn = MapPoints_Grp.transform.GetChild(i).gameObject.GetComponentInChildren<UIImageButton>();
                if (mapPointBtn)
                {
                    mapPointBtn.target.spriteName = "BOX_Level_complete";
                    mapPointBtn.normalSprite = "BOX_Level_complete";
                    mapPointBtn.target.MakePixelPerfect();
                }
                MapPointAchievments mapPointAchvmts = MapPoints_Grp.transform.GetChild(i).gameObject.GetComponentInChildren<MapPointAchievments>();
                if (mapPointAchvmts)
                {
                    mapPointAchvmts.SetAchievements(i);
                }
                // DarkOverlay is indexed in step with the map children, so it needs an entry for
                // every unlocked index.
                NGUITools.SetActive(DarkOverlay[i].gameObject, false);
            }
            else
            {
                NGUITools.SetActive(MapPoints_Grp.transform.GetChild(i).gameObject, false);
            }
        }

    }

    /// <summary>
    /// Only 0, 1 and 2 set a label; other values leave the label as it was. When setMode is true
    /// the value is also saved as the slot's difficulty.
    /// </summary>
    void Display_GameMode(int _mode, bool setMode = false)
    {
        switch (_mode )
        {
            case 0:
                Difficulty_Lbl.text = "EASY";
                break;
            case 1:
                Difficulty_Lbl.text = "NORMAL";
                break;
            case 2:
                Difficulty_Lbl.text = "HARD";
                break;
        }
        if (setMode)
        {
            _dataManager.GameDifficulty = _mode ;
        }
    }
	void DisplayLevelUI(int LevelNo)
	{
		NGUITools.SetActive(Back_Btn,false);
		NGUITools.SetActive(LevelUI_Grp,true);
        // Level numbers are one-based, while currentLevel and the description, name and star
        // arrays are zero-based.
        currentLevel =( LevelNo-1);
        Debug.Log("currentLevel : " +currentLevel);
        // Play is hidden for levels past the last unlocked index.
        if (currentLevel > LevelsCompleted)
        {
            PlayButton.SetActive(false);
        }
        else
        {
            PlayButton.SetActive(true);
        }
		Desciption_Lbl.text=Description[LevelNo-1];
        Level_Display.spriteName = "Level" + LevelNo.ToString("D2");
		LevelName.text=LevelNames[LevelNo-1].ToUpper();
		for(int i=0; i< Stars.Length; i++)
		{
			// A level with 2 stored stars checks the first two star boxes and clears the rest.
			if(i<levelStarInfo[LevelNo-1])
			{
				Stars[i].isChecked=true;
			}
			else
			{
				Stars[i].isChecked=false;
			}
		}
        Display_GameMode((int)ApplicationManager.difficulty, false);
	}
	
	void StartLevel(GameObject button)
	{
		ApplicationManager.CurrentLevel = currentLevel;
		ApplicationManager.NumerOfTeamsAllowed = ApplicationManager.TeamsAllowedPerLevel[currentLevel];
		// Converts back to one-based for the scene name, e.g. currentLevel 6 loads "Level_#7".
		string levelName = "Level_#" + (currentLevel + 1);
		Application.LoadLevel(levelName);
	}
	
	void Show_LevelDescription(GameObject button)
	{
        // The parent object's name must be "Level" plus two digits, e.g. "Level07" parses to 7.
        int i = int.Parse(button.transform.parent.gameObject.name.Substring("Level".Length, 2));
        Debug.Log(i);
        DisplayLevelUI(i);
	}
	
    void SetGameMode(GameObject button)
    {
        ResetModes();
        
         int mode=ApplicationManager.current.dataManager.GameDifficulty;

        // The button name must be "Mode" plus one digit, e.g. "Mode2" selects index 2 (HARD).
        int btn= int.Parse(button.name.Substring("Mode".Length, 1));

                    ((UISprite)modes[btn].transform.FindChild("Background").GetComponent<UISprite>()).color = new Color(0.0f, 0.329f, 1, 1);
                    modes[btn].defaultColor = new Color(0.0f, 0.329f, 1, 1);
                    modes[btn].hover = new Color(0.0f, 0.329f, 1, 1);
                    ApplicationManager.current.dataManager.GameDifficulty = btn;
                    ApplicationManager.difficulty = (ApplicationManager.GAME_DIFFICULTY)btn;
                    Display_GameMode(btn, true);

       

    }
  void ResetModes()
    {
        // Resets exactly three buttons, so modes needs at least three entries.
        for (int i = 0; i < 3; i++)
        {
            ((UISprite)modes[i].transform.FindChild("Background").GetComponent<UISprite>()).color = new Color(0.059f, 0.059f, 0.059f, 1.0f);
            modes[i].defaultColor = new Color(0.059f, 0.059f, 0.059f, 1.0f);
            modes[i].hover = new Color(0.059f, 0.059f, 0.059f, 1.0f);
        }
    }
	void CancelBtnMsg()
	{
		// Cancelling reruns the full setup, which hides the level panel and rebuilds the map from
		// saved data.
		InitializeUI();
	}
	
	void BackBtnMsg()
	{
		//Go back to home
		Application.LoadLevel("MainMenu01");
	}
	
	protected void SetSoundToggle()
	{
        // Writes only when the checkbox differs from the saved value, and does nothing before
        // Start has cached the data manager.
        if (_dataManager != null && _dataManager.SoundToggle != ChkSound.isChecked)
        {
            _dataManager.SoundToggle = ChkSound.isChecked;
        }
	}

    protected void SetMusicToggle()
	{
        if (_dataManager != null && _dataManager.MusicToggle != ChkMusic.isChecked)
        {
            _dataManager.MusicToggle = ChkMusic.isChecked;
        }

	}
	
	protected void OpenUpgrades()
	{
		Application.LoadLevel("Upgrades01");
	}
	
	protected void SetData()
	{
		
	}
	
	protected void LoadHeroRoom()
	{
		Application.LoadLevel("co_GUI");
	}	
	
	protected void LoadHeroRoom2()
	{
		Application.LoadLevel("OfficersDen");
	}
}
