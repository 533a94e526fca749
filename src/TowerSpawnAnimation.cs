/*
 * Plays a tower's spawn animation. PlaySpawnAnimation shows this object and the optional Rotator,
 * calls CanAttackTheTower(false) on the parent tower and plays the Spawn state at the given speed.
 * StopSpawnAnimation waits until the end of the frame, then calls CanAttackTheTower(true) and
 * hides both objects again.
 */
using UnityEngine;
using System.Collections;

public class TowerSpawnAnimation : MonoBehaviour {

	public GameObject Rotator;
	private Animator anim;
	public Tower2DFixed ParentTower;

	// Use this for initialization
	void Awake () {
		anim = this.gameObject.GetComponent<Animator>();
		this.gameObject.SetActive(false);
		if(Rotator)
		{
			Rotator.SetActive(false);
		}
	}
	
	public void PlaySpawnAnimation(float _speed)
	{
		this.gameObject.SetActive(true);
		if(Rotator)
		{
			Rotator.SetActive(true);
		}
		ColliderStates(false);
		anim.speed = _speed;
		anim.Play("Spawn");
	}

	public void StopSpawnAnimation()
	{
		// A coroutine can only start while this object is active, which PlaySpawnAnimation
		// ensures.
		StartCoroutine("GameObjectActiveState");
	}

	private void ColliderStates(bool state)
	{
		ParentTower.CanAttackTheTower(state);
	}

	IEnumerator GameObjectActiveState()
	{
		yield return new WaitForEndOfFrame();

		ColliderStates(true);
		this.gameObject.SetActive(false);
		if(Rotator)
		{
			Rotator.SetActive(false);
		}
	}
	
	void OnDestroy()
	{
		Rotator = null;
		anim = null;
		ParentTower = null;
	}
}
