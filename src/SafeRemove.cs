/*
 * Remove only marks the object; it goes back to the pool at the next FixedUpdate, with the flag
 * cleared first.
 */
using UnityEngine;

public class SafeRemove : MonoBehaviour 
{
    private bool removeItem;

    private void FixedUpdate()
    {
        if(removeItem)
        {
            removeItem = false;
            ObjectPoolManager.DestroyPooled(gameObject);
        }
    }

	public void Remove()
    {
        removeItem = true;
    }
}
