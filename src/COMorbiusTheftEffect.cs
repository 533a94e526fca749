/*
 * Marks one tower as taking no damage from Init until the shared removal time or an explicit
 * RemoveEffect. Removal lifts the mark and pools this object at the end of the frame. The effect
 * also supplies random attack points.
 */
using UnityEngine;
using System.Collections;

public class COMorbiusTheftEffect : MonoBehaviour
{

    float effectRemoveTime;
    Tower2D tower;
    public Transform[] attackPointHolder;
    int attackPointCount;

    public void Init(float effectRemoveTime, Tower2D tw)
    {
        this.effectRemoveTime = effectRemoveTime;
        this.tower = tw;
        tw.AddEffect_MorbiusTheft_TakeNoDamage();
        attackPointCount = attackPointHolder.Length;
    }

    public void RemoveEffect()
    {
        tower.RemoveEffect_MorbiusTheft_TakeNoDamage();
        SafeRemove();
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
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

    public Vector3 GetAttackPoint()
    {
        // Random.Range with ints excludes the maximum, so three points give index 0, 1 or 2; the
        // count is cached in Init.
        return attackPointHolder[Random.Range(0,attackPointCount)].position;
    }

    void OnDestroy()
    {
        tower = null;
        attackPointHolder = null;
    }
}
