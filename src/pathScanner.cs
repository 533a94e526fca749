/*
 * A GUI scan button toggles an obstacle object and its collider, then rescans the A* graphs.
 */
using UnityEngine;
using Pathfinding;

public class pathScanner : MonoBehaviour {

	private AstarData _aData;
	public AstarPath _aPath;
	public GameObject COL;

	private bool toggle = false;


	void Start () {
		COL.SetActive(toggle);
	}
	
	void Update () {
		
	}

	void OnGUI(){
		if(GUI.Button(new Rect(200, 20, 100, 50), "scan")) {
			toggle = !toggle;
			COL.SetActive(toggle);
			COL.collider.enabled = toggle;
			// The rescan comes after the toggle so the graphs pick up the new state.
			_aPath.Scan();
		}
		 
	}
}
