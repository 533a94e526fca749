using UnityEngine;

/// <summary>
/// Test-only loader: a button starts an async scene load and draws a progress bar.
/// </summary>
public class AsynchLoader : MonoBehaviour {

	AsyncOperation ao; // -- Loading 
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI() // -- Testing purpose
	{
		if( GUI.Button(new Rect(100,100,100,100), "Load" ))
		{
			Debug.Log("[LOAD]");
			ao = Application.LoadLevelAsync("Level_#4");
		}	
		
		// The bar width is progress times screen width; the log runs every OnGUI call, several per
		// frame.
		if(ao != null)
		{
			GUI.Box(new Rect(10, 10, Screen.width * ao.progress, 100), string.Empty);
			Debug.Log(Time.time + "[LOADING....." + ao.progress + "]");
		}
	}
	
	
	
	void OnDestroy()
	{
		ao = null;
	}
	
}
