/*
 * Builds the achievement screen by filling an NGUI grid with one prefab instance per achievement.
 * The order is achieved-but-unclaimed, then not achieved, then claimed, followed by a second
 * instance for each unclaimed achievement flagged as achieved and claimed. When a claim button
 * calls back through ClaimByAchievement, the nitrous counter animation plays and the object passed
 * in is deactivated. The stored second instance with the same achievementID is then activated.
 * notClimAchievementList and notClimAchievementListObjects are paired by index. Escape returns to
 * a campaign scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementHandler : MonoBehaviour {

	public UIGrid  GridParent;
	public GameObject AchievementPrefab;
	
	private List<NitropiaAchivement> totalList;
    private NitropiaAchivement nitropiaAch;
    private Achievements achievement;
    private int totalAchievementCount;

    public UILabel NitrusValue; // nitrous count of the player (per slot)
    public AchievementNitrusAnimation NitrusValueAnim;

    /// <summary>
    /// Captured when the grid is built and used as the loop bound in HandleClimedAchievement.
    /// </summary>
    private int notClimAchievementCount;
    private List<NitropiaAchivement> notClimAchievementList;
    /// <summary>
    /// Holds the second, claimed-state instances; entry j belongs to notClimAchievementList[j].
    /// </summary>
    private List<GameObject> notClimAchievementListObjects;

    void Awake()
    {
        // The scene reads DataManager.current throughout, so without it the intro scene is loaded
        // instead.
        if (DataManager.current == null)
        {
            Application.LoadLevel("Intro");
        }
    }

	void Start () 
	{
        totalList = new List<NitropiaAchivement>();
        notClimAchievementList = new List<NitropiaAchivement>();
        notClimAchievementListObjects = new List<GameObject>();
        GridParent.repositionNow = true;
        InstantiateGrids();
        NitrusValue.text = DataManager.current.NitrousPerSlot.ToString();
        // The per-slot received flag is cleared once the screen has been shown, before DataManager
        // syncs achievements.
        ApplicationManager.current.dataManager.IsAchievementReceived_PerSlot = false;
        DataManager.current.SyncAchivement();
	}
    
    void InstantiateGrids()
	{
        GridParent.repositionNow = true;
		totalList.Clear(); 

        notClimAchievementList.AddRange(DataManager.current.ShowAchivedList_NotClaimed()); // Achieved but Not Claimed item list last
        // Only the unclaimed entries get the extra instances below, so their count is kept
        // separately from the total.
        notClimAchievementCount = notClimAchievementList.Count;

        totalList.AddRange(DataManager.current.ShowAchivedList_NotClaimed()); // Items which are achieved but not claimed      
        totalList.AddRange(DataManager.current.ShowAchivedList_NotAchieved()); // Items which are not achieved
        totalList.AddRange(DataManager.current.ShowAchivedList_Claimed()); // Items which are achieved and claimed
        totalAchievementCount = totalList.Count;

		for(int i = 0; i < totalAchievementCount; i++)
		{
            GameObject obj = NGUITools.AddChild(GridParent.gameObject, AchievementPrefab);
			achievement = obj.GetComponent<Achievements>();
			
            nitropiaAch = totalList[i];
            achievement.InformAchievement(nitropiaAch, this, false);
		}

        // For example, 2 unclaimed, 5 not achieved and 3 claimed give 10 children from the first
        // loop plus 2 here, 12 in all; these get true as the last argument and are kept so they
        // can be activated later.
        for (int i = 0; i < notClimAchievementCount; i++)
        {
            GameObject obj = NGUITools.AddChild(GridParent.gameObject, AchievementPrefab);
            achievement = obj.GetComponent<Achievements>();
            notClimAchievementListObjects.Add(obj);

            nitropiaAch = notClimAchievementList[i];
            nitropiaAch.isAchieved = true;
            nitropiaAch.isClimed = true;
            achievement.InformAchievement(nitropiaAch, this, true);
        }
       
        GridParent.Reposition();
	}

	void Update()
	{
		// Reposition runs every frame so the layout follows children that are activated or
		// deactivated after a claim.
		GridParent.Reposition();
		if (Input.GetKeyDown(KeyCode.Escape)) {
			GoBack();
		}
	}

    // From the call back of pressing one button - NGUI_ClaimBtn function 
    public void ClaimByAchievement(int nitrousAmount, GameObject obj, NitropiaAchivement ach, Achievements achievement)
    {
        NitrusValueAnim.PlayRotation(nitrousAmount); // Gem Count animation
        obj.SetActive(false);
        HandleClimedAchievement(ach, achievement);
    }

    void HandleClimedAchievement(NitropiaAchivement ach, Achievements achievement)
    {
        // Every stored entry is checked, so if an ID appears twice, each matching object is
        // activated.
        for (int j = 0; j < notClimAchievementCount; j++)
        {
            if (ach.achievementID == notClimAchievementList[j].achievementID)
            {
                notClimAchievementListObjects[j].SetActive(true);
            }
        }
    }

    // Called when the Escape key is pressed
    void GoBack() {
        AudioManagerAchievement.current.AU_ButtonClick();
		// The DLC flag chooses which campaign scene to return to.
		if (!ApplicationManager.IS_DLC1_SELECTED)
			Application.LoadLevel ("CampaignUI");
		else
			Application.LoadLevel ("CampaignUI_DLC1");
	}

	void OnDestroy()
	{
		// All references are dropped when the screen is destroyed.
		GridParent = null;
        AchievementPrefab = null;
        if(totalList != null)
            totalList.Clear();
        totalList = null;
        if(notClimAchievementList != null)
            notClimAchievementList.Clear();
        notClimAchievementList = null;
        if(notClimAchievementListObjects != null)
            notClimAchievementListObjects.Clear();
        notClimAchievementListObjects = null;
        nitropiaAch = null;
        achievement = null;
        NitrusValue = null;
        NitrusValueAnim = null;
    }
}
