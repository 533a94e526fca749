/*
 * Flies a missile along a cubic Bezier curve from its start to a fixed point and spawns a ground
 * blast there. Init builds the four control points with a random bend. FixedUpdate advances the
 * curve parameter and moves and turns the missile along the curve. ReachedTarget spawns the blast,
 * clears the particle trail and pools the object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RigHeatSeeker : MonoBehaviour {
	
	/// <summary>
	/// Rate of the curve parameter per second, so running from t = 0 to t = 1 takes two seconds.
	/// </summary>
	const float movingSpeed = 0.5f;
	
	Vector3 TargetPosition;
	string damageCauser = string.Empty;
	float damageAmount;
	float areaOfEffect;
	List<Vector3> points;
	
	float timeCalc;
	
	Vector3 ptA;
	
	Transform trans;
	
	public GameObject blastEffectPrefab;
	
	public ParticleSystem trail;
	
	void Awake()
	{
		trans = gameObject.transform;
		
		ptA = Vector3.zero;
	}
	
	public void Init(Vector3 targetPos, float damageAmount, float areaOfEffect, string damageCauser)
	{
		this.TargetPosition = targetPos;
		
		this.damageAmount = damageAmount;
		this.areaOfEffect = areaOfEffect;
		this.damageCauser = damageCauser;
		
		LookAtTarget(TargetPosition);
		
		points = new List<Vector3>();
		
		points.Add(trans.position);
		
		float distanceToTarget = Vector3.Distance(TargetPosition, trans.position);
		
		Vector3 midPoint = (TargetPosition + trans.position ) / 2f;
		
		// The first inner control point lies between half and the full start-to-target distance
		// from the midpoint, which sets how far the path bows out.
		float distPPA = UnityEngine.Random.Range(distanceToTarget/2f, distanceToTarget);
		
		float angle = UnityEngine.Random.Range(30f,120f);
		
		Vector3 ptPP = new Vector3(midPoint.x + distPPA * Mathf.Sin(angle), midPoint.y + distPPA * Mathf.Cos(angle), 0f);
		
		// The second inner control point has the first one's x and y negated.
		Vector3 ptPA = new Vector3(-ptPP.x, -ptPP.y, 0f);
		
		points.Add(ptPP);
		points.Add(ptPA);
		points.Add(TargetPosition);
		
		timeCalc = 0f;
		trail.gameObject.SetActive(true);
	}
	
	void FixedUpdate()
	{
		ptA = CalculateBezierPoint(timeCalc, points[0], points[1], points[2], points[3]);
		
		trans.position = ptA;
		timeCalc += Time.fixedDeltaTime * movingSpeed;
		
		if(Vector3.Distance(trans.position, TargetPosition)<0.1f)
		{
			ReachedTarget();
		}
	}
	
	void LookAtTarget(Vector3 lookPos)
	{
		float angle = Mathf.Atan2(lookPos.y - trans.position.y,lookPos.x - trans.position.x) * Mathf.Rad2Deg;
		trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
	}
	
	Vector3 CalculateBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
	{

		float u = 1-t;
		float tt = t*t;
		float uu = u*u;
		float uuu = uu * u;
		float ttt = tt * t;

		// At t = 0.5 the four weights are 0.125, 0.375, 0.375 and 0.125.
		Vector3 p = uuu * p0;
		// The weights here are the 3 of a standard cubic Bezier.
		p += 3 * uu * t * p1;
		p += 3 * u * tt * p2;
		p += ttt* p3;
		
		// Turns toward the new point before FixedUpdate moves there, so the missile faces along
		// its path.
		LookAtTarget(p);
		
		return p;
	}

	void ReachedTarget()
	{
		GameObject obj = ObjectPoolManager.CreatePooled(blastEffectPrefab, trans.position, Quaternion.identity);
		TowerGroundBlastEffect blast = obj.GetComponent<TowerGroundBlastEffect>();
		blast.Init(areaOfEffect, damageAmount, damageCauser, GameManager2D.UsedWeapon.LongRange);
		trail.Clear();
		trail.gameObject.SetActive(false);
		ObjectPoolManager.DestroyPooled(gameObject);
	}
	
	void OnDestroy()
	{
		if(points != null)
		{
			points.Clear();
		}
		
		trans = null;
		blastEffectPrefab = null;
		trail = null;
	}
}
