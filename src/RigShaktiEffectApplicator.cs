/*
 * Marks the fixed towers inside a radius and lets them fire together at a location. Init reads the
 * radius, and Start sizes the sprite and spawns a collider object of that radius. UnitEnterField
 * and UnitExitField keep the list of alive fixed towers inside, toggling their highlight.
 * ApplyRigEffect makes each listed tower fire, clears the highlights and removes the field.
 * UnselectTowers clears the highlights and the collider but leaves this object in place.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;

public class RigShaktiEffectApplicator : EffectApplicator 
{
	private const float originalSpriteWidth = 1.0f;
	public GameObject sprite;
	
	private float effectRadius = 0.0f;
	
	private List<Tower2D> towersInRange = new List<Tower2D>();
	
	public GameObject fieldEffectColliderPrefab;
	private EffectApplicatorCollider fieldEffCol = null; 
	
	void Start () 
	{
		// Start uses effectRadius, so Init must run before it; with a sprite width of 1, the scale
		// equals the radius.
		sprite.transform.localScale = new Vector3(effectRadius / originalSpriteWidth, effectRadius / originalSpriteWidth, 1.0f);
		
		fieldEffCol =  ((GameObject)Instantiate(fieldEffectColliderPrefab, transform.position, Quaternion.identity)).GetComponent<EffectApplicatorCollider>(); 
		fieldEffCol.Init(effectRadius, this);
	}
	
	public void Init(RigInfo info)
	{
		char[] delimiter = {','};
		string[] separated = info.effectParameters.Split(delimiter);
		// Only the first comma-separated value is read, as an invariant-culture number.
		effectRadius = float.Parse(separated[0], CultureInfo.InvariantCulture);
		
		towersInRange.Clear();
	}
	
	public float GetRadius()
	{
		return effectRadius;
	}
	
	public override void UnitEnterField(Collider2D other)
	{
		if(other.gameObject.CompareTag("tag_Tower"))
		{
			Tower2D towerBase = other.gameObject.GetComponent<Tower2D>();
			
			// The Contains check keeps a tower from being listed twice if it enters again.
			if(towerBase.IsAlive() && towerBase.towerType == Tower2D.TowerType.Fixed && !towersInRange.Contains(towerBase))
			{
				towerBase.ShowingEffectsOnSelectedTower(true);
				towersInRange.Add(towerBase);
			}
		}
	}
	
	public override void UnitExitField(Collider2D other)
	{
		if(other.gameObject.CompareTag("tag_Tower"))
		{
			Tower2D towerBase = other.gameObject.GetComponent<Tower2D>();
			
			if(towerBase.IsAlive() && towerBase.towerType == Tower2D.TowerType.Fixed && towersInRange.Contains(towerBase))
			{
				towerBase.ShowingEffectsOnSelectedTower(false);
				towersInRange.Remove(towerBase);
			}
		}
	}

	public void ApplyRigEffect(Vector3 location, GameObject gObj)
	{
		Tower2D towerBase = null;
		for(int i = 0; i < towersInRange.Count; i++)
		{
			towerBase = towersInRange[i];
			// Towers that died or were destroyed since entering are skipped.
			if(towerBase != null && towerBase.IsAlive())
			{
				towerBase.RigShaktiFieldEffectFireAtLocation(location, gObj);	
				towerBase.ShowingEffectsOnSelectedTower(false);
			}	
		}

		Destroy(fieldEffCol.gameObject);
		ObjectPoolManager.DestroyPooled(gameObject);
	}

	public void UnselectTowers()
	{
		Tower2D towerBase = null;
		for(int i = 0; i < towersInRange.Count; i++)
		{
			towerBase = towersInRange[i];
			if(towerBase != null && towerBase.IsAlive())
			{
				towerBase.ShowingEffectsOnSelectedTower(false);	
			}	
		}
		
		Destroy(fieldEffCol.gameObject);
	}


	
	void OnDestroy() 
	{
		sprite = null;

		towersInRange.Clear();
		towersInRange = null;
		fieldEffectColliderPrefab = null;
		fieldEffCol = null;
	}
	
	
}
