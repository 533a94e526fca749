/*
 * Activates Target, then forwards AnimationCompleted to it; a missing receiver raises no error.
 */
using UnityEngine;

public class AnimComplete : MonoBehaviour 
{
	public GameObject Target;
	public void AnimationCompleted()
    {
        Target.SetActive(true);
        Target.SendMessage("AnimationCompleted" , SendMessageOptions.DontRequireReceiver);
	}
}
