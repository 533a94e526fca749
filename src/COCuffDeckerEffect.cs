/*
 * On Init, gives one tower more damage dealt and less damage taken. RemoveEffect reverses this
 * with the same values and returns this object to the pool at the end of the frame.
 */
using UnityEngine;
using System.Collections;

public class COCuffDeckerEffect : MonoBehaviour
{

    float effectRemoveTime;
    Tower2D tower;

    float damageTakenPct;
    float damageGivenPct;

    public void Init(float damageTakenPct, float damageGivenPct, float effectRemoveTime, Tower2D tw)
    {
        this.damageTakenPct = damageTakenPct;
        this.damageGivenPct = damageGivenPct;
        this.effectRemoveTime = effectRemoveTime;
        this.tower = tw;
        tw.AddEffect_IncreseDamageDealt_ReduceDamageReceived(damageGivenPct, damageTakenPct);
    }

    public void RemoveEffect()
    {
        tower.RemoveEffect_IncreseDamageDealt_ReduceDamageReceived(damageGivenPct, damageTakenPct);
        SafeRemove();
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // effectRemoveTime is an absolute Time.time that the applicator shares with its field, so
        // the effect ends when the field's duration does.
        if (effectRemoveTime <= Time.time)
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
