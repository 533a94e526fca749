/*
 * Pooled muzzle effect: Init turns the object to face the target and plays its animation. Remove
 * hands it back to ObjectPoolManager at the end of the frame. Init caches the components, so it
 * must run before Remove.
 */
using UnityEngine;
using System.Collections;

public class NozzleAnimation : MonoBehaviour {
	
	private	Transform	trans;
	private	Animator	anim;
	
	public	void 	Init (Vector3 target, Vector3	source)
	{
		trans		=	gameObject.GetComponent<Transform>();
		anim		=	gameObject.GetComponent<Animator>();
		
		
		// The angle is measured from this object's own position, and source is not read. For
		// example, a target straight above gives 90 degrees about the z axis.
		float	angle  = (Mathf.Atan2(target.y - trans.position.y, target.x - trans.position.x)) * Mathf.Rad2Deg;
		trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		
		anim.Play("CannonNozzleAnim");
		print("Play Nozzle Anim : "+angle);
		
	}
	
	public	void	Remove()
	{
		StartCoroutine("StopAnim");
	}
	
	private	IEnumerator	StopAnim()
	{
		// Waiting for the end of the frame lets the current frame finish before the object goes
		// back to the pool.
		yield return	new	WaitForEndOfFrame();
		ObjectPoolManager.DestroyPooled(gameObject);
	}
	
	void OnDestroy()
	{
		trans		=	null;
		anim		=	null;
	}
}
