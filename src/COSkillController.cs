/*
 * Drives one team's commanding-officer (CO) HUD panel. Start picks the team's CO id, either from
 * the coList of a tagged special-mission object or from the data manager's CO team array, and
 * fills in the level, name and portrait sprites. Outside callers then push updates:
 * UpdateSkillValue fills the experience bar, UpdateCOStatus swaps the panel between alive and
 * dead, and SelectCORig highlights this panel. While a respawn is pending, Update animates the
 * countdown slider each frame and restores the portrait once the respawn time has passed.
 */
using UnityEngine;



public class COSkillController : MonoBehaviour {

    public UILabel SkillLevel;
    public UILabel COName;
    public UISlider SkillIndicator;
    public UISlider HealthMeter;
    public GameObject COHolder;
    public GameObject COSelectionBorder;
    /// <summary>
    /// CO ids indexed by team; Start reads entry TeamID, so TeamID must be a valid index into this
    /// array.
    /// </summary>
    int[] teamsCO;

    float ratio;
    float val;
    public int TeamID;
    public int currentLevel;
    public UISlider COAlive;
    public UISprite COActive;
    public UISprite COActiveBackground;
    public UISprite COActiveForground;
    float progressbarSize=123;
    float maxExperienceAmount;
    float maxRespawnTime;
    float currentTime;

    bool isRespawn;
    float RespawnRatio;
    UISprite COImage;

	// Use this for initialization
	void Start () {

        // If a tagged special-mission CO list exists it is used; otherwise the saved CO team array
        // is.
        if (GameObject.FindGameObjectWithTag("tag_SpecialMissionRIgCOList"))
        {
            SpecialMissionRigCOList parent_Object = GameObject.FindGameObjectWithTag("tag_SpecialMissionRIgCOList").GetComponent<SpecialMissionRigCOList>();
            teamsCO = parent_Object.coList;
        }
        else
        {
            teamsCO = ApplicationManager.current.dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.CO);

        }


        // Experience level is looked up by the CO id, not by the team slot.
        currentLevel = ApplicationManager.current.dataManager.GetExperienceLevel(teamsCO[TeamID]);
        
        maxExperienceAmount = ApplicationManager.GetMaxExperienceForLevel(currentLevel);

        HealthMeter.sliderValue = 1.0f;

        int coID = teamsCO[TeamID];

        // Column 0 of the CO attribute table goes through the SetCOName setter, which may shorten
        // it before it reaches the label.
        SetCOName =COinfo.CO_Attrs[coID,0] ;
        COImage = COHolder.GetComponent<UISprite>();
        COImage.spriteName = HUDUIController.COSpriteNames[coID];

        COActiveBackground.spriteName = HUDUIController.COSpriteNames[coID];

        COActiveForground.spriteName = HUDUIController.COSpriteNames[coID];
	}

    public void UpdateSkillValue(bool isLevelChanged,float experienceAmount,float maxExperienceAmount,int currentlevel)
    {
        // The bar is experience divided by the maximum, e.g. 50 of 200 gives ratio 0.005 and a
        // slider value of 0.25.
        ratio = 1.0f / maxExperienceAmount;
        if (isLevelChanged)
        {
            ratio = 1.0f / maxExperienceAmount;
        }
        val =( experienceAmount) *ratio ;
        SkillIndicator.sliderValue = val;
        int level = currentlevel + 1;
        // The label shows the level one-based and caps it, so 0 shows "1" and 99 or more shows
        // "100".
        SkillLevel.text =level<100? level.ToString():"100";  
    }

    public string SetCOName
    {
        set
        {
            string[] splited= null;
            // Names containing a space show only the second word, e.g. "A B C" shows "B"; names
            // without a space show unchanged.
            if (value.Contains(" "))
            {
                splited = value.Split(' ');
                if (splited != null && splited.Length >= 1)
                {
                    COName.text = splited[1];
                }
                else
                {
                    COName.text = splited[0];
                }
            }
            else
            {
                COName.text = value;
            }
        }
    }

    protected void SelectCORig()
    {
        // Both selection kinds are cleared first, so that after ShowCORigSelection only this panel
        // is highlighted.
        GameManager2D.current.ResetCOSelection();
        GameManager2D.current.ResetCCSelection();

        ShowCORigSelection();
       
        RigBase2D _rig = TeamManager2D.current.GetTeamRig(TeamID);
        GameManager2D.current.UserSelectedRigInScene(_rig);

        GameManager2D.current.Show_CO_RIG_Info(_rig);
    }

    public void HideCORigSelection()
    {
        NGUITools.SetActive(COActive.gameObject, false);
    }

    public void ShowCORigSelection()
    {
        NGUITools.SetActive(COActive.gameObject, true);
        COSelectionBorder.SetActive(true);

    }

    public void UpdateCOStatus(bool isAlive, float RespwanTime)
    {
        if (!isAlive)
        {
            // Time.time is stored as the start of the countdown that Update measures against.
            currentTime = Time.time;
            maxRespawnTime = RespwanTime;
            isRespawn = !isAlive;
            // Precomputed so Update multiplies instead of dividing; a respawn time of 10 gives
            // 0.1.
            RespawnRatio = 1.0f / maxRespawnTime;
            NGUITools.SetActive(COActive.gameObject, false);
            COHolder.SetActive(false);
            NGUITools.SetActive(COAlive.gameObject, true);

        }
        else
        {
            NGUITools.SetActive(COActive.gameObject, false);
            COHolder.SetActive(true);
            NGUITools.SetActive(COAlive.gameObject, false);
        }
    }
	// Update is called once per frame
	void Update () {
        // In CO_BATTLE mode the countdown is not drawn, but elapsed time still runs from the
        // stored start, so the countdown resumes at its later value.
        if (GameManager2D.current.Game_Mode!= GameManager2D.GameMode.CO_BATTLE)
        {
            if (isRespawn)
            {

                float gap = Time.time - currentTime;
                if (gap < maxRespawnTime)
                {
                    // The slider drains from 1 to 0, e.g. 4 s into a 10 s respawn gives 1 - 4 ×
                    // 0.1 = 0.6.
                    COAlive.sliderValue = 1.0f - (gap * RespawnRatio);
                }
                else
                {
                    // Once the respawn time has elapsed the flag is cleared, so this branch runs
                    // only once; the portrait comes back and health is shown as full.
                    isRespawn = false;
                    COHolder.SetActive(true);
                    HealthMeter.sliderValue = 1;
                    NGUITools.SetActive(COAlive.gameObject, false);

                }
            }
        }
	}

    void OnDestroy()
    {
        // remove objects
        SkillLevel = null; COName = null; SkillIndicator = null; HealthMeter = null; COHolder = null; COSelectionBorder = null; COAlive = null; COActive = null; COActiveBackground = null; 
        COActiveForground = null; COImage = null; 
    }


}
