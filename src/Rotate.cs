/*
 * Turns the object about its local Z axis by 10 degrees per second of physics time.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

	Transform trans;
	void Awake() {
		trans = gameObject.transform;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		trans.Rotate (Vector3.forward * Time.fixedDeltaTime * 10, Space.Self);
	}
}
