using UnityEngine;

/// <summary>
/// Campaign map of DLC1. Its maps carry the IDs after the main campaign's (23 on, see
/// CampaignDLC1PlayButtonAction), so the focused map starts Level_#ID as on the main map.
/// </summary>
public class CampaignHandlerDLC1 : MonoBehaviour {

	#region maps
	int LevelsCompleted;
	#endregion

	#region gettersetters
	public int GetCompletedLevel(){
		return LevelsCompleted;
	}

	int FocusedMapID;
	public void SetFocusedMap(int id){
		FocusedMapID = id;
	}

	private bool _isMapUnlocked = false;
	public bool isMapUnlocked {
		get {
			return _isMapUnlocked;
		}
		set {
			_isMapUnlocked = value;
		}
	}
	#endregion

	#region Unity Callbacks
	// Read in Awake so the play buttons' Start finds it set. IS_DLC1_SELECTED, set by the chapter
	// selection, makes this the DLC1 save's count.
	void Awake()
	{
		isMapUnlocked = false;
		LevelsCompleted = ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot;
	}
	#endregion

	#region HELPER FUNCTIONS
	/// <summary>
	/// The level starts only while isMapUnlocked is false. FocusedMapID is 1-based and CurrentLevel
	/// is 0-based.
	/// </summary>
	protected void StartLevel()
	{
		if( !isMapUnlocked )
		{
			if( AudioManagerCampaign.current != null )
			{
				AudioManagerCampaign.current.AU_StartPlay();
			}
			ApplicationManager.CurrentLevel = FocusedMapID - 1 ;
			ApplicationManager.NumerOfTeamsAllowed = ApplicationManager.TeamsAllowedPerLevel[ ApplicationManager.CurrentLevel ];

			LevelInfo.isBack = false;
			LevelInfo.isInfoNeeded = true;
			LevelInfo.LevelID = FocusedMapID;

			Application.LoadLevel( "LoadingUI" );
		}
	}
	#endregion
}
