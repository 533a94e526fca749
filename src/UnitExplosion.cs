/*
 * Scales a pooled explosion and returns it to the pool at the FixedUpdate after ExplosionCompleted
 * is called. OnDestroy stops the animator's playback.
 */
using UnityEngine;

public class UnitExplosion : MonoBehaviour 
{
    private Animator anim;
    private Vector3 originalScale;
    private bool removeItem;
 
	void Awake () 
	{
		anim            = gameObject.GetComponent<Animator>();
		originalScale   = gameObject.transform.localScale;
        removeItem      = false;
	}

	void Start()
	{
	
	}
	
	public void InitExplosion(float scale)
	{
        // Scale is reset to the Awake value before multiplying, so repeated calls do not compound.
        // With (1, 1, 1) and a scale of 2, the result is (2, 2, 1), with z unchanged.
        gameObject.transform.localScale  = originalScale;
        gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x * scale, gameObject.transform.localScale.y * scale, gameObject.transform.localScale.z);
        removeItem      = false;
	}

    public void FixedUpdate()
    {
        if(removeItem)
        {
            removeItem = false;
            ObjectPoolManager.DestroyPooled(gameObject);
        }
    }

    public void ExplosionCompleted()
    {
        removeItem = true;
    }

    //unloadUnused
    private void OnDestroy()
    {
        anim.StopPlayback();
        anim            = null;
    }
}
