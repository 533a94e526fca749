/*
 * Trigger that calls ReachedStartPoint on the CreepBoss02PathBurn passed to Init whenever an
 * object tagged tag_PathBurnMover enters; Init must run first.
 */
using UnityEngine;

public class CreepBoss02PathBurnMoveStartPoint : MonoBehaviour
{

	private CreepBoss02PathBurn informer;

	public void Init (CreepBoss02PathBurn informer)
	{
		this.informer = informer; 
	}

	private void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag.Equals ("tag_PathBurnMover")) {
			informer.ReachedStartPoint ();
		}
	}

	private void OnDestroy ()
	{
		informer = null;
	}
}
