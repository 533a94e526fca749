using UnityEngine;

public class playCheck : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Collisions with this object currently trigger nothing here.
	/// </summary>
	void OnCollisionEnter(Collision col){

	}
}
