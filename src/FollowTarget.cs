/*
 * Every frame copies the target's local position, scale and rotation onto this object, moving x by
 * offset to the right, or to the left when isInvert is set.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour
{
	public Transform Target;
	public float offset;
	public bool isInvert;
	
	void Update()
	{
		float targetX = Target.localPosition.x;
		
		if(isInvert == false)
		{
			// With targetX 10 and offset 2 this gives x 12; the inverted branch gives 8.
			transform.localPosition = new Vector3(targetX + offset, Target.localPosition.y, Target.localPosition.z);
			transform.localScale = Target.localScale;
			transform.localEulerAngles = Target.localEulerAngles;
		}
		else
		{
			transform.localPosition = new Vector3(targetX - offset, Target.localPosition.y, Target.localPosition.z);
			transform.localScale = Target.localScale;
			transform.localEulerAngles = Target.localEulerAngles;
		}
	}
	
	void OnDestroy() {
		Target = null;
	}
}
