/*
 * Drives a loading scene. Start sets immersive mode on Android by OS version, unloads unused
 * assets, forces a garbage collection and resets the time scale. It then waits delay seconds
 * before Load picks the next scene from the LevelInfo flags. The order of checks is: info scene,
 * return path with a possible cut scene, campaign, officers screen, rig screen, store, big boss
 * loading scene, and otherwise the level itself. Each Load method starts an async load and keeps
 * the operation in ao for Update.
 */
using UnityEngine;
using System.Collections;

public class LoadLevelAsynch : MonoBehaviour 
{
	private AsyncOperation ao;
    public UISlider progress;
    public Transform loadingAnim;
    public float delay = 0;

    /// <summary>
    /// Set in Load when LevelID is in LevelInfo.infoLevels, and cleared there only when the info
    /// scene is chosen.
    /// </summary>
    private bool isInfo = false;

    // Use this for initialization
    void Start () 
    {
        string os = SystemInfo.operatingSystem.ToString();

        // Takes the three characters after "Android OS ", so "Android OS 4.4.2 / API-19" gives
        // 4.4; only their leading digits and dots are parsed, so "Android OS 9 / API-28" gives 9.
        if (os.Contains("Android OS"))
        {
            os = os.Substring(11, 3);
            int len = 0;
            while (len < os.Length && (char.IsDigit(os[len]) || os[len] == '.'))
                len++;
            if (float.Parse(os.Substring(0, len), System.Globalization.CultureInfo.InvariantCulture) >= 4.4f)
            {
                ImmersiveMode.AddCurrentActivity();
            }
            else
            {
                ImmersiveMode.Clear();
            }
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        // WaitForSeconds counts scaled time, so a time scale of 0 left by an earlier scene would
        // stall the wait below.
        Time.timeScale = 1.0f;
        StartCoroutine("Wait", delay);
	}
	
    // Update is called once per frame
	void Update () 
	{
        // ao stays null until a Load method starts an async load. The cut scene branch loads
        // synchronously, so it never sets ao.
        if(ao != null)
        {
		    // The loading bar's x scale follows the operation's progress, so a progress of 0.5
		    // shows it at half width.
		    progress.sliderValue = ao.progress;

            loadingAnim.localScale = new Vector3(ao.progress, 1.0f, 1.0f);
        }
	}

    public void LoadLevel()
    {
        // If an object tagged tag_IntroMusic exists, its music is stopped and the object is
        // destroyed before the level loads.
        GameObject IntroMusic = GameObject.FindGameObjectWithTag("tag_IntroMusic");
        if (IntroMusic)
        {
            IntroMusic.GetComponent<AudioIntro>().StopPalyingIntroMusic();
            Destroy(IntroMusic);
        }

        // These seven level ids load a scene name with a device-dependent prefix from
        // ApplicationManager. Any other id loads "Level_#" plus the id, so id 7 loads "Level_#7".
        if( LevelInfo.LevelID == 5 || LevelInfo.LevelID == 6 || LevelInfo.LevelID == 9 || LevelInfo.LevelID == 12 || LevelInfo.LevelID == 14 || LevelInfo.LevelID == 20 || LevelInfo.LevelID == 21 )
        {
            ao = Application.LoadLevelAsync(ApplicationManager.current.GetPrefixFor_iPad2_iPadMini() + "Level_#" + LevelInfo.LevelID);
        }
        else
        {
            ao = Application.LoadLevelAsync("Level_#" + LevelInfo.LevelID);
        }
    }
    
    public void LoadCampaign()
    {
        // Both flags are cleared, so Load will not pick the return or campaign branch again unless
        // they are set anew.
        LevelInfo.isBack = false;
        LevelInfo.isCampaign = false;
        if (ApplicationManager.IS_DLC1_SELECTED)
        {
            ao = Application.LoadLevelAsync("CampaignUI_DLC1");
        }
        else
        {
            ao = Application.LoadLevelAsync("CampaignUI");
        }
    }

    public void LoadLevelInfo()
    {
        LevelInfo.isInfoNeeded = false;
        ao = Application.LoadLevelAsync("InfoUI");
    }

    public void LoadCoUI()
    {
        LevelInfo.isCoUI = false;
        ao = Application.LoadLevelAsync("OfficersDen");
    }

    public void LoadRigUI()
    {
        LevelInfo.isRigUI = false;
        ao = Application.LoadLevelAsync("RigUI");
    }

    public void LoadStore()
    {
        ImmersiveMode.Clear();
        LevelInfo.isStore = false;
        ao = Application.LoadLevelAsync("StoreUI");
    }

    public void LoadBigBossDown()
    {
        LevelInfo.isBigBoss = false;
        ao = Application.LoadLevelAsync("LoadingUI_#3");
    }

    private void Load()
    {
        foreach (int num in LevelInfo.infoLevels)
        {
            if (LevelInfo.LevelID == num)
            {
                isInfo = true;
            }
        }

        // The info scene wins only when the level is listed and an info screen was requested; both
        // flags are cleared before it loads.
        if (isInfo && LevelInfo.isInfoNeeded)
        {
            isInfo = false;
            LevelInfo.isInfoNeeded = false;
            LoadLevelInfo();
        }
        else if (LevelInfo.isBack)
        {
            int howManyLevelCompleted = ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot;
            bool isLastCutScenePlayed = ApplicationManager.current.dataManager.isLastCutScenePlayed;

            Debug.Log(ApplicationManager.IS_DLC1_SELECTED + "   Inside Load Leverler ::::::::::: LevelsCompleted : " + howManyLevelCompleted + " :::::: isLastCutScenePlayed :  " + isLastCutScenePlayed);


            int cutScene = 0;

            // With DLC1 selected, a count of 0 becomes 23, which maps to cut scene 17; any other
            // count is kept.
            if (ApplicationManager.IS_DLC1_SELECTED)
            {
                howManyLevelCompleted = howManyLevelCompleted == 0 ? howManyLevelCompleted + 22 + 1 : howManyLevelCompleted;
            }

            // Maps levels completed to a cut scene index. Counts 0 to 6 map to themselves and 7 to
            // 9 give 6. Counts 10 to 16 give count minus 3, so 12 gives 9. Counts 17 to 19 give
            // 13, 20 gives 14 and 21 gives 15. Counts 23 to 25 give count minus 6. Any other
            // count, such as 22 or 26, leaves the index at 0.
            switch (howManyLevelCompleted)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                    cutScene = howManyLevelCompleted;
                    break;
                case 7:
                case 8:
                case 9:
                    cutScene = 6;
                    break;
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                    cutScene = howManyLevelCompleted - 3;
                    break;
                case 17:
                case 18:
                case 19:
                    cutScene = 13;
                    break;
                case 20:
                    cutScene = 14;
                    break;
                case 21:
                    cutScene = 15;
                    break;
                case 23:
                case 24:
                case 25:
                    cutScene = howManyLevelCompleted - 6;
                    break;
                default:

                    break;
            }
            // Plays a cut scene only if the last one is not flagged and this index is unrecorded.
            // Both are marked before loading, so the next return goes to the campaign.
            if (!isLastCutScenePlayed && !ApplicationManager.current.dataManager.IsCutScenePlayed(cutScene))
            {
                
                ApplicationManager.current.dataManager.isLastCutScenePlayed = true;
                ApplicationManager.current.dataManager.SetCutScenePlayed(cutScene, true);

                // D2 pads to two digits, so index 7 loads "CutScene07".
                string cutLevel = cutScene.ToString("D2");

                Debug.Log("Inside Load Leverler ::::::::::: cutLevel : " + cutLevel);
                Application.LoadLevel("CutScene" + cutLevel);
            }
            else
            {
                LoadCampaign();
            }
        }
        else if( LevelInfo.isCampaign)
        {
            LoadCampaign();
        }
        else if ( LevelInfo.isCoUI)
        {
            LoadCoUI();
        }
        else if ( LevelInfo.isRigUI)
        {
            LoadRigUI();
        }
        else if( LevelInfo.isStore)
        {
            LoadStore();
        }
        else if (LevelInfo.isBigBoss)
        {
            LoadBigBossDown();
        }
        else
        {
            LoadLevel();
        }
    }

    IEnumerator Wait(float _secs)
    {
        yield return new WaitForSeconds(_secs);
        Load();
    }

    private void OnDestroy()
    {
        progress = null;
    }
}
