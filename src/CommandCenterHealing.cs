/*
 * Applies a timed healing boost to a Tower2D. Init must run before the first Update, because
 * Update uses the tower that Init stores. Init applies an immediate percentage boost, and each
 * frame adds more until the accumulated lifetime reaches boostDuration. RemoveEffect then releases
 * the visual and destroys this component.
 */
using UnityEngine;

public class CommandCenterHealing : MonoBehaviour {

    private float boostAmount;
    private float boostDuration;
    private float boostRate;
    private float initialBoostPct;

    private Tower2D tower;
    private float effectLifeTime;

    private GameObject effectVisual;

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

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Scaling by Time.deltaTime keeps the per-second argument at boostAmount × boostRate
        // whatever the frame rate, e.g. 4 × 0.5 totals 2 over one second.
        tower.IncreaseHealthByPercentage(boostAmount * Time.deltaTime * boostRate);

        effectLifeTime += Time.deltaTime;
        if (effectLifeTime >= boostDuration)
        {
            RemoveEffect();
        }
    }

    public void RemoveEffect()
    {
        effectVisual.GetComponent<SafeRemove>().Remove();
        tower.IncreaseHealthByPercentageRemove();
        // Destroys only this component and leaves the GameObject in place; OnDestroy then drops
        // the stored references.
        Destroy(gameObject.GetComponent<CommandCenterHealing>());
    }

    void OnDestroy()
    {
        tower = null;
        effectVisual = null;
    }
}
