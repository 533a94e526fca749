/*
 * Pooled ground effect that scales on X and Z by size and returns to the pool after its lifetime.
 */
using UnityEngine;

public class GroundEffectTemporary : MonoBehaviour
{
    float spentLife;
    public void Start()
    {

    }

    public void Init(float lifeTime, float size)
    {
        this.spentLife = lifeTime;
        this.transform.localScale = new Vector3(size, 1f, size);
    }
	
    void Update()
    {
        spentLife -= Time.deltaTime;
        if (spentLife <= 0)
        {
            ObjectPoolManager.DestroyPooled(this.gameObject);
        }
    }
}
