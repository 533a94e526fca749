/*
 * Forwards animation events carrying an ID to the creep script that handles them.
 */
using UnityEngine;

public class CreepAnimEventReceiver : MonoBehaviour {
    public CreepAI2DBase parentUnit;

    public void AnimationCompleted(int animID) {
        parentUnit.AnimationCompleted(animID);
    }

    private void OnDestroy() {
        parentUnit = null;
    }
}
