/*
 * Holds the passive-skill modifiers of the active CO as a scene-wide singleton reached through
 * current, which Awake sets and OnDisable clears. SetPassiveSkillForCO parses the CO's
 * passiveSkillParameters text into the one modifier that CO affects, and other code reads the
 * values back through the getter properties and methods. Each call changes only the fields for the
 * given CO, so values written by earlier calls stay in place and unset modifiers keep their
 * defaults.
 */
using UnityEngine;
using System.Globalization;

public class COPassiveSkillManager2D : MonoBehaviour {

    public static COPassiveSkillManager2D current;

    float healthRegenerateInterval = 100f;
    float healthRegeneratePercentageBase = 0f;
    float healthRegeneratePercentage = 0f;
    float rangeIncreasePercentageBase = 0f;
    float rangeIncreasePercentage = 0f;
    float spawnDelayePercentageBase = 0f;
    float spawnDelayPercentage = 0f;
    float airUnitRangeIncreaseBase = 0f;
    float airUnitRangeIncreasePercentage = 0f;
    float groundUnitRangeIncreaseBase = 0f;
    float groundUnitRangeIncreasePercentage = 0f;
    float damageIncreasePercentageOfUnits = 0f; 
    /// <summary>
    /// Unlike the zero defaults above, these two start at 1 and stay 1 unless the matching CO sets
    /// them.
    /// </summary>
    float towerCostReductionPercentage = 1f;
    float criticalAttackProbabilityIncrease = 1f;

	// Use this for initialization
	void Awake () {
        current = this;
	}

    void OnDisable()
    {
        // Reading current after this object is disabled yields null.
        current = null;
    }

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

    public float HealthRegenerateInterval
    {
        get
        {
            return healthRegenerateInterval;
        }
    }


    public float HealthRegeneratePercentage
    {
        get
        {
            return healthRegeneratePercentage;
        }
    }

    public float RangeIncreasePercentage()
    {
        return rangeIncreasePercentage;
    }

    public float SpawnDelayPercentage()
    {
        return spawnDelayPercentage;
    }

    public float AirUnitRangeIncreasePercentage()
    {
        return airUnitRangeIncreasePercentage;
    }

    public float GroundUnitRangeIncreasePercentage()
    {
        return groundUnitRangeIncreasePercentage;
    }

    public float DamageIncreasePercentageOfUnits()
    {
        return damageIncreasePercentageOfUnits;
    }

    public float TowerCostReducedPercentage()
    {
        return towerCostReductionPercentage;
    }

    public float CriticalAttackProbabilityInfluenceByCO()
    {
        return criticalAttackProbabilityIncrease;
    }

    /// <summary>
    /// Parsing uses the invariant culture, so the text must use a dot as the decimal separator,
    /// e.g. "1.5", whatever the device locale; unparseable text throws FormatException, and a CO
    /// not listed here changes nothing.
    /// </summary>
    public void SetPassiveSkillForCO(TeamManager2D.COIDs coID, COInfo coInfo)
    {
        if (coID == TeamManager2D.COIDs.CuffDecker)
        {
            rangeIncreasePercentage = float.Parse(coInfo.passiveSkillParameters, CultureInfo.InvariantCulture);
        }
        else if (coID == TeamManager2D.COIDs.ArkoSen)
        {
            spawnDelayPercentage = float.Parse(coInfo.passiveSkillParameters, CultureInfo.InvariantCulture);
        }
        else if (coID == TeamManager2D.COIDs.NikaNiels)
        {
            // Expects "percentage,interval": for "5,10" the percentage becomes 5 and the interval
            // 10; text without a comma makes retPara[1] throw IndexOutOfRangeException.
            string[] retPara = coInfo.passiveSkillParameters.Split(',');
            healthRegenerateInterval = float.Parse(retPara[1], CultureInfo.InvariantCulture);
            healthRegeneratePercentage = float.Parse(retPara[0], CultureInfo.InvariantCulture);
        }
        else if (coID == TeamManager2D.COIDs.MahaRhiko)
        {
            // Only the first comma-separated value is read and any further values are ignored;
            // text without a comma is read whole, and the same holds for the branches below.
            string[] retPara = coInfo.passiveSkillParameters.Split(',');
            airUnitRangeIncreasePercentage = float.Parse(retPara[0], CultureInfo.InvariantCulture);
        }
        else if (coID == TeamManager2D.COIDs.MorbiusTheft)
        {
            damageIncreasePercentageOfUnits = float.Parse(coInfo.passiveSkillParameters, CultureInfo.InvariantCulture);            
        }
        else if (coID == TeamManager2D.COIDs.SheharaZane)
        {
            string[] retPara = coInfo.passiveSkillParameters.Split(',');
            groundUnitRangeIncreasePercentage = float.Parse(retPara[0], CultureInfo.InvariantCulture);
            
        }
        else if (coID == TeamManager2D.COIDs.CassiusDecker)
        {
            string[] retPara = coInfo.passiveSkillParameters.Split(',');
            towerCostReductionPercentage = float.Parse(retPara[0], CultureInfo.InvariantCulture);
        }
        else if (coID == TeamManager2D.COIDs.Korishiya)
        {
            string[] retPara = coInfo.passiveSkillParameters.Split(',');
            criticalAttackProbabilityIncrease = float.Parse(retPara[0], CultureInfo.InvariantCulture);
        }
    }
}
