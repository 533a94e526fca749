/*
 * Passes PlayRotation through to the assigned NitrusRotation, which unfreezes its animator.
 */
using UnityEngine;

public class NitrusCollectDestination : MonoBehaviour {

    public NitrusRotation _Rotation;
	
    public void PlayRotation()
    {
        _Rotation.PlayRotation();
    }

    private void OnDestroy()
    {
        _Rotation = null;
    }
}
