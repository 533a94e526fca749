/*
 * Scales a health sprite along x in proportion to current health over base health. Awake stores
 * the sprite's original scale and a minimum visible width. InitHealthBar sets the base and
 * restores full width, and UpdateHealthBar then narrows the bar but keeps it at or above that
 * minimum.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour 
{
    public GameObject healthSprite;
    protected Vector3 originalScale;
    protected Transform trans;
    protected float lowerLimit;
    protected SpriteRenderer HealthBarSprite;

    protected float healthBase = 10000.0f;

    public HealthBar()
    {

    }

    public virtual void Awake()
    {
        trans           = healthSprite.transform;
        originalScale   = healthSprite.transform.localScale;
        HealthBarSprite = healthSprite.GetComponent<SpriteRenderer>();
        // The minimum width is a tenth of the original x scale but at least 0.01, so an x scale of
        // 2 gives 0.2.
        lowerLimit      = originalScale.x / 10.0f;

        if (lowerLimit < 0.01f)
        {
            lowerLimit = 0.01f;
        }

        trans.localScale = originalScale;
    }

    public virtual void Start()
    {
    }

    public virtual void InitLevel(int level)
    {
    
    }

    public virtual void InitHealthBar(float healthBase)
    {
        this.healthBase                     = healthBase;
        healthSprite.transform.localScale   = originalScale;
    }

    public virtual void UpdateHealthBar(float currentHealth)
    {
        if (healthBase <= 0)
        {
            return;
        }

        // The ratio is not capped at 1. With an x scale of 2 and a base of 10000, health 500 gives
        // 0.05. Its width of 0.1 is under the 0.2 minimum, so the ratio becomes 0.1 and the width
        // 0.2. Zero or negative health sets the ratio to 0.01.
        float percentage = currentHealth / healthBase;

        if (percentage <= 0)
        {
            percentage = 0.01f; 
        }
        else if (originalScale.x != 0 && percentage * Mathf.Abs(originalScale.x) < lowerLimit) 
        {
            percentage = lowerLimit / Mathf.Abs(originalScale.x);
        }

        trans.localScale = new Vector3(percentage * originalScale.x, trans.localScale.y, trans.localScale.z);
	}

    public SpriteRenderer GetHealthBarSprite()
    {
        return HealthBarSprite;
    }

    protected virtual void OnDestroy()
    {
        healthSprite    = null;
        trans           = null;
        HealthBarSprite = null;
    }
}
