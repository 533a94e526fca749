/*
 * Keeps one instance alive across scene loads and parses the static wave string into
 * DynWaveController.Creeps before switching to the dynamic loading scene, so dynamicWave must be
 * set before LoadLevel.
 */
using UnityEngine;

/// <summary>
/// Dynamic wave generator. LoadLevel loads the dynamic level
/// </summary>
public class DynWaveGen : MonoBehaviour {

	public static DynWaveGen currentDyn;

	public static string dynamicWave;
	
	void Awake ()
	{
		if(currentDyn != null && currentDyn != this)
		{
			Destroy(this.gameObject);
		}
		else
		{
			DontDestroyOnLoad(this.gameObject);
			currentDyn = this;
		}
		
		Debug.Log("DynWaveGen Awake");
	}
	
	public void LoadLevel()
	{
		Debug.Log("Load");
		LoadCreepData(dynamicWave);

		Application.LoadLevel("DynLoadingUI");

		LevelInfo.LevelID = (ApplicationManager.CurrentLevel + 1);//don't change. Used by UI
	}

	public void LoadCreepData (string _waveData)
	{
		// Entries are split by '|', then ':', then ','; field 1 is the row index, which must fall
		// within the 20 cleared rows, and field 2 is stored beside the flag, so "x,3,7" sets row 3
		// to 1 and 7.
		string[] waveLines= _waveData.Split('|');
		
		for(int i=0; i<20; i++)
		{
			DynWaveController.Creeps[i,0] = 0;
			DynWaveController.Creeps[i,1] = 0;
		}
		
		foreach(string waveLine in waveLines)
		{
			string[] waves = waveLine.Split(':');
			foreach(string singleWave in waves)
			{
				string[] creepData = singleWave.Split(',');
				
				DynWaveController.Creeps[int.Parse(creepData[1]),0] = 1;
				DynWaveController.Creeps[int.Parse(creepData[1]),1] = int.Parse(creepData[2]);//for compare only

			}
		}

		ApplicationManager.NumerOfTeamsAllowed = ApplicationManager.TeamsAllowedPerLevel[ApplicationManager.CurrentLevel];//according to level
		
	}
}
