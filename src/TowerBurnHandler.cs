/*
 * Shows fire and grunge effects on a tower as its health drops. StartBurn stores the health
 * fraction, and FixedUpdate checks it about once a second. Each check calls Burning, which raises
 * the burn stage by one step and fades in the grunge sprite. StopBurning and UpgradeBurning hide
 * the effects, but only StopBurning also resets the stored fraction.
 */
using UnityEngine;

public class TowerBurnHandler : MonoBehaviour {
	
	public  GameObject BurningFlames1, BurningFlames2, BurningFlames3;
	private float healthPercentageBase = 1;
	
	float reloadTime = 1f, reloadTimeBase=1f;
	
	public GameObject GrungeImage;
	private SpriteRenderer _GrungeSprite;
	private enum BurnLevels{none, first, second};
	BurnLevels burnLvl = BurnLevels.none;
	// Use this for initialization
	void Start () {
		
		healthPercentageBase = 1.0f;
		reloadTime = reloadTimeBase = 1f;
		burnLvl = BurnLevels.none;
		StopBurning();
		
		if(GrungeImage)
		{
			_GrungeSprite = GrungeImage.GetComponent<SpriteRenderer>();
			_GrungeSprite.color = new Color(1,1,1,1);
		}
	}

    /// <summary>
    /// Counts down only while the stored fraction is at or below 0.6. When the one-second timer
    /// passes zero, Burning runs and the timer restarts; StopBurning sets the fraction to 1, which
    /// halts the countdown wherever it stands.
    /// </summary>
    void FixedUpdate() {
        if (healthPercentageBase <= 0.6f) {
            reloadTime -= Time.fixedDeltaTime;
            if (reloadTime < 0) {
                Burning(healthPercentageBase);
                reloadTime = reloadTimeBase;
            }
        }
    }
	
	public void StartBurn(float healthPercentage)
	{
		healthPercentageBase = healthPercentage;
	}
	
	/// <summary>
	/// Each branch needs the previous stage, so a drop from full health straight to 0.1 lights
	/// flames 1, 2 and 3 over three successive calls. From FixedUpdate the reset branch runs only
	/// at exactly 0.6. Once at the second stage, later calls at or below 0.2 keep re-checking
	/// flames 3.
	/// </summary>
	void Burning(float healthPercentage)
	{	
		if(healthPercentage >= 0.6f)
		{
			if(BurningFlames1)
				if(BurningFlames1.activeSelf)
					BurningFlames1.SetActive(false);
			if(BurningFlames2)
				if(BurningFlames2.activeSelf)
					BurningFlames2.SetActive(false);
			if(BurningFlames3)
				if(BurningFlames3.activeSelf)
					BurningFlames3.SetActive(false);
			if(GrungeImage)
			{
				if(GrungeImage.activeSelf)
				{
					GrungeImage.SetActive(false);
					_GrungeSprite.color = new Color(1,1,1,1);
				}	
			}
			
			burnLvl = BurnLevels.none;
		}
		else if((healthPercentage < 0.6f) && (burnLvl == BurnLevels.none))
		{
			if(BurningFlames1)
				if(!BurningFlames1.activeSelf)
					BurningFlames1.SetActive(true);
			if(BurningFlames2)
				BurningFlames2.SetActive(false);
			if(BurningFlames3)
				BurningFlames3.SetActive(false);
			
			burnLvl = BurnLevels.first;
		}
		else if((healthPercentage <= 0.4f) && (burnLvl == BurnLevels.first))
		{
			if(BurningFlames2)
				if(!BurningFlames2.activeSelf)
					BurningFlames2.SetActive(true);
			if(BurningFlames3)
				BurningFlames3.SetActive(false);
			
			burnLvl = BurnLevels.second;
		}
		else if((healthPercentage <= 0.2f) && (burnLvl == BurnLevels.second))
		{
			if(BurningFlames3)
				if(!BurningFlames3.activeSelf)
					BurningFlames3.SetActive(true);
		}
		if(GrungeImage)
		{
			// Alpha rises as health falls: 0.3 gives 1 - 0.3/0.6 = 0.5. At zero health the sprite
			// keeps its last alpha.
			if(healthPercentage < 0.6f && healthPercentage > 0)
			{
				GrungeImage.SetActive(true);
				float _Alpha = 1 - (healthPercentage / 0.6f);
				_GrungeSprite.color = new Color(1,1,1,_Alpha);
			}
		}
	}
	
	public void StopBurning()
	{
		burnLvl = BurnLevels.none;
		healthPercentageBase = 1;
		if(BurningFlames1)
			if(BurningFlames1.activeSelf)
				BurningFlames1.SetActive(false);
		if(BurningFlames2)
			if(BurningFlames2.activeSelf)
				BurningFlames2.SetActive(false);
		if(BurningFlames3)
			if(BurningFlames3.activeSelf)
				BurningFlames3.SetActive(false);
		
		if(GrungeImage)
			if(GrungeImage.activeSelf)
				GrungeImage.SetActive(false);
	}
	
	/// <summary>
	/// Clears all effects only when the new fraction is 0.6 or more. It leaves healthPercentageBase
	/// unchanged, so while the stored fraction is still at or below 0.6, the FixedUpdate timer
	/// keeps calling Burning.
	/// </summary>
	public void UpgradeBurning(float healthPercentage)
	{
		if(healthPercentage >= 0.6f)
		{
			if(BurningFlames1)
				if(BurningFlames1.activeSelf)
					BurningFlames1.SetActive(false);
			if(BurningFlames2)
				if(BurningFlames2.activeSelf)
					BurningFlames2.SetActive(false);
			if(BurningFlames3)
				if(BurningFlames3.activeSelf)
					BurningFlames3.SetActive(false);
			if(GrungeImage)
			{
				if(GrungeImage.activeSelf)
				{
					GrungeImage.SetActive(false);
					_GrungeSprite.color = new Color(1,1,1,1);
				}	
			}
			
			burnLvl = BurnLevels.none;
		}
	}

    void OnDestroy()
    {
        BurningFlames1 = null;
        BurningFlames2 = null;
        BurningFlames3 = null;
        GrungeImage = null;
        _GrungeSprite = null;
        
    }
}
