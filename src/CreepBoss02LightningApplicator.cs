/*
 * Performs one lightning strike. Init spawns a trigger collider of radius areaOfEffect that
 * reports towers entering and leaving, and rangeTowers holds the IDs of the towers currently
 * inside. On an Update where show is set and the collider exists, DoLighting spawns a bolt,
 * damages each listed living tower once, destroys the collider and returns this object to the
 * pool. Towers are stored by ID and looked up through GameManager2D at strike time.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreepBoss02LightningApplicator : EffectApplicator {
	private float damageAmount;
	private float areaOfEffect;
	private string damageCauser;

	private List<string> rangeTowers= new List<string>();

	public GameObject effectColliderPrefab;
	private EffectApplicatorCollider fieldEffCol;

	private bool show;

	public GameObject lightingPrefab;

	private void Start () 
    {
		show= true;
	}

	private void Update () 
    {
		// show is set in Start and cleared by the strike, and fieldEffCol is nulled, so one
		// applicator strikes once.
		if (show && fieldEffCol != null)
        {
			DoLighting ();
		}
	}
		
	private void DoLighting()
	{
        // The bolt position spreads wider horizontally than vertically; an areaOfEffect of 5 gives
        // ±2.5 in x and ±1 in y.
        Vector3 pos = transform.position + new Vector3(Random.Range(-areaOfEffect/2.0f, areaOfEffect/2.0f), Random.Range(-areaOfEffect/5.0f, areaOfEffect/5.0f), 0.0f);
		Instantiate(lightingPrefab, pos, Quaternion.Euler(90.0f, 0.0f, 0.0f));

		for (int count= 0; count < rangeTowers.Count; count++)
        {
			// A lookup can return null, for example for an ID that no longer maps to a tower, and
			// such entries are skipped.
			Tower2D target= GameManager2D.current.GetTowerByID(rangeTowers[count]);
			if (target != null && target.IsAlive ()) {
				target.TakeDamage (damageCauser, damageAmount, GameManager2D.UsedWeapon.LongRange);
			}
		}

		// The list is emptied before the pool return so a reused instance starts with no towers.
		rangeTowers.Clear();
		show= false;
		Destroy(fieldEffCol.gameObject);
		fieldEffCol = null;
		ObjectPoolManager.DestroyPooled (this.gameObject);
	}

	public void Init(float damageAmount, float areaOfEffect, string damageCauser)
	{
		this.damageAmount = damageAmount;
		this.areaOfEffect= areaOfEffect;
		this.damageCauser = damageCauser;

		fieldEffCol = ((GameObject)Instantiate (effectColliderPrefab, this.transform.position, Quaternion.identity)).GetComponent<EffectApplicatorCollider> ();
		fieldEffCol.Init (areaOfEffect, this);
	}

	public override void UnitEnterField (Collider2D coll)
	{
		if (coll.gameObject.tag.Equals ("tag_Tower")) {
			Tower2D tower= coll.gameObject.GetComponent<Tower2D>();
			// The Contains check keeps each ID listed once even if the same tower triggers entry
			// more than once.
			if (!rangeTowers.Contains(tower.towerID)) {
				rangeTowers.Add (tower.towerID);
			}
		}
	}

	public override void UnitExitField (Collider2D coll)
	{
		if (coll.gameObject.tag.Equals ("tag_Tower")) {
			Tower2D tower= coll.gameObject.GetComponent<Tower2D>();
			if (rangeTowers.Contains(tower.towerID)) {
				rangeTowers.Remove (tower.towerID);
			}
		}
	}

	private void OnDestroy()
	{
		rangeTowers.Clear ();;
		rangeTowers = null;
		lightingPrefab = null;
		effectColliderPrefab = null;
		fieldEffCol = null;
	}

}
