/*
 * Flies a pooled mortar bomb on a ballistic arc to a target point and explodes it there through a
 * TowerGroundBlastEffect. A main bomb splits on landing into three small bombs aimed at nearby
 * pathfinding graph nodes, and each small bomb bounces once to another nearby node before
 * exploding on its second landing. Init_Nitro_Bomb works out the vertical launch speed and flight
 * time from a random apex height, and FixedUpdate steps the motion until that time runs out.
 */
using UnityEngine;

using Pathfinding;
public class CyborgMortarBomb : MonoBehaviour
{
	private const float heightFactor1 = 0.52f;
	private const float heightFactor2 = 0.75f;
	private Vector3 targetPos;
	private Transform trans;		
	private float gravity = 4.9f;
	private float Vx;
	private float Vy;
	private float elapseTime;
	private float flightDuration;
	private float damageAmount;
	private float areaOfEffect;
	private string damageCauserID;
	public GameObject BlastEffectPrefab;
	public GameObject GroundCrack;
	public ParticleSystem trail;
	private TrailRenderer trailRenderer;
	private float trailTime;
	public GameObject Mortar;
	public bool bounced;
	public bool ready;
	private bool isSmallExplosion = false;
	private TowerDataHolder TowerData;
	private float smallBombDamageAmount;
	private float smallBombAOE;
	public ParticleSystem particleEffectBlast;
	public void Init_Nitro_Bomb(Vector3 targetPos,float damageAmount,float areaOfEffect,string damageCauserID,bool isSmallExplosion){
		this.trans = this.gameObject.transform;
		this.targetPos = targetPos;
		this.damageAmount = damageAmount;
		this.areaOfEffect = areaOfEffect;
		this.damageCauserID = "nitroBomb|" + damageCauserID;
		this.isSmallExplosion = isSmallExplosion;
		
		if(isSmallExplosion){
			gravity = 12f;
		}
		
		float height_ = 0f;
		float lenthX = Mathf.Abs (targetPos.y - trans.position.y);
		float lenth_ = lenthX; 
		// A distance of 2 or less is treated as 2 when choosing the apex, so short shots still get
		// a minimum arc height.
		if(lenthX  <= 2f){
			lenth_ = 2f;	
		}
		
		// For a target above, the apex is 1.1 to 1.2 times the rise, and the later root of rise =
		// Vy·t − g·t²/2 is used so the bomb lands on the way down; with g 4.9, rise 3 and apex
		// 3.3, Vy ≈ 5.69, the root term ≈ 0.35 and the flight ≈ 1.51 s.
		if(targetPos.y > trans.position.y){
			
			height_ = Random.Range(lenth_*1.1f,lenth_*1.2f);
			Vy = Mathf.Sqrt(2*gravity*height_);
			float underSquare = (Vy/gravity)*(Vy/gravity) - 2*lenthX/gravity;
			if(underSquare < 0){
				underSquare = 0;
			}
			flightDuration = ( Vy/gravity) + Mathf.Sqrt(underSquare); 
			
		}else{
			
			// For a target below, the apex is 0.52 to 0.75 times the drop, and the time adds the
			// fall from the apex past the start height down to the target.
			height_ = Random.Range(lenth_*heightFactor1,lenth_*heightFactor2);
			Vy = Mathf.Sqrt(2*gravity*height_);
			flightDuration = ( Vy/gravity) + Mathf.Sqrt( (Vy/gravity)*(Vy/gravity) + 2*lenthX/gravity);
		}
		
		// A zero duration would make Vx divide by zero, so setup stops here.
		if(flightDuration <= 0)return;
		
		// A constant horizontal speed covers the x gap exactly within the flight time.
		this.Vx = (targetPos.x - trans.position.x)/flightDuration;

		if(isSmallExplosion){
			trailRenderer =	this.gameObject.GetComponentInChildren<TrailRenderer>();
			trailRenderer.sortingLayerName = "CreepWeapons";
			trailRenderer.sortingOrder = 1;
			trailTime = trailRenderer.time;
			EnableTrailRenderer();
		}else{
			trail.gameObject.SetActive(true);
		}
		this.elapseTime = 0;

		TowerData = new TowerDataHolder();
		smallBombDamageAmount = TowerData.cyborgMortarSmallBombDamageAmount;
		smallBombAOE = TowerData.cyborgMortarSmallBombAOE;
		
		ready = true;
	}
	private void DisableTrailRenderer(){
		trailRenderer.enabled = false;
		trailRenderer.time = -0.5f;
	}
	private void EnableTrailRenderer(){
		trailRenderer.enabled = true;
		trailRenderer.time = 0.5f;
	}
	private void FixedUpdate(){
		// Vertical speed is Vy − g·t, stepped once per physics tick.
		trans.position += new Vector3(Vx * Time.fixedDeltaTime,(Vy - gravity*elapseTime) * Time.fixedDeltaTime,0);
		
		elapseTime += Time.fixedDeltaTime;
		
		flightDuration -= Time.fixedDeltaTime;
		
		if(flightDuration <= 0){
			
			ObjectPoolManager.CreatePooled(GroundCrack,trans.position,Quaternion.identity);
			
			if(!isSmallExplosion){

				if(AudioManager.current != null){
					AudioManager.current.AU_CyborgMortarBombSplit();
				}

				CreateSmallProjectiles();
				ReachedTarget();
			}else{
				// On its first landing a small bomb is reinitialised toward a new point; the
				// bounced flag, set after that, makes the second landing explode.
				if(bounced){
					DisableTrailRenderer();
					ReachedTarget();
				}else{
					Bounce();
				}
			}
			
			ready = false;
		}
		
	}
	
	private void ReachedTarget(){
		// The flag is cleared before pooling so that a reused bomb starts out unbounced.
		bounced = false;
		
		if(!isSmallExplosion){
			trail.Clear();
			trail.gameObject.SetActive(false);
		}
		
		TowerGroundBlastEffect blast = ObjectPoolManager.CreatePooled(BlastEffectPrefab,trans.position,Quaternion.identity).GetComponent<TowerGroundBlastEffect>();
		blast.Init(areaOfEffect,damageAmount,damageCauserID,GameManager2D.UsedWeapon.Nitrus);
		ObjectPoolManager.DestroyPooled(this.gameObject);
	}
	private void Bounce(){
		Vector3 pointV = trans.position + Random.insideUnitSphere * 1.5f;	
		// When a node is found, the landing point snaps to the nearest A* graph node; otherwise
		// the random point is used.
		NNInfo info= AstarPath.active.GetNearest(pointV);
		if(info.node != null){
			pointV = (Vector3)info.node.position;
		}
		
		Init_Nitro_Bomb(pointV,damageAmount,areaOfEffect,damageCauserID,true);
		
		bounced = true;
	}
	
	private void CreateSmallProjectiles(){
		
		if(particleEffectBlast != null){
			particleEffectBlast.Clear();
			ObjectPoolManager.CreatePooled(particleEffectBlast.gameObject,trans.position,Quaternion.identity);
		}
		
		for(int i = 0; i < 3; i ++){
			
			// The scatter reaches up to 2.5 units from the landing point before snapping.
			Vector3 pointV = trans.position + Random.insideUnitSphere * 1.5f + Random.insideUnitSphere*1f;	
			NNInfo info= AstarPath.active.GetNearest(pointV);
			if(info.node != null){
				pointV = (Vector3)info.node.position;
			}
			CyborgMortarBomb bomb = ObjectPoolManager.CreatePooled(Mortar,trans.position,Quaternion.identity).GetComponent<CyborgMortarBomb>();
			bomb.Init_Nitro_Bomb(pointV,smallBombDamageAmount,smallBombAOE,"cyborg|",true);
		}
	}
	
	private void OnDestroy(){
		trans = null;
		 BlastEffectPrefab= null;
		 GroundCrack= null;
		 trail= null;
		 trailRenderer= null;
		 Mortar= null;
		 TowerData= null;
		particleEffectBlast = null;
	}
}
