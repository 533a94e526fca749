/*
 * Grants an achievement once a tower has been built on every base of the level. Start records each
 * base ID, and InformTowerEngaged removes the engaged base's ID (the part before any '|'), setting
 * the achievement while none remain.
 */
using UnityEngine;
using System.Collections.Generic;

public class TowerBasesHandler : MonoBehaviour
{

    public TowerBase2D[] allBases;
    List<string> allBasesList;

    int totalNumbeOfBases;
    bool started = false;
    
	// Use this for initialization
	void Start ()
    {
        totalNumbeOfBases = allBases.Length;
        allBasesList = new List<string>();
        for (int i = 0; i < totalNumbeOfBases; i++)
        {
            allBasesList.Add(allBases [i].BaseID);
        }
        started = true;
	}
	
    public void InformTowerEngaged(Tower2DFixed involvedTower, TowerBase2D engagedBase)
    {
        // Calls that arrive before Start has filled the list are ignored.
        if (started) {
            string baseId = engagedBase.BaseID.Split('|')[0];
            if (baseId != null && allBasesList.Contains(baseId)) {
                allBasesList.Remove(baseId);
            }
            if (allBasesList.Count == 0) {
                DataManager.current.SetAchivement ("T_Build_on_all_Bases_in_a_single_Level");
            }
        }
    }
}
