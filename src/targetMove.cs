/*
 * Inspector checkboxes act as one-shot triggers, even in edit mode, that copy a position between a
 * 3D cube and a 2D cube through the main camera's screen mapping.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TargetMove : MonoBehaviour {

	public GameObject cube2D;
	public GameObject cube3D;

	public bool process2D, process3D, test;

	void Start () {
	
	}

	void Update () {

		if (process2D) {
			// The flag is cleared before processing so each tick runs the conversion once.
			process2D = false;
			Process2D();
		}

		if (process3D) {
			process3D = false;
			Process3D();
		}

		if (test) {
			test = false;
		}
	}

	void Process2D(){

		Debug.Log("Processing " + Screen.width + "  " + Screen.height);
		
		// The result is in pixels from the screen's bottom-left, with z as the distance from the
		// camera.
		this.cube2D.transform.localPosition = Camera.main.WorldToScreenPoint(this.cube3D.transform.localPosition);

	}

	void Process3D(){

		Vector3 tempVec = Camera.main.ScreenToWorldPoint(this.cube2D.transform.localPosition);
		// The input z was used as camera distance, and zeroing it places the cube on the z = 0
		// plane.
		tempVec.z = 0;
		this.cube3D.transform.localPosition = tempVec;

	}

	// Debug Testing

	void Test(){
		this.cube3D.transform.position = Vector3.Scale(this.cube3D.transform.position, Vector3.forward);
	}	
}
