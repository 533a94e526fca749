/*
 * Shows one team card in three looks. Disabled greys it out as locked; MakeActive shows an
 * unlocked team whose button can be tapped; Selected shows the chosen team with its button turned
 * off and stores its CO and rig IDs. Both filled looks pass names and IDs to SetInfo, which writes
 * the text and picks the icons.
 */
using UnityEngine;

public class TeamSelect : MonoBehaviour {

    public GameObject ActiveBackground;
    public GameObject InactiveBackground;
    public GameObject Attributes;
    public UISprite SelectedBackground;
    public UISprite CO_Icon;
    public UISprite Rig_Icon;
    public UISprite Effect1_Icon;
    public UISprite Effect2_Icon;
    public UISprite TeamTitleBackground;
    public UILabel COName;
    public UILabel RigName;
    public UILabel TeamTitle;
    public UILabel COPassive;
    /// <summary>
    /// Zero-based; titles show it plus one.
    /// </summary>
    public int TeamID;
    public int COID;
    public int RIGID;
    UIButton btnScript;
    // Use this for initialization
    void Start () {
        // Cached in Start; MakeActive and Selected skip the button toggle while this is still
        // unset.
        btnScript = gameObject.GetComponent<UIButton>();
	}

    public void Disabled() {
        ActiveBackground.SetActive(false);
        InactiveBackground.SetActive(true);
        Attributes.SetActive(false);
        // Disabled leaves the title colour and the button state as they were.
        TeamTitle.text = "TEAM " + (TeamID + 1).ToString();
        TeamTitleBackground.spriteName = "TeamBG_locked";
    }

    public void Selected(string COName, string RigName, string COPassiveEffect, int COID, int RigID) {
        // Only Selected stores the IDs on the card; MakeActive just displays them.
        this.COID = COID;
        this.RIGID = RigID;
        ActiveBackground.SetActive(true);
        InactiveBackground.SetActive(false);
        Attributes.SetActive(true);
        
        TeamTitle.text = "TEAM " + (TeamID +1).ToString();
        TeamTitle.color = new Color(1.0f, 1.0f, 1.0f, 1);
        if(btnScript) {
            btnScript.enabled = false;
        }
        TeamTitleBackground.spriteName = "TeamBG_selected";
        SelectedBackground.spriteName = "Team_selectedBG";

        SetInfo(COName, RigName, COPassiveEffect, this.COID, this.RIGID);
    }

    public void MakeActive(string COName, string RigName, string COPassiveEffect, int COID, int RigID) {
        ActiveBackground.SetActive(true);
        InactiveBackground.SetActive(false);
        Attributes.SetActive(true);
        TeamTitleBackground.spriteName = "TeamBG_unlocked";
        TeamTitle.text = "TEAM " + (TeamID + 1).ToString();
        TeamTitle.color = new Color(0.0f, 0.0f, 0.0f, 1);
        if(btnScript) {
            btnScript.enabled = true;
        }
        SelectedBackground.spriteName = "Team_unlockedBG";
        SetInfo(COName, RigName, COPassiveEffect, COID, RigID);
    }

    void SetInfo(string _COName,string _RigName, string _COPassiveEffect, int COID, int RigID) {
        // Names and passive text are shown in upper case.
        COName.text = _COName.ToUpper();
        RigName.text = _RigName.ToUpper();
        COPassive.text = _COPassiveEffect.ToUpper();
        // Sprite names use one-based, two-digit IDs: rig ID 0 becomes "RIG_ICON_01" and CO ID 9
        // becomes "CO_ICON_10". COID picks both CO sprites, RigID both rig sprites.
        Rig_Icon.spriteName = "RIG_ICON_" + (RigID + 1).ToString("D2");
        CO_Icon.spriteName = "CO_ICON_" + (COID + 1).ToString("D2");
        Effect1_Icon.spriteName = "CO_FE_" + (COID + 1).ToString("D2");
        Effect2_Icon.spriteName = "RIG_FE_" + (RigID + 1).ToString("D2");
    }

    void OnDestroy()
    {
        ActiveBackground = null;
        InactiveBackground = null;
        Attributes = null;
        SelectedBackground = null;
        CO_Icon = null;
        Rig_Icon = null;
        Effect1_Icon = null;
        Effect2_Icon = null;
        TeamTitleBackground = null;
        COName = null;
        RigName = null;
        TeamTitle = null;
        COPassive = null;
    }
}
