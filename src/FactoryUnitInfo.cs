using UnityEngine;

public class FactoryUnitInfo
{
	//Rig Settings
	//Movement Speed
	public float movingSpeed = 1.0f;

	//Health related.
	public float healthBase = 400.0f;
	/// <summary>
	/// The limit is a whole-number weight of creeps, not a count.
	/// </summary>
	public int maximumBearableCreepWeight = 20;

	//Scanning Range
	public float guardRangeRadius = 3.0f;
	
	//Short Range Attack Parameters
	public float shortRangeDamageAmount = 50.0f;
	public float shortRangeAttackDistance = 1.0f;
	public float shortRangeAreaOfEffect = 0.5f;
	public float shortRangeAttackDuration = 0.5f;
	public float shortRangeAttackReloadTime = 1.0f;
	
	//Tap Attack
	//Long Range Attack Parameters
	public float longRangeDamageAmount = 150.0f;
	public float longRangeAttackDistance = 5.0f;
	public float longRangeAreaOfEffect = 2.0f;
	public float longRangeAttackDuration = 0.5f;
	public float longRangeAttackReloadTime = 1.5f;
	
	//Others.
	public string clickedOutput = string.Empty;
}
