/*
 * Pops the base indicator in by tweening its scale from 0 to 1. Awake disables the tween so it
 * plays only when ShowIndicator is called.
 */
using UnityEngine;

/// <summary>
/// Tower base2 d mobile indicator.
/// </summary>
public class TowerBase2DMobileIndicator : MonoBehaviour
{
	private TweenScale TweenIndicator;
	private Transform trans;

	//Awake
	private void Awake()
	{
		TweenIndicator = gameObject.GetComponent<TweenScale>();
		trans = gameObject.transform;
		TweenIndicator.enabled = false;
	}

	//ShowIndicator
	public void ShowIndicator()
	{
		// Scale is zeroed before the tween is enabled so the indicator does not flash at full
		// size.
		trans.localScale = Vector3.zero;
		TweenIndicator.enabled = true;
		TweenIndicator.from = Vector3.zero;
		TweenIndicator.to	= Vector3.one;
		TweenIndicator.Reset();
		TweenIndicator.Play(true);
	}

	//OnDestroy
	private void OnDestroy()
	{
		trans = null;
		TweenIndicator = null;
	}
}
