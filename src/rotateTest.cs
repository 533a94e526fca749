using UnityEngine;

public class rotateTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Sets a fixed start rotation of -63.4 degrees about Z, which is clockwise.
		transform.rotation = Quaternion.AngleAxis(-63.4f, Vector3.forward);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
