/*
 * Moves a ground-unit tower through a gate animation. Init calls SubBoss03TeleportInitProcess,
 * parks the tower away at (-20, -20), sizes the gate to the tower and arms it. Each
 * AnimationCompleted call then advances a counter. The first call moves the gate to the
 * destination. The second places the tower there if it is still alive, calls SubBoss03Teleport,
 * and releases the gate at the end of the frame.
 */
using UnityEngine;
using System.Collections;

public class CreepSubboss03TeleportGate : MonoBehaviour 
{
	private Tower2DGroundUnit teleportingUnit;
	private int animPlayCount;
	
	public Animator anim;
	Vector3 moveToPosition;

	float originalWidth;

	bool alive;

	void Awake()
	{
		// The collider width at scale 1, used to size the gate to each tower.
		originalWidth = gameObject.GetComponent<BoxCollider2D>().size.x;
	}
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void Init(Tower2DGroundUnit teleportingUnit, Vector3 moveToPosition)
	{
		this.teleportingUnit = teleportingUnit;
		this.moveToPosition = moveToPosition;
		
		teleportingUnit.SubBoss03TeleportInitProcess();
		(teleportingUnit as Component).gameObject.transform.position = new Vector3(-20,-20,0);
		animPlayCount = 0;

		// Uses the collider's y size as the tower width. For example, 0.6 against an original
		// width of 1.2 gives a scale of 0.5.
		float towerWidth = teleportingUnit.GetTowerBoxColliderSize().y;
		transform.localScale = new Vector3(towerWidth/originalWidth,towerWidth/originalWidth,1f);

		alive = true;
	}
	
	public void AnimationCompleted()
	{
		// Once the second call has run, alive is false and any later calls are ignored.
		if(alive)
		{
			animPlayCount++;
			if(animPlayCount == 1)
			{
				transform.position = moveToPosition;
			}
			else if(animPlayCount == 2)
			{
				if(teleportingUnit != null && teleportingUnit.IsAlive())
				{	
					(teleportingUnit as Component).transform.position = moveToPosition;
					teleportingUnit.SubBoss03Teleport(moveToPosition);
					// Dropping the reference keeps the gate from acting on this tower again.
					teleportingUnit = null;
				}
				alive = false;
				// The gate waits until the end of the current frame before it is released.
				StartCoroutine(WaitDisable());
			}
		}
	}
	
	private IEnumerator WaitDisable()
	{
		yield return new WaitForEndOfFrame();
		ObjectPoolManager.DestroyPooled(gameObject);
	}

	void OnDestroy()
	{
		anim.StopPlayback();
		anim = null; teleportingUnit = null;
	}
}
