/*
 * Wraps an Animator whose playback speed can be set or slowed step by step. It returns itself to
 * the pool on the physics step after Remove is called.
 */
using UnityEngine;

public class Creep14CrossHair : MonoBehaviour {
	private Animator anim;
	private bool removeItem;
	private float animTime;

	private void Awake () 
    {
		anim= gameObject.GetComponent<Animator>();
	}

	private void Start () 
    {
		SetAnimationSpeed(1.0f);
	}

	private void Update () 
    {
	}

	public void Init(float animTime)
	{
		this.animTime= animTime;
	}

	public void ReduceAnimSpeed()
	{
		float rate= anim.speed/20.0f;
		// Each call cuts speed by 5%, for example 1.0 to 0.95 to 0.9025, so the speed shrinks
		// toward zero without reaching it.
		SetAnimationSpeed(anim.speed - anim.speed/20.0f);
	}

	public void SetAnimationSpeed(float speed)
	{
		// Negative speeds are ignored and leave the current speed unchanged.
		if (speed >= 0.0f)
			anim.speed= speed;
	}

	public float GetAnimSpeed()
	{
		return anim.speed;
	}

	private void FixedUpdate()
	{
		if (removeItem) {
			removeItem= false;
			// Speed is reset to 1 so a reused instance does not keep the slowed rate.
			anim.speed = 1.0f;
			ObjectPoolManager.DestroyPooled (gameObject);
		}
	}

	public void Remove()
	{
		removeItem= true;
	}

	private void OnDestroy()
	{
		if (anim != null) {
			anim.StopPlayback ();
		}
		anim= null;
	}
}
