using UnityEngine;

/// <summary>
/// One CO tile of the officers' den: a RigUnitController whose presses go to the den instead of
/// the rig room.
/// </summary>
public class OfficersCoUnitController : RigUnitController {

    OfficersDenController DenController;
    // Use this for initialization
    void Start () 
    {
        DenController = (OfficersDenController)FindObjectOfType(typeof(OfficersDenController));
    }

    #region Button Callback
    new protected void SelectCOUnit()
    {
        DenController.FillSelectedCOInfo(COID);
    }
    #endregion
}
