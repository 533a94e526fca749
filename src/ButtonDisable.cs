using UnityEngine;

/// <summary>
/// Toggle button handlers with KeyPress C
/// </summary>
public class ButtonDisable : MonoBehaviour {

	public UIImageButton button;
	bool toggle = false;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.C))
		{
			// Logs the state before the flip. Since toggle starts false, the first press enables
			// the button.
			Debug.Log("[      " + toggle.ToString().ToUpper() + "      ]");
			toggle = !toggle;
			button.isEnabled = toggle;
		}
	}
}
