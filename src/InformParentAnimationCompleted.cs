/*
 * Passes an AnimationCompleted animation event on to parent through SendMessage, and skips it when
 * parent is unassigned or destroyed.
 */
using UnityEngine;

public class InformParentAnimationCompleted : MonoBehaviour 
{
    public GameObject parent;

	public  void AnimationCompleted()
	{
        if (parent != null)
        {
            parent.SendMessage("AnimationCompleted", SendMessageOptions.RequireReceiver);		
        }
    }

    private void OnDestroy()
    {
        parent = null;
    }
}
