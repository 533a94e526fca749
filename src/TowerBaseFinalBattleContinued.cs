/*
 * Rebuilds the battlefield from the "BaseData" string saved before the scene switch. Start splits
 * the record on '|' and reads segment i for TowerBases[i], so both scenes must list their bases in
 * the same order. A segment with a nonzero first flag has its tower built and then restored to its
 * saved level, upgrades and health. The '@' section then restores the human base and the gold
 * shown in the HUD.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class TowerBaseFinalBattleContinued : MonoBehaviour {

    string baseDetails = string.Empty;
    public TowerBase2D[] TowerBases;
    public TowerHumanBase HumanBase;
    public TowerPlacementHandler2D PlacementHandler;

    int goldCount = 0;

    public HUDUIController hudController;
	// Use this for initialization
	void Start ()
    {
        baseDetails = PlayerPrefs.GetString("BaseData");
        string[] TowerBasesDetailsString = baseDetails.Split('|');
        // Null entries are skipped but still use up their segment index, which keeps later bases
        // aligned with the saved order.
        for (int i = 0; i < TowerBases.Length; i++)
        {
            if (TowerBases[i] != null)
            {
                string[] baseInfoString = TowerBasesDetailsString[i].Split(',');
                if (int.Parse(baseInfoString[0]) != 0)
                {
                    int towerId = int.Parse(baseInfoString[1]);
                    int levelNumber = int.Parse(baseInfoString[2]);
                    int specialNumber = int.Parse(baseInfoString[3]);
    				int controlTowerLevel = 0;
    				float health = 0f;
    				float towerbasehealth = 0f;
    				// Type 6 segments carry an extra control tower level, which shifts both health
    				// fields one place to the right.
    				if(towerId == 6)
    				{
    					controlTowerLevel = int.Parse(baseInfoString[4]);
    					health = float.Parse(baseInfoString[5], CultureInfo.InvariantCulture);
    					towerbasehealth = float.Parse(baseInfoString[6], CultureInfo.InvariantCulture);
    				}
    				else
    				{
    					health = float.Parse(baseInfoString[4], CultureInfo.InvariantCulture);
    					towerbasehealth = float.Parse(baseInfoString[5], CultureInfo.InvariantCulture);
    				}
                    PlacementHandler.constructTower(TowerBases[i].GetBasePosition, towerId, TowerBases[i]);
    				// This goes through the base's InvolvedTower, so it relies on constructTower
    				// just above having placed a tower there.
    				TowerBases[i].InvolvedTower.UnlockLevelsByInterruption(levelNumber, specialNumber, controlTowerLevel, health, towerbasehealth);
                }
            }
        }
        
    	// Everything before the first '@' is the tower section. For
    	// "0|1,3,2,1,50,100|@80@200@350", indexes 1, 2 and 3 give 80, 200 and 350.
    	string[] humanBaseInfoString = baseDetails.Split('@');
    	float hbHealth = float.Parse(humanBaseInfoString[1]);
    	float hBaseHealth = float.Parse(humanBaseInfoString[2]);
        goldCount = int.Parse(humanBaseInfoString[3]);
    	if (HumanBase != null)
    	{
    		HumanBase.InitilizeParametersOnInterruption(hBaseHealth, hbHealth);
    	}
    
        ApplicationManager.Gold = goldCount;
        hudController.UpdateCoinsString(ApplicationManager.Gold);
	}

    /// <summary>
    /// After a one-second wait, sets the gold back to the restored count and refreshes the HUD if
    /// something changed it.
    /// </summary>
    IEnumerator CheckingGoldCount()
    {
        yield return new WaitForSeconds(1.0f);
        if (ApplicationManager.Gold != goldCount)
        {
            ApplicationManager.Gold = goldCount;
            hudController.UpdateCoinsString(ApplicationManager.Gold);
        }
    }

    void OnDestroy()
    {
        TowerBases = null;
        HumanBase = null;
        PlacementHandler = null;
    }
}
