/*
 * Holds the look and state of one attribute upgrade step. Sprite names mark the reset, upgraded,
 * ready and selected looks, and isReadyToUpgrade decides whether
 * RigRoomController.SelectAttribUpgrade accepts a tap on it.
 */
using UnityEngine;

public class RigUpgradeButton : MonoBehaviour {

    public UISprite btnBack;
    public UISprite upgradeIcon;
    public UILabel lblAdd;
    public UILabel lblText;
    /// <summary>
    /// Picks which saved level and value table the room controller reads for this step.
    /// </summary>
    public DataManager.RIG_ATTRIBUTES AttribType ;
    public bool isReadyToUpgrade;
    // Use this for initialization
    void Start () {
	
	}

    public void ResetBtn() {
        btnBack.spriteName = "activeBG";
        NGUITools.SetActive(upgradeIcon.gameObject, false);        
        isReadyToUpgrade = false;
    }
    public void Upgraded() {
        btnBack.spriteName = "unlockedBG";
        NGUITools.SetActive(upgradeIcon.gameObject, false);        
        isReadyToUpgrade = false;
    }
    public void ReadyForUpgrade() {
        btnBack.spriteName = "ClickBG";
        NGUITools.SetActive(upgradeIcon.gameObject, true);
        isReadyToUpgrade = true;
    }
    /// <summary>
    /// isReadyToUpgrade is left true, so the highlighted step stays selectable until the buttons
    /// are reset.
    /// </summary>
    public void SelectedToUpgrade() {

        btnBack.spriteName = "borderThin";
        NGUITools.SetActive(upgradeIcon.gameObject, false);
    }

    void OnDestroy()
    {
        btnBack = null;
        upgradeIcon = null;
        lblAdd = null;
        lblText = null;
    }
}
