/*
 * Boosts one tower's rate of fire, animation speed and moving speed from Init until the shared
 * removal time or an explicit RemoveEffect. Removal reverses the boost with the same three values
 * and returns this object to the pool at the end of the frame.
 */
using UnityEngine;
using System.Collections;

public class COSheharaZaneEffect : MonoBehaviour
{

    float effectRemoveTime;
    Tower2D tower;

    float rateOfFireIncreasePct;
    float animationSpeedIncreasePct;
    float movingSpeedIncreasePct;
    bool removeIsOn;

    public void Init(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct,float effectRemoveTime, Tower2D tw)
    {
        this.rateOfFireIncreasePct = rateOfFireIncreasePct;
        this.animationSpeedIncreasePct = animationSpeedIncreasePct;
        this.movingSpeedIncreasePct = movingSpeedIncreasePct;
        this.effectRemoveTime = effectRemoveTime;
        this.tower = tw;
        tw.AddEffect_SheharaZane_IncreaseRateOfFire(rateOfFireIncreasePct, animationSpeedIncreasePct, movingSpeedIncreasePct);
        // Arms the timed removal that Update checks.
        removeIsOn = true;
    }

    public void RemoveEffect()
    {
        // Cleared first so Update does not call RemoveEffect again, and reverse the boost twice,
        // while the object waits to be pooled at the end of the frame.
        removeIsOn = false;
        tower.RemoveEffect_SheharaZane_IncreaseRateOfFire(rateOfFireIncreasePct, animationSpeedIncreasePct, movingSpeedIncreasePct);
        SafeRemove();
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (effectRemoveTime <= Time.time && removeIsOn)
        {
            RemoveEffect();
        }

    }

    public void SafeRemove()
    {
        StartCoroutine(WaitDisable());
    }

    IEnumerator WaitDisable()
    {
        yield return new WaitForEndOfFrame();
        ObjectPoolManager.DestroyPooled(this.gameObject);

    }

    void OnDestroy()
    {
        tower = null;
    }
}
