/*
 * Plain data holder for per-rig tuning values as public fields, with defaults only for creep
 * weight, attack distances, holding range, comeback time and click output.
 */
#pragma warning disable 1591
#pragma warning disable 0108

public class RigInfo {
	public float 			movingSpeed;
	public float 			healthBase;
	public int 				effectId;
	public float 			effectCooldownTime;
	public string			effectParameters;
	public string 			attackParameters1;
	public string 			attackParameters2;
	public float 			criticalAttackProbability;
	public float 			criticalAttackDamageFactor;
	public int 				maximumBearableCreepWeight = 100;
	public float 			shortRangeAttackDistance = 12f;
	/// <summary>
	/// Same default as the short range, 12.
	/// </summary>
	public float 			longRangeAttackDistance = 12f;
	public float 			holdingPositionRange = 5f;
	public float 			comeBackFromDeathTime = 5f;
	public string 			clickedOutput = string.Empty;
}
