/*
 * Shows a number on the UILabel of the same GameObject, writing "UNLIMITED" for values of 10000 or
 * more, either at once or after a 0.2 second delay followed by a white-to-green colour tween and a
 * scale tween from 9 to 11. The animated path stores the value and postfix in fields that the
 * ChangeValue coroutine reads only after its delay, so a second call within that delay changes
 * what an earlier pending coroutine shows. Awake must run first, since it caches the label and
 * tweeners the coroutine uses.
 */
using UnityEngine;
using System.Collections;

public class AttributeValueAnim : MonoBehaviour {
	private TweenColor colourTweener;
	private TweenScale scaleTweener;
	private UILabel val;
	private float value;
	private string additionalPostfix = string.Empty;

	// colours
	private Color originalColour;
	private Color tweenColour;

	// scale
	private Vector3 originalScale;
	private Vector3 tweenScale;
	
	// Use this for initialization
	void Awake () {
		val = gameObject.GetComponent<UILabel>();		

		colourTweener = gameObject.GetComponent<TweenColor>();
		scaleTweener = gameObject.GetComponent<TweenScale>();
		
		// colours
		originalColour = Color.white;
		tweenColour = Color.green;
		
		// scales
		originalScale = new Vector3(9, 9, 9);
		tweenScale = new Vector3(11, 11, 11);
		
		// The tweeners stay off until StartTweening turns them on, so nothing animates before the
		// first animated change.
		colourTweener.enabled = false;
		scaleTweener.enabled = false;
	}
	
	public void ChangeValueOnly(float value)
	{
		string valString = null;
		
		val = gameObject.GetComponent<UILabel>();		
		// For example, 9999 shows "9999" and 10000 shows "UNLIMITED".
		if(value >= 10000)
		{
			valString = "UNLIMITED";
		}
		else
		{
			valString = value.ToString();
		}
		val.text = valString;
	}
	
	public void ChangeValueOnly(float value, string additionalPostfix)
	{
		string valString = null;
		val = gameObject.GetComponent<UILabel>();
		// In the UNLIMITED case the postfix is not shown.
		if(value >= 10000)
		{
			valString = "UNLIMITED";
		}
		else
		{
			valString = value.ToString() + additionalPostfix;
		}
		
		val.text = valString;
	}
	
	public void ChangeValueAndPlayAnimation (float value) {
		this.value = value;
		// Clears any postfix left by an earlier two-argument call, because the coroutine reads
		// this field.
		this.additionalPostfix = string.Empty;
		StartCoroutine("ChangeValue");
	}

	public void ChangeValueAndPlayAnimation(float value, string additionalPostfix)
	{
		this.additionalPostfix = additionalPostfix;
		
		this.value = value;
		StartCoroutine("ChangeValue");
	}
	
	IEnumerator ChangeValue() {
		yield return new WaitForSeconds(0.2f);
		string valString = null;

		if(value >= 10000)
		{
			valString = "UNLIMITED";
		}
		else
		{
			valString = value.ToString() + additionalPostfix;
		}
		val.text = valString;
		
		StartTweening ();
	}
	
	void StartTweening() {
		colourTweener.enabled = true;
		
		colourTweener.from = originalColour;
		colourTweener.to = tweenColour;
		// Resetting before each Play makes every change replay the tween from its from values.
		colourTweener.Reset();
		colourTweener.Play(true);
		
		scaleTweener.enabled = true;
		scaleTweener.from = originalScale;
		scaleTweener.to = tweenScale;
		scaleTweener.Reset();
		scaleTweener.Play(true);
	}

	// getters setters
	public string getValue{
		get{
			 val = gameObject.GetComponent<UILabel>();
			return val.text;
		}
	}
	
	public void setValue(string text_){
		val = gameObject.GetComponent<UILabel>();
		 val.text = text_;
		
	}
	
	void OnDestroy() {
		val = null;
	}
}
