/*
 * Adds color to the base health bar: green above 30 percent of base health, yellow above 10 up to
 * 30 percent, and red at 10 percent or less. InitLevel turns the bar white until InitHealthBar or
 * the next update sets a color again.
 */
using UnityEngine;

public class HealthBarHuman : HealthBar 
{
    public HealthBarHuman()
    {
        
    }

    public override void Awake()
    {
        base.Awake();
        HealthBarSprite.color = Color.green;
    }

    public override void Start()
    {
        base.Start();
    }

    public override void InitLevel(int level)
	{
		base.InitLevel(level);	
        HealthBarSprite.color = Color.white;
	}

    public override void InitHealthBar(float healthBase)
    {
        base.InitHealthBar(healthBase);
        HealthBarSprite.color = Color.green;
    }

    public override void UpdateHealthBar(float currentHealth)
    {
        float percentage    = 1;
        percentage          = currentHealth / healthBase;

        if (percentage <= 0.3f && percentage > 0.1f)
        {
            HealthBarSprite.color = Color.yellow;
        }
        else if (percentage <= 0.1f)
        {
            HealthBarSprite.color = Color.red;
        }
        else
        {
            HealthBarSprite.color = Color.green;
        }

        // The color is chosen before the base call, which then applies its own width clamping.
        base.UpdateHealthBar(currentHealth);
    }
}
