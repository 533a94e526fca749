/*
 * Passes animation completion events from this object to parentUnit, along with the animation ID.
 */
using UnityEngine;

public class FactoryUnitAnimEventReceiver : MonoBehaviour
{
	public FactoryUnitBase2D parentUnit;
	
	public void AnimationCompleted(int animID) {
		parentUnit.AnimationCompleted(animID);
	}
	
	void OnDestroy(){
		parentUnit = null;
	}
}
