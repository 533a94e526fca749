/*
 * Tracks one touch by finger id. BeginTracker sets both start and end to the touch position, and
 * UpdateTracker moves the end and sets isDirty, which stays set until Clean. A newly built tracker
 * already counts as dirty.
 */
using UnityEngine;

public class FingerTouchTracker 
{
	public int      fingerId;
	public bool     isDirty;
	public Vector2  startPoint;
	public Vector2  endPoint;
	
	public FingerTouchTracker(Touch touch)
	{
		fingerId = touch.fingerId;
		BeginTracker(touch);
		UpdateTracker(touch);
	}
	
	public void Clean()
	{
		isDirty = false;
	}
	
	public void BeginTracker(Touch touch)
	{
		startPoint = new Vector2( touch.position.x, touch.position.y);
		endPoint = startPoint;
	}
	
	public void UpdateTracker(Touch touch)
	{
		isDirty = true;
		endPoint = new Vector2( touch.position.x, touch.position.y);
	}
	
	public void End()
	{
		
	}
}
