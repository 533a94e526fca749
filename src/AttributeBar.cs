/*
 * Shows a UISprite fill bar tinted from yellow when empty to green when full. The bar is fully
 * opaque when isCurrentBar is set and at 0.25 alpha otherwise. InformMaximumValue sets the fill at
 * once, while InformToProgress starts a short animation that Update then runs.
 */
using UnityEngine;

public class AttributeBar : MonoBehaviour {

	public bool isCurrentBar;
	float alphaValue;
	float currentVal;
	float nextVal;
	bool isFull;
	UISprite bar;

	float duration;
	float elapseTime;
	float speed;
	bool wait;
	bool startWork;
	void Awake () {
		bar = gameObject.GetComponent<UISprite>();
		if(isCurrentBar)
		{
			alphaValue = 1f;
		}else{
			alphaValue = 0.25f;
		}
	}
	
	public void InformToProgress(float currentVal, float nextVal)
	{
		this.currentVal = currentVal;
		this.nextVal = nextVal;
		isFull = false;
		duration = 0.25f;
		elapseTime = 0;
		// This is the rate per second that closes the gap in 0.25 s. For example, going from 0.2
		// to 0.6 gives 1.6, so each tick adds 1.6 × fixedDeltaTime to elapseTime until duration
		// drops below zero.
		speed = (nextVal - currentVal) / duration; 
		bar.fillAmount = currentVal;
		startWork = true;
	}

	public void InformMaximumValue(float maxVal)
	{
		bar = gameObject.GetComponent<UISprite>();
		bar.fillAmount = maxVal;
		
		SetBarColour(maxVal);
	}

	public void InformUnAvailability()
	{
		if(isCurrentBar)
		{
			alphaValue = 1f;
		}else{
			alphaValue = 0.25f;
		}	
		
		bar = gameObject.GetComponent<UISprite>();
		bar.fillAmount = 0;
	}
	
	void Update () {
		if(startWork)
		{
			duration -= Time.fixedDeltaTime;
			elapseTime += speed * Time.fixedDeltaTime;
			bar.fillAmount = currentVal + elapseTime;
			SetBarColour(currentVal + elapseTime);

			if(duration < 0f)
			{
				duration = 0.25f;
				startWork = false;
			}			
		}
	}
	private void SetBarColour(float redValue)
	{
		if(isCurrentBar)
		{
			alphaValue = 1f;
		}else{
			alphaValue = 0.25f;
		}

		// Red is 1 − value and blue is one eighth of red, so a value of 0.6 gives the colour (0.4,
		// 1, 0.05).
		float maxRed = 1 - redValue;
		float maxGreen = maxRed / 8f;
		bar.color = new Color(maxRed, 1f, maxGreen, alphaValue);
	}

	void OnDestroy()
	{
		bar = null;
	}
}
