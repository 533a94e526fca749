/*
 * Freezes one creep and damages it every half second of fixed time. Once damageDuration has
 * passed, it removes any attached visual, unfreezes the creep and destroys this component. Init
 * must run first, since FixedUpdate reads everything it sets.
 */
using UnityEngine;

public class TowerFreezeEffect : MonoBehaviour {

    float damageAmount;
    float damageDuration;
    CreepAI2DBase creep;
    string damageCauser;
    float effectLifeTime;
    GameObject effectVisual;
    bool activeObj;

    float halfSecond = 0.5f;


    public bool Init(float damageAmount, float damageDuration, CreepAI2DBase creep, string damageCauser) {
        this.damageAmount = damageAmount;
        this.damageDuration = damageDuration;
        this.damageCauser = damageCauser;
        this.creep = creep;
        this.activeObj = true;
        this.effectLifeTime = 0;
        this.effectVisual = null;
        
        return creep.FreezCreep();
    }

    public void SetEffectVisual(GameObject effectVisual) {
        this.effectVisual = effectVisual;
    }

    public void RemoveEffect() {

        // activeObj turns any later call into a no-op, so the creep is unfrozen only once.
        if (activeObj) {
            activeObj = false;

            if (effectVisual != null) {
                effectVisual.GetComponent<SafeRemove>().Remove();
                effectVisual = null;
            }

            creep.UnFreezCreep();

            Destroy(gameObject.GetComponent<TowerFreezeEffect>());
        }

    }


    void FixedUpdate() {
        if (activeObj) {

            halfSecond -= Time.fixedDeltaTime;

            // With damageDuration 3, ticks land near 0.5, 1.0 … 3.0, about six hits of
            // damageAmount; the damage check runs before the lifetime check.
            if (halfSecond <= 0) {
                creep.TakeDamage(damageCauser, damageAmount, GameManager2D.UsedWeapon.Nitrus);
                halfSecond = 0.5f;
            }

            effectLifeTime += Time.deltaTime ;
            if(effectLifeTime >= damageDuration) {
                RemoveEffect();
            }
        }
    }

    void OnDestroy() {
        creep = null;
        effectVisual = null;
    }
}
