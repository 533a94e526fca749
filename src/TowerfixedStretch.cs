/*
 * Plays a short scale bounce after StretchTowerDuringOnClick sets a flag. FixedUpdate grows the
 * scale and returns it to the value it had at Start.
 */
using UnityEngine;

public class TowerfixedStretch : MonoBehaviour {
	private Transform trans;
	private Vector3 originalLocalScale;
	private Vector3 currentLocalScale;
	private float _localTime;
	private float halfSecBase;
	private float offsetScale;
		
	void Start () 
	{
		trans = this.gameObject.transform;
		
		originalLocalScale = trans.localScale;
		
		currentLocalScale = originalLocalScale;
		
			_localTime = 0.0f;
		
		halfSecBase = 0.1f;
		
		offsetScale = 4.0f;	
	}
	
	private bool doOperation = false;
	public  void StretchTowerDuringOnClick()
	{
		doOperation = true;
	}
	
	void FixedUpdate ()
	{
		if( doOperation == true)
		{		
			// With offsetScale 4 and halfSecBase 0.1 the factor is 4t - 40t². It is 0 at t=0,
			// peaks at 0.1 at t=0.05 (110% of the original scale) and returns to 0 at t=0.1, after
			// which the scale is reset exactly.
			trans.localScale = originalLocalScale + currentLocalScale *
							   (((-(_localTime * _localTime) * ((offsetScale) / (halfSecBase))) +
							   (_localTime * offsetScale)));
			
			_localTime += Time.fixedDeltaTime;
			
			if( _localTime > halfSecBase)
			{
				trans.localScale = originalLocalScale;
				
				currentLocalScale = originalLocalScale;
				
				doOperation = false;
				
				_localTime = 0.0f;
			}
		}
	}
	
	void OnDestroy()
	{
		trans = null;
	}
}
