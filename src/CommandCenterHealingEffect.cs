using UnityEngine;

/// <summary>
/// Heal field placed by the command centre. Init must run before Start, since Start sizes the
/// sprite and collider from effectRadius.
/// </summary>
public class CommandCenterHealingEffect : EffectApplicator
{
    private const float originalSpriteWidth = 1.0f;//Original width of field effect sprite
    private const float originalScale = 1f;//Original scale of the phase effect and root object

    private float boostAmount;
    private float boostDuration;
    private float boostRate;
    private float initialBoostPct;
    private float effectRadius;
    private float spentLife;
    public GameObject fieldEffect;
    public GameObject rotatingSprite; 
    public GameObject fieldEffectColliderPrefab;
    private EffectApplicatorCollider fieldEffCol;

    private void Start()
    {
        // Sprite is scaled so its width equals the radius. With originalSpriteWidth 1 and radius
        // 3, the scale is 3.
        rotatingSprite.transform.localScale = new Vector3(effectRadius / originalSpriteWidth, effectRadius / originalSpriteWidth, 1f);
        //Set up the field collider
        fieldEffCol = ((GameObject)Instantiate(fieldEffectColliderPrefab,transform.position, Quaternion.identity)).GetComponent<EffectApplicatorCollider>();
        // The collider is a separate instance that forwards enter and exit to this applicator, so
        // it has to be destroyed along with this object.
        fieldEffCol.Init(effectRadius, this);
    }

    private void FixedUpdate()
    {
        // spentLife counts down the time remaining, starting from boostDuration.
        spentLife -= Time.deltaTime;
        //If we are out of time, destroy the effect
        if (spentLife <= 0f)
        {
            // Destroy the collider first. It is not a child of this object and would otherwise
            // outlive the pooled effect.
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
        spentLife = boostDuration;
    }

    //Attach the healing effect to a tower
    private void AttachEffect(GameObject obj)
    {
        Tower2D towerData = null;
        towerData = obj.GetComponent<Tower2D>();
        // Dead towers get no healing component or visual.
        if (towerData.IsAlive())
        {
            //Apply healing effect to tower
            CommandCenterHealing towerEffect = obj.AddComponent<CommandCenterHealing>();
            // The remaining field time is passed as the duration, so a tower that enters late
            // heals only until the field expires.
            towerEffect.Init(boostAmount, spentLife, boostRate, initialBoostPct, towerData);
            //Get the effect to show a visual indicator of the healing effect
            GameObject visual = ObjectPoolManager.CreatePooled(fieldEffect, towerData.GetCenter(), Quaternion.identity);
            // The visual is sized to the tower's box collider width rather than to the field
            // radius.
            float scale = towerData.GetTowerBoxColliderSize().x;
            visual.transform.localScale = new Vector3(scale / originalSpriteWidth, scale / originalSpriteWidth, 1f);
            visual.transform.parent = obj.transform;
            towerEffect.SetEffectVisual(visual);
        }

    }

    public override void UnitEnterField(Collider2D other)
    {
        if (other.gameObject.CompareTag("tag_Tower"))
        {
            // Only one healing component per tower. Overlapping fields do not stack.
            if (other.gameObject.GetComponent<CommandCenterHealing>() == null) 
            { 
                AttachEffect(other.gameObject);
            }
        }
    }

    public override void UnitExitField(Collider2D other)
    {
        //When a tower leaves the heal field, remove the associated healing effect
        if (other.gameObject.CompareTag("tag_Tower"))
        {
            // Whatever CommandCenterHealing the tower has is removed on exit, even one another
            // field attached.
            if (other.gameObject.GetComponent<CommandCenterHealing>() != null)
            {
                other.gameObject.GetComponent<CommandCenterHealing>().RemoveEffect();
            }
        }
    }
    private void OnDestroy()
    {
        fieldEffect = null;
        rotatingSprite = null;
        fieldEffectColliderPrefab = null;
        fieldEffCol = null;
    }
}
