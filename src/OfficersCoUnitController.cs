using UnityEngine;

/// <summary>
/// One CO tile of the officers' den. Blue marks an owned or assigned CO, and dark grey marks one
/// that is not owned.
/// </summary>
public class OfficersCoUnitController : MonoBehaviour {

    public UISprite Background;
    public UISprite COImage;
    public UISprite TeamNumberBackground;
    public UILabel UI_TeamNumber;
    public int COID;
    OfficersDenController DenController;
    // Use this for initialization
    void Start () 
    {
        DenController = (OfficersDenController)FindObjectOfType(typeof(OfficersDenController));
    }

    public void EnableUnit(int teamID)
    {
        NGUITools.SetActive(UI_TeamNumber.gameObject, true);
        NGUITools.SetActive(TeamNumberBackground.gameObject, true);
        Background.color = new Color(0.0f, 0.329f, 0.995f,1);
        // Team IDs are 0-based, and the badge shows them 1-based.
        UI_TeamNumber.text = (teamID + 1).ToString();
    }

    public void MakeAvailable()
    {
        Background.color = new Color(0.0f, 0.329f, 0.995f, 1);
    }
    public void DisableUnit()
    {
        Background.color = new Color(0.133f, 0.133f, 0.133f,1f);
        UI_TeamNumber.text = string.Empty;
        NGUITools.SetActive(UI_TeamNumber.gameObject, false);
        NGUITools.SetActive(TeamNumberBackground.gameObject, false);
    }

    #region Button Callback
    protected void SelectCOUnit()
    {
        DenController.FillSelectedCOInfo(COID);
    }
    #endregion
}
