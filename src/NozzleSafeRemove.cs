/*
 * Hides a nozzle effect object at Start and shows it, playing "CannonNozzleAnim", when asked. A
 * call while the effect is already visible is ignored, so rapid shots do not restart it. Other
 * code must hide it again before it can replay.
 */
using UnityEngine;

public class NozzleSafeRemove : MonoBehaviour {
    public  GameObject _AnimPlayer;
    private Animator   _Anim;

	// Use this for initialization
	void Start () {
        // _AnimPlayer must be assigned; hiding it here means the effect appears only when fired.
        _Anim = _AnimPlayer.GetComponent<Animator>();
        _AnimPlayer.SetActive(false);
	}
	
    public  void PlayNozzleAnimation()
    {
        if (_AnimPlayer.activeSelf == false)
        {
            _AnimPlayer.SetActive(true);
            _Anim.Play("CannonNozzleAnim");
        }
    }

    void OnDestroy()
    {
        _AnimPlayer = null;
        _Anim       = null;
    }
}
