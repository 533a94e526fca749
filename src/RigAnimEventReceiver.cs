/*
 * Passes animation-completed ids from this object to the parent unit.
 */
using UnityEngine;

public class RigAnimEventReceiver : MonoBehaviour {

    public RigBase2D parentUnit;

    public void AnimationCompleted(int animID)
    {
        parentUnit.AnimationCompleted(animID);
    }

    void OnDestroy()
    {
        parentUnit = null;
    }
}
