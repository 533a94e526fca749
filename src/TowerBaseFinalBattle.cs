/*
 * Saves the current battlefield as one string for the next scene to rebuild. Pressing P runs
 * SettingBaseDetails. It appends one comma-separated segment per tower base, each ended by '|',
 * then an '@'-separated section with the human base health, its base health and the gold. The
 * string is stored in PlayerPrefs under "BaseData" before the level values are set and the loading
 * scene is loaded.
 */
using UnityEngine;
using System.Globalization;

public class TowerBaseFinalBattle : MonoBehaviour {

    public TowerBase2D[] TowerBases;
    public Tower2DFixed HumanBase;

    /// <summary>
    /// Accumulates the whole record across the per-base calls and the final '@' section.
    /// </summary>
    string baseDetails = string.Empty;
    string baseDetailsTemp = string.Empty;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P)) 
        {
            SettingBaseDetails();    
        }
    }

    public void SettingBaseDetails()
    {
        for (int i = 0; i < TowerBases.Length; i++)
        {
            SetTowerDetailsOnBase(TowerBases[i]);
        }
        
        float hbHealth = 0, HBaseHealth = 0;

        if (HumanBase != null)
        {
            hbHealth = HumanBase.towerHealth;
            HBaseHealth = HumanBase.GetTowerBaseHealth();
        }
        
       baseDetails +=  ("@" + hbHealth + "@" + HBaseHealth + "@" + ApplicationManager.Gold.ToString());
        Debug.Log("Base Details : " + baseDetails);
        PlayerPrefs.SetString("BaseData", baseDetails);

        LevelInfo.LevelID = 22;
        ApplicationManager.CurrentLevel = 21;
        Application.LoadLevel("LoadingUI_#2");
    }

    /// <summary>
    /// Writes "0" for an empty base. Otherwise it writes "1", the tower type, level and special
    /// upgrade, then health and base health in invariant culture; type 6 also stores its control
    /// tower level after the special upgrade. For example, type 3 at level 2 with special 1, health
    /// 50 and base health 100 gives "1,3,2,1,50,100|".
    /// </summary>
    void SetTowerDetailsOnBase(TowerBase2D towerBase)
    {
        if (towerBase.InvolvedTower == null)
        {
            baseDetailsTemp = ("0");
        }
        else
        {
            baseDetailsTemp = "1"; 
            int Id = towerBase.InvolvedTower.towerTypeNumber; 
    		baseDetailsTemp += "," + Id;
    		if (Id == 6) 
    		{
    			baseDetailsTemp += "," + towerBase.InvolvedTower.levelNo + "," + towerBase.InvolvedTower.specialUpgradeNo + "," + towerBase.InvolvedTower.controlTowerLevel + "," + towerBase.InvolvedTower.towerHealth.ToString(CultureInfo.InvariantCulture) + "," + towerBase.InvolvedTower.GetTowerBaseHealth().ToString(CultureInfo.InvariantCulture);
    		}
    		else 
    		{
    			baseDetailsTemp += "," + towerBase.InvolvedTower.levelNo + "," + towerBase.InvolvedTower.specialUpgradeNo + "," + towerBase.InvolvedTower.towerHealth.ToString(CultureInfo.InvariantCulture) + "," + towerBase.InvolvedTower.GetTowerBaseHealth().ToString(CultureInfo.InvariantCulture);
    		}
        }
        baseDetails += baseDetailsTemp + "|";
    }

    void OnDestroy()
    {
        TowerBases = null;
        HumanBase = null;
    }
}
