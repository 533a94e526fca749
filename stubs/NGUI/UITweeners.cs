// Stand-in for the NGUI interface library: tweens (UITweener, TweenPosition, TweenScale, TweenAlpha, TweenColor).
using UnityEngine;

// Moves a value from `from` to `to` over duration seconds of real time (a paused game, timeScale 0,
// still plays its screens' tweens), then sends callWhenFinished to eventReceiver with the tween.
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;

	float mFactor;
	bool mForward = true;
	float mLastTime;

	public void Play(bool forward)
	{
		mForward = forward;
		enabled = true;
	}

	// Back to the start of the current direction.
	public void Reset()
	{
		mFactor = mForward ? 0f : 1f;
		Sample(mFactor);
	}

	void OnEnable()
	{
		mLastTime = Time.realtimeSinceStartup;
	}

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		float step = duration > 0f ? (now - mLastTime) / duration : 1f;
		mLastTime = now;
		mFactor = Mathf.Clamp(mFactor + (mForward ? step : -step), 0f, 1f);
		Sample(mFactor);
		float end = mForward ? 1f : 0f;
		if (mFactor != end) return;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		// A receiver that Resets or Plays the tween again keeps it running.
		if (mFactor == (mForward ? 1f : 0f)) enabled = false;
	}

	protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor) { transform.localPosition = from + (to - from) * factor; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(float factor) { transform.localScale = from + (to - from) * factor; }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void Sample(float factor)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w == null) return;
		Color c = w.color;
		c.a = from + (to - from) * factor;
		w.color = c;
	}
}

public class TweenColor : UITweener
{
	public Color from = new Color(1f, 1f, 1f, 1f);
	public Color to = new Color(1f, 1f, 1f, 1f);

	protected override void Sample(float factor)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null)
			w.color = new Color(from.r + (to.r - from.r) * factor, from.g + (to.g - from.g) * factor,
				from.b + (to.b - from.b) * factor, from.a + (to.a - from.a) * factor);
	}
}
