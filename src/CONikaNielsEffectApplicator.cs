/*
 * Runs a timed healing field. Towers tagged tag_Tower that enter while alive get a
 * CONikaNielsEffect component and a pooled visual, and lose both on exit. Start scales the
 * rotating sprite and spawns a separate collider from the Init radius. FixedUpdate counts the
 * field's life down, then destroys the collider and pools this object.
 */
using UnityEngine;

public class CONikaNielsEffectApplicator : EffectApplicator
{
    const float originalSpriteWidth = 1f;
    const float originalScale = 1f;

    public AudioLoop _AudioLoop;

    float boostAmount;
    float boostDuration;
    float boostRate;
    float initialBoostPct;
    float effectRadius;
    float spentLife;

    public GameObject fieldEffect;
    public GameObject rotatingSprite;
    public GameObject fieldEffectColliderPrefab;
    private EffectApplicatorCollider fieldEffCol;


    void Start()
    {
        rotatingSprite.transform.localScale = new Vector3(effectRadius / originalSpriteWidth, effectRadius / originalScale, 1);

        fieldEffCol = ((GameObject)Instantiate(fieldEffectColliderPrefab, transform.position, Quaternion.identity)).GetComponent<EffectApplicatorCollider>();
        fieldEffCol.Init(effectRadius, this);
    }

    void FixedUpdate()
    {
        spentLife -= Time.deltaTime;
        if (spentLife <= 0)
        {
            // The collider was made with plain Instantiate, so it is destroyed rather than pooled.
            Destroy(fieldEffCol.gameObject);
            ObjectPoolManager.DestroyPooled(this.gameObject);
        }
    }

    public void Init(float boostAmount, float boostDuration, float boostRate, float effectRadius, float initialBoostPct)
    {
        this.boostAmount = boostAmount;
        this.boostDuration = boostDuration;
        this.boostRate = boostRate;
        this.initialBoostPct = initialBoostPct;
        this.effectRadius = effectRadius;
        // spentLife is the field's remaining time, and attached effects receive it as their
        // duration.
        spentLife = boostDuration;
    }

    private void AttachEffect(GameObject obj)
    {
       
        Tower2D towerEffected = null;
        towerEffected = obj.GetComponent<Tower2D>();
        if (towerEffected.IsAlive())
        {
            CONikaNielsEffect coin = obj.AddComponent<CONikaNielsEffect>();
            // Passing the remaining life means a tower entering 3 s into an 8 s field is healed
            // for about 5 s.
            coin.Init(boostAmount, spentLife, boostRate, initialBoostPct, towerEffected);
            GameObject objEffect = ObjectPoolManager.CreatePooled(fieldEffect, towerEffected.GetCenter(), Quaternion.identity);

            float scaleValueToSet = towerEffected.GetTowerBoxColliderSize().x;
            objEffect.transform.localScale = new Vector3(scaleValueToSet/originalSpriteWidth, scaleValueToSet/originalScale, 1);

            // Parented so the visual follows the tower; SetEffectVisual then lets the effect
            // remove it later.
            objEffect.transform.parent = obj.transform;
            coin.SetEffectVisual(objEffect);
        }
    }
   
    public override void UnitEnterField(Collider2D other)
    {
        // The effect lives on the tower itself, so GetComponent rather than a child search keeps
        // overlapping fields from stacking.
        if (other.gameObject.CompareTag("tag_Tower") && other.gameObject.GetComponent<CONikaNielsEffect>() == null)
        {
            AttachEffect(other.gameObject);
        }
    }

    public override void UnitExitField(Collider2D other)
    {
        if (other.gameObject.CompareTag("tag_Tower") && other.gameObject.GetComponent<CONikaNielsEffect>() != null)
        {
            other.gameObject.GetComponent<CONikaNielsEffect>().RemoveEffect();
        }
    }

    void OnDestroy()
    {
        _AudioLoop = null;
        fieldEffect = null;
        rotatingSprite = null;
        fieldEffectColliderPrefab = null;
        fieldEffCol = null;
    }
}
