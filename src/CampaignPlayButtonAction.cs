/*
 * While a collider named like "Map_NN" stays inside this trigger, decides from the map number
 * whether the play button is shown and whether the campaign handler treats that map as locked. It
 * then reports the map as focused. The completed level and the game-unlock flag are cached in
 * Start. SetGameUnlockStatus must be called to refresh the flag after it changes.
 */
using UnityEngine;

public class CampaignPlayButtonAction : MonoBehaviour
{
	private const int MAX_FREE_LEVELS = 3;

	public GameObject CampainHandlerObject;
	private CampaignHandler  _campainHandler;    //cached reference of CampainHandlerObject
	private int completedLevel;

	//Play button
	public GameObject BtnPlay ;
	public GameObject BtnPlayLocked;
	private bool isGameUnlocked;


	// Use this for initialization
	void Start () {
		_campainHandler = CampainHandlerObject.GetComponent<CampaignHandler>();
		completedLevel = _campainHandler.GetCompletedLevel();
		isGameUnlocked = ApplicationManager.current.dataManager.IsGameUnlocked;
	}

	public void SetGameUnlockStatus()
	{
		isGameUnlocked = ApplicationManager.current.dataManager.IsGameUnlocked;
	}

	void OnTriggerStay(Collider other) {

		// Names of "Map_" plus two digits are exactly six characters, so any longer name means no
		// map is under the trigger: both buttons are hidden and the focus is left unchanged.
		if(other.name.Length>6){
			NGUITools.SetActive(BtnPlay, false);
			NGUITools.SetActive(BtnPlayLocked, false);
			return;
		}

		// Reads the two characters after "Map_"; for example "Map_03" gives index 3.
		int index  = int.Parse(other.name.Substring("Map_".Length, 2));
		//free levels
		if( index <= MAX_FREE_LEVELS ){
			// Only the level after the last completed one is playable; with completedLevel 1, map
			// 2 shows Play while map 3 sets isMapUnlocked true.
			if( index <= completedLevel + 1 ){	//one more then completed
				NGUITools.SetActive(BtnPlay, true);
				NGUITools.SetActive(BtnPlayLocked, false);
				_campainHandler.isMapUnlocked = false;
			}else{
				NGUITools.SetActive(BtnPlay, false);
				NGUITools.SetActive(BtnPlayLocked, false);
				_campainHandler.isMapUnlocked = true;
			}
			
			
		}
		//in app game levels
		else{
			if(isGameUnlocked){
				
				if( index <= completedLevel + 1){
					NGUITools.SetActive(BtnPlay, true);
					NGUITools.SetActive(BtnPlayLocked, false);
					_campainHandler.isMapUnlocked = false;
				}else{
					NGUITools.SetActive(BtnPlay, false);
					NGUITools.SetActive(BtnPlayLocked, false);
					_campainHandler.isMapUnlocked = true;
				}
				
				//ids/map indices of inapp levels after which no lock image should be displayed
				if((index == 10 && completedLevel >= 6) || 
				   (index==20 && completedLevel>=16)){
					// Map 10 becomes playable once completedLevel reaches 6, and map 20 once it
					// reaches 16, even when neither is the next level.
					NGUITools.SetActive(BtnPlay, true);
					NGUITools.SetActive(BtnPlayLocked, false);
					_campainHandler.isMapUnlocked = false;
				}
				
			}else{
				NGUITools.SetActive(BtnPlay, false);
				NGUITools.SetActive(BtnPlayLocked, false);
				_campainHandler.isMapUnlocked = true;  //so that play annimation is not played
			}
		}

		// Reached only for six-character names.
		_campainHandler.SetFocusedMap(index);
	}
	
	void OnDestroy() {
		CampainHandlerObject = null;
		BtnPlay = null;
		BtnPlayLocked = null;
	}
}
