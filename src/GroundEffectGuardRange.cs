/*
 * Shows a guard-range circle scaled to a radius, which returns itself to the pool after its
 * lifetime unless always is set.
 */
using UnityEngine;

public class GroundEffectGuardRange : MonoBehaviour
{
    Transform trans;
    public bool always;
    float radius;
    float originalRadius;
    float lifeTime = 2f;

    void Awake()
    {
        trans = this.gameObject.transform;
        originalRadius = this.gameObject.GetComponent<CircleCollider2D>().radius;
    }

    void Start()
    {
    }

    void FixedUpdate()
    {
        if (!always)
        {
            // Counts down only when not always; the first display lasts 2 seconds, while
            // ShowGroundEffectTemp restarts the count at 1.
            lifeTime -= Time.fixedDeltaTime;
            if (lifeTime <= 0f)
            {
                RemoveItem();
            }
        }
    }

    public void SetGuardRangeRadius(float radius)
    {
        this.radius = radius;
        this.gameObject.transform.localScale = new Vector3(radius / originalRadius, radius / originalRadius, 1f);
    }

    public void ShowGroundEffectTemp()
    {
        lifeTime = 1f;
        always = false;
    }

    public void ShowGroundEffectAlways()
    {
        lifeTime = 1f;
        always = true;
    }

    public void RemoveItem()
    {
        // Resetting before pooling means a reused object starts with 1 second rather than 2.
        lifeTime = 1f;
        ObjectPoolManager.DestroyPooled(this.gameObject);
    }

    void OnDestroy()
    {
        trans = null;
    }
}
