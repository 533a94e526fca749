using UnityEngine;

public class FollowPosition : MonoBehaviour {

	public Transform targetPosition;
	public bool isOffset;
	float initXpos;
	
	// Use this for initialization
	void Start () {
		initXpos = transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		if(isOffset)
		{
			// Only x follows, shifted by the start x, and y and z are kept. For example a start x
			// of 2 and target x of 5 gives 7.
			transform.position = new Vector3(targetPosition.position.x + initXpos, transform.position.y,transform.position.z);
		}
		else
		{
			transform.position = targetPosition.position;
		}
	}
}
