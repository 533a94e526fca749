/*
 * Shows a level-up visual that returns to the pool on the first Update after AnimationCompleted;
 * AdjustFrontYPosition moves only the front part's height.
 */
using UnityEngine;

public class COLevelUpEffect : MonoBehaviour {

    bool removeEffect;
    public Transform frontEffect;
    
	// Use this for initialization
	void Start () {
        // Also reset on pool reuse, because the pool resends Start.
        removeEffect = false;
	}
	
	// Update is called once per frame
	void Update () {
	    if(removeEffect)
        {
            ObjectPoolManager.DestroyPooled(this.gameObject);
        }
	}

    public void AnimationCompleted()
    {
        removeEffect = true;
    }

    public void AdjustFrontYPosition(float yPos)
    {
        frontEffect.localPosition = new Vector3(frontEffect.localPosition.x, yPos, frontEffect.localPosition.z);
    }

    void OnDestroy()
    {
        frontEffect = null;
    }
}
