/*
 * Holds an Animator frozen at speed zero from Start until PlayRotation restores normal speed.
 * StopRotation freezes it again at the end of the current frame, through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class NitrusRotation : MonoBehaviour {

    private Animator _Animator;
	// Use this for initialization
	void Start () {
        _Animator = this.gameObject.GetComponent<Animator>();
        _Animator.speed = 0f;
	}
	
    public void PlayRotation()
    {
        _Animator.speed = 1f;
    }

    public void StopRotation()
    {        
        StartCoroutine("StopAnim");        
    }

    IEnumerator StopAnim()
    {
        yield return new WaitForEndOfFrame();
        _Animator.speed = 0f;
    }

    private void OnDestroy()
    {
        _Animator = null;
    }

}
