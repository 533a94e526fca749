/*
 * Plays pulse animations across this object's children, each of which carries a TweenPosition.
 * Start plays one child, chosen at random when isRandom is set. RandomPulse and SequentialPulse
 * hide the tweener passed in. SequentialPulse then plays the next child in order, wrapping at the
 * end.
 */
using UnityEngine;
using System.Collections.Generic;

public class PulseController : MonoBehaviour 
{
	private int noOfChilds;
	public int maxChilds	= 3;
	private int currentChild;
	public bool isRandom;
	/// <summary>
	/// Pulses still to report in the current random burst; a new burst starts only when this is 1
	/// or less.
	/// </summary>
	private int callToRandom;
	// Start
	void Start () 
	{
		noOfChilds	= this.transform.childCount;
		if(isRandom)
		{
			this.transform.GetChild(0).gameObject.SetActive(false);
			GameObject newChild	= this.transform.GetChild(Random.Range(0,noOfChilds)).gameObject;
			newChild.SetActive(true);
			TweenPosition pos	= newChild.GetComponent<TweenPosition>();
			pos.Reset();
			pos.Play(true);
		}
		else
		{
			GameObject newChild	= this.transform.GetChild(0).gameObject;
			newChild.SetActive(true);
			TweenPosition pos	= newChild.GetComponent<TweenPosition>();
			pos.Reset();
			pos.Play(true);
		}
	}
	
	public void RandomPulse(UITweener _pulse)
	{
		_pulse.gameObject.SetActive(false);
		NGUITools.SetActive(_pulse.gameObject, false);
		List<int> indexlist= new List<int>(callToRandom);
		bool firstTime = true;
		if(callToRandom <= 1)
		{
			// Burst size is 1..min(maxChilds, child count), as the upper bound of the int
			// Random.Range is exclusive.
			this.callToRandom	= Random.Range(1,Mathf.Min(this.maxChilds,noOfChilds)+1); 
			int currentRand = 0;
			for(int i = 0; i < callToRandom; i++)
			{
				currentRand = Random.Range(0,noOfChilds);

				if(!firstTime)
				{
					// This loop ends because the burst size never exceeds the child count, so an
					// unused index always remains.
					while(indexlist.Contains(currentRand))
					{
						currentRand = Random.Range(0,noOfChilds);
					}
				}
				firstTime=false;
				indexlist.Add(currentRand);
				
				GameObject newChild	= this.transform.GetChild(currentRand).gameObject;
				newChild.SetActive(true);
				NGUITools.SetActive(newChild, true);
				TweenPosition pos	= newChild.GetComponent<TweenPosition>();
				pos.Reset();
				pos.Play(true);
			}
		}
		else
		{
			// Counts down the burst: with a burst of 3, the next two calls drop it to 2 and then
			// 1, and the third call starts a new burst.
			callToRandom--;
		}
	}
	
	public void SequentialPulse(UITweener _pulse)
	{
		_pulse.gameObject.SetActive(false);
		currentChild++;
		// With 3 children the order runs 0, 1, 2, 0.
		if(currentChild == noOfChilds)
		currentChild = 0;	
		GameObject newChild	= this.transform.GetChild(currentChild).gameObject;
		newChild.SetActive(true);
		TweenPosition pos	= newChild.GetComponent<TweenPosition>();
		pos.Reset();
		pos.Play(true);
	}
}
