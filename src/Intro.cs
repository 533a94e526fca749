using UnityEngine;
using System.Collections;
using System.Globalization;
public class Intro : MonoBehaviour 
{
	public float waitTime = 4f;

	// Use this for initialization
	void Start () 
	{
		// Resets time scale in case a previous scene left it paused.
		Time.timeScale = 1;

		string name = SystemInfo.operatingSystem;

		if (name.Contains("Android OS")) {
			// Takes the three characters after the "Android OS " prefix, e.g. "4.4" from "Android
			// OS 4.4.2"; only their leading digits and dots are parsed.
			name = name.Substring(11, 3);
			int len = 0;
			while (len < name.Length && (char.IsDigit(name[len]) || name[len] == '.'))
				len++;
			float version = float.Parse(name.Substring(0, len), CultureInfo.InvariantCulture);

			if (version >= 4.4f) {
				ImmersiveMode.AddCurrentActivity();
			} else {
				ImmersiveMode.Clear();
			}
		}
	}

	public void Enter()
	{
		if (AudioManagerIntro.current)
			AudioManagerIntro.current.AU_GetIn();

		Application.LoadLevel("MainMenuUI");
	}

	IEnumerator LoadMainMenu()
	{
		yield return new WaitForSeconds(waitTime);

		Application.LoadLevel("MainMenuUI");
	}

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
