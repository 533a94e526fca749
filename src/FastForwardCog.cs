/*
 * Fills the slider on this object upward from zero as time passes, using the gap since the stored
 * start time multiplied by ratio, and stops updating once timer seconds have elapsed.
 */
using UnityEngine;

public class FastForwardCog : MonoBehaviour
{


    float currentValue = 0;
    float ratio;
    float currentTime;
    float timer;
    bool isFastForwardSet;


    void Awake()
    {
        FastForward = this.gameObject.GetComponent<UISlider>();
        isFastForwardSet = false;
    }

    UISlider FastForward;

    // Update is called once per frame
    void Update()
    {
        if (isFastForwardSet)
        {
            float gap = Time.time - currentTime;
            if (gap < timer)
            {
                currentValue = gap * ratio;
                FastForward.sliderValue = currentValue;
            }
            else
            {

                // The slider keeps the last value set below the timer and is not forced to full.
                isFastForwardSet = false;
            }
        }
    }
}
