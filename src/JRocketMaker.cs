using UnityEngine;

public class JRocketMaker : MonoBehaviour {

	public GameObject jRocketPrefab;
	public Transform target;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Q spawns a rocket here aimed at target, which must be assigned.
		if (Input.GetKeyDown (KeyCode.Q)) {
			GameObject myObj = (GameObject)Instantiate (jRocketPrefab, gameObject.transform.position, Quaternion.identity);
			JalrovikRocket rocket = myObj.GetComponent<JalrovikRocket>();
			rocket.Init(target);
		}
	}
}
