using UnityEngine;
using System.Collections;

public class TowerBaseAnim : MonoBehaviour
{
	// GetAnimator
	private Animator _Animator;

	#region functions
	void Start()
	{
		_Animator = gameObject.GetComponent<Animator>();
		if(_Animator != null)
		{
			// Speed zero holds the animation on its first frame until the base is clicked.
			_Animator.speed = 0.0f;
		}
	}

	// function for playing the base animation when clicked.
	public void PlayBaseAnimation()
	{
		if(_Animator != null)
		{
			_Animator.speed = 1.0f;
		}
	}

	// this function is called by the animation Event to stop the animation
	public void AnimationCompleted()
	{
		if(_Animator != null)
		{
			// The animation event sets speed back to zero so the click animation plays once per
			// click.
			_Animator.speed = 0;
		}
	}
	#endregion

	IEnumerator StopAnim()
	{
		yield return new WaitForEndOfFrame();
		if(_Animator != null)
		{
			_Animator.speed = 0.0f;
		}
	}


	//OnDestroy
	private void OnDestroy()
	{
		_Animator = null;
	}
}
