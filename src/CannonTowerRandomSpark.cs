/*
 * Flickers a cannon's eight spark objects on and off at random for a few seconds. Awake leaves
 * both flags false, so FixedUpdate does nothing until Init builds the list, hides every spark and
 * starts a burst of random length. When the burst's time runs out, StopSpark hides them all again.
 */
using UnityEngine;
using System.Collections.Generic;

public class CannonTowerRandomSpark : MonoBehaviour 
{

	public GameObject Spark01, Spark02, Spark03, Spark04, Spark05, Spark06, Spark07, Spark08;
	
	List<GameObject> SparkObjects;
	int sparkObjectsCount;
	
	float sparkDuration;
	float smallTimeActive;
	float smallTimeActiveBase;
	
	bool smallSparkNow;
	bool sparkNow;
	
	#region Monobehaviour events
	
	void Awake ()
	{		
		// DisableAllEffects reads the eight fields directly, so this works before Init has built
		// the list.
		StopSpark();
	}
	
	public void Init ()
	{
		SparkObjects = new List<GameObject>();
		SparkObjects.Add(Spark01);
		SparkObjects.Add(Spark02);
		SparkObjects.Add(Spark03);
		SparkObjects.Add(Spark04);
		SparkObjects.Add(Spark05);
		SparkObjects.Add(Spark06);
		SparkObjects.Add(Spark07);
		SparkObjects.Add(Spark08);
		
		DisableAllEffects();

		sparkObjectsCount = SparkObjects.Count;
		
		smallTimeActive = Random.Range(.5f, 1.2f);
		sparkDuration = Random.Range(3f, 4.5f);
			
		smallSparkNow = true;
		sparkNow = true;
		
	}
	
	void FixedUpdate ()
	{
		if (sparkNow)
		{
			if (smallSparkNow)
			{
				smallTimeActive -= Time.fixedDeltaTime;
			
				// Two independent picks: one spark turns on and another turns off, and if both
				// land on the same index that spark ends the step off.
				int rando  = Random.Range(0, sparkObjectsCount);
				SparkObjects[rando].SetActive(true);
				
				rando  = Random.Range(0, sparkObjectsCount);
				SparkObjects[rando].SetActive(false);
				
				smallTimeActiveBase = Random.Range(1,2);
				smallTimeActive = smallTimeActiveBase;
				
				if (SparkObjects.Count == 0)
					smallSparkNow = false;
			}
			
			
			// Counted in physics time: a 3-second burst at a 0.02 s fixed step lasts 150 steps.
			sparkDuration -= Time.fixedDeltaTime;
			if (sparkDuration < 0)
			{
				StopSpark();
			}
		}
		
	}
	
	#endregion
	
	#region Private methods
	
	void DisableAllEffects ()
	{
		Spark01.SetActive(false);
		Spark02.SetActive(false);
		Spark03.SetActive(false);
		Spark04.SetActive(false);
		Spark05.SetActive(false);
		Spark06.SetActive(false);
		Spark07.SetActive(false);
		Spark08.SetActive(false);
	}
	
	#endregion
	
	#region Public methods
	
	public void StopSpark ()
	{
		smallSparkNow = false;
		sparkNow = false;
		
		DisableAllEffects();
	}
	
	#endregion

	#region Cleanup

	void OnDestroy ()
	{
		Spark01 = null;
		Spark02 = null;
		Spark03 = null;
		Spark04 = null;
		Spark05 = null;
		Spark06 = null;
		Spark07 = null;
		Spark08 = null;
		// The list exists only once Init has run.
		if (SparkObjects != null)
		{
			SparkObjects.Clear();
		}
		SparkObjects = null;
	}

	#endregion
}
