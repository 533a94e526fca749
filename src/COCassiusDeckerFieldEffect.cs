/*
 * Waits until AnimationCompleted sets a flag, then acts on the next Update. If the target is still
 * alive, it spawns an explosion and a damaging ground effect and hands this object to the target;
 * otherwise it returns itself to the pool.
 */
using UnityEngine;

public class COCassiusDeckerFieldEffect : MonoBehaviour
{
    private float damageAmountPct;
    private float areaOfEffect;
    private string damageCauser;
    private FactoryUnitBase2D clickedObject;
    public GameObject groundEffectPrefab;
    public GameObject explosionPrefab;

    private bool animCompleted = false;

    // Update is called once per frame
    void Update()
    {
        if (animCompleted)
            DoBlast();
    }

    public void Init(string damageCauser, float damageAmountPct, float areaOfEffect, FactoryUnitBase2D clickedObject)
    {
        this.damageCauser = damageCauser;
        this.damageAmountPct = damageAmountPct;
        this.areaOfEffect = areaOfEffect;
        this.clickedObject = clickedObject;
        // Clears any completion left over from an earlier use of this pooled object, so the blast
        // waits for the new animation.
        animCompleted = false;
    }

    public void AnimationCompleted()
    {
        animCompleted = true;
    }

    private void DoBlast()
    {
        // Cleared first so each completion fires only one blast.
        animCompleted = false;
        if (clickedObject != null && clickedObject.IsAlive())
        {
            ObjectPoolManager.CreatePooled(explosionPrefab, transform.position, Quaternion.identity);
            RigHawkeyeTowerGroundBlastEffect effect = ObjectPoolManager.CreatePooled(groundEffectPrefab, transform.position, Quaternion.identity).GetComponent<RigHawkeyeTowerGroundBlastEffect>();
            // The damage is the target's base health times the percentage, so 400 × 0.25 gives
            // 100.
            effect.Init(areaOfEffect, clickedObject.GetTowerBaseHealth() * damageAmountPct, damageCauser);
            clickedObject.RemoveTowerByCassiusDecker(gameObject);
        }
        else
        {
            ObjectPoolManager.DestroyPooled(gameObject);
        }
    }

    void OnDestroy()
    {
        groundEffectPrefab = null;
        explosionPrefab = null;
    }
}
