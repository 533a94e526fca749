/*
 * On click, plays the fast-forward sound if an audio manager exists, then sets Target's animation
 * speed.
 */
using UnityEngine;

public class ForwardAnim : MonoBehaviour {
public Animator Target; 
public float speed = 1;  

void OnClick()
{
    Debug.Log("click!!!");

    if (AudioManagerCutScenes.current!=null)
        AudioManagerCutScenes.current.AU_OnClickFastForward();


    // Animator speed scales playback rate, so 2 plays twice as fast.
    Target.speed = speed;
}
}
