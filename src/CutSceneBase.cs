using UnityEngine;

/// <summary>
/// Holds no behaviour of its own.
/// </summary>
public class CutSceneBase : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

}
