/*
 * References to one team's CO and Rig summary panel parts, filled by
 * RIGUIController.FillTeamHolder.
 */
using UnityEngine;

public class TeamHolder : MonoBehaviour {

	public UISprite TeamCO_Sprite;
	public UISprite TeamCO_SP_Sprite;
	public UILabel TeamCO_SPupgrade_Label;
	public UILabel TeamCO_FE_Label;
	
	
	public UISprite TeamRIG_Sprite;
	public UISprite TeamRIG_SP_Sprite;
	public UILabel TeamRIG_SPupgrade_Label;
	
}
