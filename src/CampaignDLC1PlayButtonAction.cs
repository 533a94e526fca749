/*
 * Shows or hides the campaign Play button while a map trigger stays inside this object's collider,
 * and tells the campaign handler which map has focus. A trigger name such as "Map_03" gives a
 * two-digit number. That number is shifted by 22 into this campaign's map range and compared with
 * the completed level read once in Start.
 */
using UnityEngine;

public class CampaignDLC1PlayButtonAction : MonoBehaviour {
	private const int MAX_FREE_LEVELS = 3;
	public GameObject CampainHandlerObject;
	private CampaignHandlerDLC1 _campainHandler;
	private int completedLevel;
	public GameObject BtnPlay;
	public GameObject BtnPlayLocked;

	private bool isGameUnlocked;
	// Use this for initialization
	void Start () 
	{
		_campainHandler = CampainHandlerObject.GetComponent<CampaignHandlerDLC1>();
		completedLevel = _campainHandler.GetCompletedLevel ();
		
		isGameUnlocked = ApplicationManager.current.dataManager.IsGameUnlocked;
	}
	
	void OnTriggerStay(Collider other)
	{
        // Names longer than "Map_01" hide both buttons and skip setting the focused map.
        if (other.name.Length > "Map_01".Length)
        {
            NGUITools.SetActive(BtnPlay, false);
            NGUITools.SetActive(BtnPlayLocked, false);
        }
        else
        {
            // Example: "Map_03" gives 3, then 25. With completedLevel 24 the check 25 <= 25 shows
            // Play; with 0 (raised to 22) both buttons stay hidden.
            int mapID = int.Parse(other.name.Substring("Map_".Length, 2));
            mapID += 22; // + 22 allow for dlc1 start mapid
            if (completedLevel == 0) { completedLevel += 22; }
            if (isGameUnlocked) {
                if (mapID <= completedLevel + 1) {
                    NGUITools.SetActive(BtnPlay, true);
                    NGUITools.SetActive(BtnPlayLocked, false);
                    _campainHandler.isMapUnlocked = false;
                }
                else {
                    NGUITools.SetActive(BtnPlay, false);
                    NGUITools.SetActive(BtnPlayLocked, false);
                    _campainHandler.isMapUnlocked = true;
                }
                if (mapID == 10 && completedLevel >= 6 || mapID == 20 && completedLevel >= 16) {
                    NGUITools.SetActive(BtnPlay, true);
                    NGUITools.SetActive(BtnPlayLocked, false);
                    _campainHandler.isMapUnlocked = false;
                }
            }
            else {  // if not purchased dlc
                NGUITools.SetActive(BtnPlay, false);
                NGUITools.SetActive(BtnPlayLocked, false);
                _campainHandler.isMapUnlocked = true;
            }
            // Runs for every short enough name, whether or not the map can be played.
            _campainHandler.SetFocusedMap(mapID); 
        }
	}

    void OnDestroy()
    {
        CampainHandlerObject = null;
        BtnPlay = null;
        BtnPlayLocked = null;
    }
}
