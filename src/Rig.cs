/*
 * Shows a rig slot's state by switching its overlays, lock icon and team badge through NGUITools.
 * The two disabled methods hide the team badge and the selected-by-team marker. ShowTeamInfo shows
 * the badge with a one-based team number, and two methods swap the badge sprite between an orange
 * and a blue version.
 */
using UnityEngine;

public class Rig : MonoBehaviour
{
    public UISprite disabledOverlay;
    public UISprite selectedOverlay;
    public UISprite lockIcon;
    public UISprite TeamIDBack;
    public UILabel TeamID;
    public GameObject RigSelectedByTeam;


    
    /// <summary>
    /// Shows the lock icon and hides the badge, but leaves the disabled overlay as it is;
    /// ShakthiDisabled shows the overlay and leaves the lock icon as it is.
    /// </summary>
    public void CODisabled()
    {
        NGUITools.SetActive(lockIcon.gameObject, true);
        NGUITools.SetActive(RigSelectedByTeam.gameObject, false);

        NGUITools.SetActive(TeamID.gameObject, false);
        NGUITools.SetActive(TeamIDBack.gameObject, false);
    }

    public void COEnabled(int RigID)
    {
        // Hides the disabled overlay and lock icon but leaves the team badge and the selected
        // marker untouched.
        NGUITools.SetActive(disabledOverlay.gameObject, false);
        NGUITools.SetActive(lockIcon.gameObject, false);
		disabledOverlay.gameObject.SetActive(false);
       
       
    }

    public void COSelected()
    {
        NGUITools.SetActive(disabledOverlay.gameObject, false);
        NGUITools.SetActive(lockIcon.gameObject, false);
    }

    public void ShowTeamInfo(int team_ID)
    {
        NGUITools.SetActive(TeamID.gameObject, true);
        NGUITools.SetActive(TeamIDBack.gameObject, true); 
        // Team IDs are zero-based, so team 0 is shown as 1.
        TeamID.text = (team_ID+1).ToString(); 
    }

    public void ResetTeamIDBackColor()
    {
        TeamIDBack.spriteName = "Selection_orange";
      

    }

    public void SetSelectedTeamIDBackColor()
    {

        TeamIDBack.spriteName = "Selection_blue";
        
    }


    public void ShakthiDisabled()
    {
        NGUITools.SetActive(disabledOverlay.gameObject, true);
        NGUITools.SetActive(RigSelectedByTeam.gameObject, false);

        NGUITools.SetActive(TeamID.gameObject, false);
        NGUITools.SetActive(TeamIDBack.gameObject, false); 
    }

    public void ShoweSelectedBorder(bool show)
    {
        NGUITools.SetActive(selectedOverlay.gameObject, show);
    }

    void OnDestroy()
    {
       
        disabledOverlay = null;
        selectedOverlay = null;
        lockIcon = null;
        TeamIDBack = null;
        TeamID = null;
		RigSelectedByTeam = null;
    }
}
