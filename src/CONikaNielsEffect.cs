/*
 * Heals one tower for a limited time as a component added to it. Init applies an immediate
 * percentage boost, and each Update adds more scaled by frame time. When its own clock reaches the
 * duration, it removes its visual, calls the tower's removal hook and destroys only this
 * component.
 */
using UnityEngine;


public class CONikaNielsEffect : MonoBehaviour
{

    float boostAmount;
    float boostDuration;
    float boostRate;
    float initialBoostPct;


    Tower2D tower;

    float effectLifeTime;

    GameObject effectVisual;

    public void Init(float boostAmount, float boostDuration, float boostRate, float initialBoostPct, Tower2D tw)
    {
        this.boostAmount = boostAmount;
        this.boostDuration = boostDuration;
        this.boostRate = boostRate;
        this.initialBoostPct = initialBoostPct;
        this.tower = tw;
        tower.IncreaseHealthByPercentage(initialBoostPct);
    }

    public void SetEffectVisual(GameObject effectVisual)
    {
        this.effectVisual = effectVisual;
    }

    public void RemoveEffect()
    {
        effectVisual.GetComponent<SafeRemove>().Remove();
        tower.IncreaseHealthByPercentageRemove();
        Destroy(gameObject.GetComponent<CONikaNielsEffect>());
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The per-frame gain is amount × rate × deltaTime, so amount 10 and rate 0.5 add about 5
        // percent per second.
        tower.IncreaseHealthByPercentage(boostAmount * Time.deltaTime * boostRate);
        
        effectLifeTime += Time.deltaTime;
        if (effectLifeTime >= boostDuration)
        {
            RemoveEffect();
        }
    }

    void OnDestroy()
    {
        tower = null;
        effectVisual = null;
    }
}
