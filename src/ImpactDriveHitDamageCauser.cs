/*
 * An expanding ring that damages ground creeps as its growing trigger reaches them, then returns
 * itself to the pool. Awake caches the transform, which Init needs. Init then sets the damage and
 * the target size and starts growth from a scale of 0.01.
 */
using UnityEngine;

public class ImpactDriveHitDamageCauser : MonoBehaviour
{

    private const float scaleFactor = 10f;
    private const float originalScale = 0.4f;

    private Transform trans;
    private float damageAmount;
    private float areaOfEffect;
    private string damageCauser;

    private bool alive;

	// Use this for initialization
	void Awake () {
        trans = this.gameObject.transform;
        alive = false;
	}
	
	// FixedUpdate is called every fixed framerate frame
	void FixedUpdate ()
    {	

        if(alive)
        {
            // Grows at 10 units per second. With damageArea 3 and a 0.02 s step that is 0.2 per
            // step, so it takes about 15 steps, or 0.3 s, to go from 0.01 to 3.
            trans.localScale += new Vector3(Time.deltaTime * scaleFactor, Time.deltaTime * scaleFactor, 0);
            
            if(trans.localScale.x >= areaOfEffect)
            {
                ObjectPoolManager.DestroyPooled(this.gameObject);           
            }
        }
	}

    public void Init(float damageAmount, float areaOfEffect, string damageCauser)
    {
        this.damageAmount = damageAmount;
        this.areaOfEffect = areaOfEffect;
        this.damageCauser = damageCauser;

        trans.localScale = new Vector3(0.01f, 0.01f, 1f);
        
        alive = true;
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {

        // Each creep is hit on first contact only, because the growing trigger keeps overlapping
        // it afterwards without entering again.
        if (alive && other.gameObject.CompareTag("tag_Creep"))
        {
            CreepAI2DBase creep = other.gameObject.GetComponent<CreepAI2DBase>();

            //deliver damage
            if (creep.IsAlive() && !creep.IsInvincible() && creep.creepMovement == GameManager2D.UnitMovementType.Ground) //If it is alive and on the ground, take damage
            {
                creep.TakeDamage(damageCauser, damageAmount, GameManager2D.UsedWeapon.Nitrus);
            }
        }    
    }

    private void OnDestroy()
    {
        trans = null;
    }
}
