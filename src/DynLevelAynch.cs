/*
 * Loading screen for a dynamic wave. If DynWaveGen.currentDyn is null, Awake loads DynEditor at
 * once and disables the component, so Start and Update never run. Otherwise Start frees memory,
 * shows the wave, and starts an async scene load. Update copies that load's progress into the
 * slider each frame.
 */
using UnityEngine;

public class DynLevelAynch : MonoBehaviour {
	private AsyncOperation AO;
	public UILabel waveLabel;
	public UILabel noOfRigsLabel;
	public UISlider progress;

	void Awake()
	{
		if (DynWaveGen.currentDyn == null)
		{
			Application.LoadLevel ("DynEditor");
			enabled = false;
		}
	}
	// Use this for initialization
	void Start () {


        Resources.UnloadUnusedAssets();
		System.GC.Collect();

		Time.timeScale = 1f;
		waveLabel.text = "Creeps:  " + DynWaveGen.dynamicWave;
		LoadLevel ();
	
	}

	void LoadLevel()
	{
		// LevelInfo.isBack is cleared as soon as it is read, so it sends only one load back to
		// DynEditor; the rigs label is filled only on the path that loads a level.
		if (LevelInfo.isBack)
		{
			LevelInfo.isBack = false;
			AO = Application.LoadLevelAsync ("DynEditor");
		}
		else
		{
			noOfRigsLabel.text = "No of Rigs:  " + ApplicationManager.NumerOfTeamsAllowed;
			AO = Application.LoadLevelAsync ("Level_#" + LevelInfo.LevelID);
		}
	}

	// Update is called once per frame
	void Update () {
		if (AO != null)
			progress.sliderValue = AO.progress;
	}
}
