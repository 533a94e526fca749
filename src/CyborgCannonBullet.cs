/*
 * Draws one pooled laser: it stays hidden for a start delay, then moves straight toward a fixed
 * point, and once the computed travel time has passed it spawns a blast and returns itself to the
 * pool.
 */
using UnityEngine;

public class CyborgCannonBullet : MonoBehaviour
{
	private Transform trans;
	private float speed = 10f;
	private float travelingTime = 2f;
	private float elapseTime;
	private bool ready;
	private Vector3 targetPosition;
	public GameObject blastPrefab;
	private float delayDuration = 0.1f;
	private float delayTimer;
	private SpriteRenderer laserSprite;
	public void InitLaserBulletTowardsTarget(Vector3 targetPosition,float speed,float delay){
		trans = this.gameObject.transform;
		laserSprite= this.gameObject.GetComponent<SpriteRenderer>();
		this.targetPosition = targetPosition;
		this.speed = speed;
		this.delayDuration = delay;
		this.delayTimer = 0f;
		// Travel time is distance over speed, so 5.4 units at 27 per second takes 0.2 s, and the
		// bullet arrives as the timer ends.
		travelingTime = Vector3.Distance(targetPosition,trans.position)/speed;
		laserSprite.enabled =false;
		float rotateAmount = Mathf.Atan2((targetPosition.y - trans.position.y), (targetPosition.x - trans.position.x)) *Mathf.Rad2Deg;
		trans.rotation = Quaternion.AngleAxis(rotateAmount, Vector3.forward);
	}
	
	private void FixedUpdate(){
		if(!ready){
			delayTimer +=Time.fixedDeltaTime;
			if(delayTimer > delayDuration){
				laserSprite.enabled =true;
				ready = true;
			}
		}else{
			trans.position = Vector3.MoveTowards(trans.position,targetPosition,speed*Time.fixedDeltaTime);
			elapseTime += Time.fixedDeltaTime;
			if(elapseTime > travelingTime){
				DestroyObject();
			}
		}
	}
	private void DestroyObject(){
		ObjectPoolManager.CreatePooled(blastPrefab ,trans.position,Quaternion.identity);
		// The timer and the flag are reset here because the pooled object is reused by the next
		// Init call.
		elapseTime = 0f;
		ready = false;
		ObjectPoolManager.DestroyPooled(this.gameObject);
	}
	private void OnDestroy(){
		trans= null;
		 blastPrefab= null;
		 laserSprite= null;
	}
}
