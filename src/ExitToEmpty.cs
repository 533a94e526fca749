/*
 * Draws two buttons: "Empty" loads empty_scene asynchronously and "Back" loads Intro.
 */
using UnityEngine;

public class ExitToEmpty : MonoBehaviour {


	void OnGUI () {
		if (GUI.Button  (new Rect (10, 10, 150, 30), "Empty")) {
			Application.LoadLevelAsync("empty_scene");
		}

		if (GUI.Button  (new Rect (10, 50, 150, 30), "Back")) {
			Application.LoadLevel("Intro");
		}
	}

}
