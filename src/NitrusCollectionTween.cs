/*
 * Plays this GameObject's Animation component when StartTweening is called, once Start has found
 * it.
 */
using UnityEngine;

public class NitrusCollectionTween : MonoBehaviour {
	private Animation anim;

	void Start () {
		
		anim = this.gameObject.GetComponent<Animation>();
	}
	
	public void StartTweening()
	{
		if( anim)
			anim.Play();
	}
	
	void OnDestroy()
	{
		anim = null;
	}
}
