/*
 * Fills a team's info panel. MakeActive switches the active and inactive objects on and off. It
 * then reads the CO and rig indices stored for the given team from the data manager and uses them
 * to set the sprites, names, passive effect name and effect level shown in the panel.
 */
using System;
using UnityEngine;

public class OfficersTeamInfoSection : MonoBehaviour
{
	public UISprite SelectedCOImage;
	public UISprite SelectedCOFieldEffectImage;
	public UISprite SelectedRigImage;
	public UISprite SelectedRigEffectImage;
	public UILabel COName;
	public UILabel RigName;
	public UILabel COFieldEffectLevel;
	public UILabel RigEffectLevel;
	public UILabel COPassiveEffectName;

	private int teamID;
    public GameObject Avtive;
    public GameObject Inactive;

	public void MakeActive(int TeamID){

		teamID = TeamID;

		Avtive.SetActive (true);
		Inactive.SetActive (false);
		// Both team arrays are indexed by the team ID, so it must be a valid index into each
		// array.
		int currCo = ApplicationManager.current.dataManager.GetTeamArray (ApplicationManager.HERO_TYPE.CO)[TeamID];
		int currRig = ApplicationManager.current.dataManager.GetTeamArray (ApplicationManager.HERO_TYPE.RIGG)[TeamID];
		
		// Sprite names are one-based and zero-padded to two digits, so index 0 gives CO01 and
		// index 11 gives CO12; rig sprites follow the same pattern.
		SelectedCOImage.spriteName = "CO"+(currCo+1).ToString("D2");
		SelectedRigImage.spriteName = "RIG"+(currRig+1).ToString("D2");
		COName.text = COinfo.CO_Attrs[currCo,(int)Officers_AttrIndex.name].ToUpper();
		RigName.text = CO_RIGinfo.Rig_Attrs[currRig, (int)Rig_AttrIndex.name];
		COPassiveEffectName.text = COinfo.CO_Attrs[currCo,(int)Officers_AttrIndex.pasv];
		COFieldEffectLevel.text = ApplicationManager.current.dataManager.GetCOPassiveEffectLevel(currCo).ToString("D");
		
	}
}
