/*
 * This script control the lifecycle of lava burner - from intitation to completio
 * It also make sure that call is not collected (chained) - i.e no more than 1 lava burning tower is active
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Repeats the vent cycle for as long as it exists: wait, smoke, blast with damage and healing,
/// then back to waiting.
/// </summary>
public class LavaBurnAndHealerController : MonoBehaviour {

	//========================= SETTING ===========================
	private float waitingDurationForStartSmoke_;
	private float smokingDuration_;
	private float damagingDuration_;

	public float waitingDurationForStartSmoke = 20f;
	public float smokingDuration = 10f;
	public float damagingDuration = 5f;

	//================= COMPONENTS AND GAMEOBJECTS ===============
	public LavaBurnerAndHealer LavaBurner;				//script responsible for doing the lava burning and healing - this is effect applicators
	private TowerDataHolder TowerData;					//complete cost and other info about towers - in this case we need lava damage value to towers only

	//================= FEATURE RELTED STATS =====================
	private float damageAmountToHumanUnits;				//damage value for selected towers, set from TowerData

	//used for changing the bgs state - we will have no more than 1 bg under attack
	public string burnerUniqName = "LAVA1";

	//--each of the burners game object has a visual effect attached
	public LavaHealAndBurnAnimationHandler[] smokers;
	private int smokersCount;

	void Start()
	{
		TowerData = new TowerDataHolder();
		damageAmountToHumanUnits = TowerData.lavaBurnDamageToHumanUnits;
		smokersCount = smokers.Length;
		StartState();
	}

	void StartState()
	{
		// Each phase gets a random extra of up to 10 seconds so the vents do not erupt on a fixed
		// beat.
		waitingDurationForStartSmoke_ = Random.Range(waitingDurationForStartSmoke, waitingDurationForStartSmoke + 10f);
		smokingDuration_ = Random.Range(smokingDuration, smokingDuration + 10f);
		damagingDuration_ = damagingDuration;

		// The damage field is shrunk and switched off before waiting starts, so nothing is burned
		// or healed between eruptions.
		LavaBurner.StopCollision();

		// The coroutines are started by name; renaming one of them breaks the chain without a
		// compile error.
		StartCoroutine("WaitingForSmoke");		//now wait for waitingDurationForStartSmoke_ number of seconds, then calls DoingSmoke, a corotine
	}

	IEnumerator WaitingForSmoke() {
		for (int i = 0; i < smokersCount; i++) {
			smokers[i].Waiting();
		}
		yield return new WaitForSeconds(waitingDurationForStartSmoke_);
		StartCoroutine("DoingSmoke");
	}

	IEnumerator DoingSmoke() {
		for (int i = 0; i < smokersCount; i++) {
			// The smoke length is passed on so each smoker can time its own warning colour change.
			smokers[i].StartSmokeFromBegining(smokingDuration_);
		}

		yield return new WaitForSeconds(smokingDuration_);
		StartCoroutine("Blasting");
	}


	IEnumerator Blasting() {
		for (int i = 0; i < smokersCount; i++) {
			smokers[i].StartBlasting();
		}
		if (AudioManager.current != null) {
			AudioManager.current.AU_LavaBurst();
		}
		// "LAVA1" is the applicator ID later compared on exit to remove only this vent's burns;
		// 0.2 is the heal fraction per second for creeps.
		LavaBurner.Init(damageAmountToHumanUnits, damagingDuration_, "LAVA1", 0.2f);			//this function puts the collider in location
		yield return new WaitForSeconds(damagingDuration_);
		DamagingDone();
	}

	void DamagingDone()
	{
		for (int i = 0; i < smokersCount; i++) {
			smokers[i].StopBlasting();
		}
		// Going back to StartState rolls new random durations for the next cycle.
		StartState();
	}

	void OnDestroy() {
		LavaBurner = null;
		TowerData = null;
	}
}
