using UnityEngine;

public class CLTestParent : MonoBehaviour {

	public CLTest ppp;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI() {
		// The GET button logs the tower ppp currently picks, or null.
		if (GUI.Button(new Rect (10, 10, 150, 30), "GET")) {
			Tower2D tw = ppp.GetTowerInRange();
			Debug.Log(tw);
		}
	}

}
