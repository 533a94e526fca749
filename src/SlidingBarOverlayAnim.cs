/*
 * Animates a bar by scaling its transform on x, with y and z fixed at 1. InformNoAnimation sets
 * the width at once. InformAnimation starts a timed change that Update plays each frame and that
 * ends by snapping to nextVal.
 */
using UnityEngine;

public class SlidingBarOverlayAnim : MonoBehaviour {
    Transform trans;

    bool  startWork = false;
    float currentVal = 0;
    float nextVal = 0;

    float duration = 0;
    float elapseVal = 0;
    float speed = 0;
    bool isReverse = false;

    Vector3 valueVec;
    void Awake()
    {
        trans = gameObject.transform;
        startWork = false;
    }

    public void InformNoAnimation(float currentVal)
    {
        this.currentVal = currentVal;
        Vector3 newVec = new Vector3(currentVal, 1, 1);
        trans.localScale = newVec;
        startWork = false;
    }
    public void InformAnimation(float currentVal, float nextVal, float speed, float duration, bool isReverse)
    {
        this.currentVal = currentVal;
        this.nextVal = nextVal;
        this.duration = duration;
        this.speed = speed;
        this.isReverse = isReverse;
        elapseVal = 0;
        startWork = true;
    }
	// Update is called once per frame
    void Update()
    {
        if (startWork)
        {
            duration -= Time.deltaTime;
            // Width moves by speed per second from currentVal; forward is not clamped, reverse
            // stops at 0. Example: from 0.2 at speed 0.5, going forward, after 0.5 s the width is
            // 0.45.
            elapseVal += speed * Time.deltaTime;
            if (isReverse == false)
            {
                valueVec = new Vector3(currentVal + elapseVal, 1, 1);
            }
            else if (currentVal - elapseVal <= 0)
            {
                valueVec = new Vector3(0, 1, 1);
            }
            else
            {
                valueVec = new Vector3(currentVal - elapseVal, 1, 1);
            }

            trans.localScale = valueVec;


            // Once duration runs out the width jumps to nextVal, whatever value the slide reached.
            if (duration < 0)
            {
                trans.localScale = new Vector3(nextVal, valueVec.y, valueVec.z);
                elapseVal = 0;
                startWork = false;
            }
        }
    }
    void OnDestroy()
    {
        trans = null;
    }
}
