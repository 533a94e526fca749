using UnityEngine;

/// <summary>
/// Opens the tutorial's tower bases one at a time. A base that holds a tower keeps its collider
/// off, as TowerBase2D set it when the tower was built.
/// </summary>
public class TutorialTowerBaseHandler : MonoBehaviour
{
    public TowerBase2D[] allBases;

    public void SetEnableOnlyThisBase(string baseID)
    {
        for (int i = 0; i < allBases.Length; i++)
        {
            if (allBases[i].BaseID == baseID)
            {
                allBases[i].EnableColliderForTutorial();
            }
            else
            {
                allBases[i].DisableColliderForTutorial();
            }
        }
    }

    public void SetEnableAllOtherBases()
    {
        for (int i = 0; i < allBases.Length; i++)
        {
            if (!allBases[i].TowerEngaged)
            {
                allBases[i].EnableColliderForTutorial();
            }
        }
    }

    public void SetDisableAllOtherBases()
    {
        for (int i = 0; i < allBases.Length; i++)
        {
            if (!allBases[i].TowerEngaged)
            {
                allBases[i].DisableColliderForTutorial();
            }
        }
    }
}
