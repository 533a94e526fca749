/*
 * Shows the base-upgrade visuals for a fixed time: UpdateAnimationLevels plays a sound and
 * activates both objects, and FixedUpdate hides them when duration runs out, then restores
 * durationBase.
 */
using UnityEngine;

public class EnemyControlAnimationHandler : MonoBehaviour 
{
	public GameObject CircleAnim;
	public GameObject FrontAnim;
	
	private bool enableEffect;
	
	private float duration = 3.0f;
	private float durationBase = 3.0f;
	
	private void Start () 
	{
		CircleAnim.SetActive(false);
		FrontAnim.SetActive(false);
		
		enableEffect = false;
	}
	
	public void UpdateAnimationLevels()
	{
		AudioManager.current.AU_EnemyBaseUpgrade();
		
		CircleAnim.SetActive(true);
		FrontAnim.SetActive(true);
		
		enableEffect = true;
	}
	
	private void FixedUpdate () 
	{
		if(enableEffect)
		{
			duration -= Time.fixedDeltaTime;
			
			// A second call while the effect runs does not restart the timer, so the visuals hide
			// about 3 s after the first call.
			if(duration < 0.0f)
			{
				CircleAnim.SetActive(false);
				FrontAnim.SetActive(false);
				
				duration = durationBase;
				
				enableEffect = false;
			}
		}
	}
	
	private void OnDestroy()
	{
		CircleAnim = null;
		FrontAnim = null;
	}
}
