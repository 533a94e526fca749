/*
 * Loads a scene for the clicked chapter object, matched by its name "ch1" or "ch2"; any other name
 * loads nothing. Each chapter first plays its opening cutscene when the last played slot is 0 and
 * that slot's map lock animation has not played yet; otherwise it opens the chapter's campaign UI.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChapterSelection : MonoBehaviour
{
	private static Dictionary<string , int> hh;

	// Use this for initialization
	void Start ()
	{

	}
	

protected void OpenChapter (GameObject ob)
	{
		Debug.Log(ob.name);
		switch (ob.name) {
		case ("ch1"):
			int lastSlot = ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot;
			bool cutScene  = ApplicationManager.current.dataManager.isLastCutScenePlayed;
			if(lastSlot == 0 && !ApplicationManager.current.dataManager.IsMapLockAnimationPlayed(lastSlot)){
				Application.LoadLevel("CutScene00");
			}else{
				Application.LoadLevel("CampaignUI");
			}
			break;
		case ("ch2"):
			// Global flag read by CutSceneHandler.OnClick to shift cutscene numbers into the
			// second chapter's range.
			ApplicationManager.IS_DLC1_SELECTED = true;
			int lastSlotc2 = ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot;
			if(lastSlotc2 == 0 && !ApplicationManager.current.dataManager.IsMapLockAnimationPlayed(lastSlotc2)){
				Application.LoadLevel("CutScene16");
			}else{
				Application.LoadLevel("CampaignUI_DLC1");
			}
			break;
		}
	}
}
