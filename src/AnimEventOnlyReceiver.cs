/*
 * Forwards an AnimationCompleted animation event to parent; SendMessage with RequireReceiver logs
 * an error if no receiver exists.
 */
using UnityEngine;

public class AnimEventOnlyReceiver : MonoBehaviour
{
	public  GameObject parent;

	public void AnimationCompleted()
	{
		parent.SendMessage("AnimationCompleted", SendMessageOptions.RequireReceiver);		
	}

    private void OnDestroy()
    {
        parent = null;
    }
}
