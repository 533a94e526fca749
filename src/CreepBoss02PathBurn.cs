/*
 * Runs a boss's burning-path attack on a trigger area. Towers and creeps that enter the area are
 * tracked by ID. A creep with prefab ID 24 that enters becomes bossInPath and supplies the damage,
 * causer and duration through LoadPathBurnValues. StartPathBurn creates a mover at the boss, and
 * Update drives it once around the loop of pathMovePoints and back to the boss. On arrival
 * ReachedStartPoint creates a lightning effect, removes the mover, shows burningPathHolder and
 * puts fire on the towers. Until pathBurnDuration has passed, Update then damages tracked towers
 * about every half second and lifts the freeze effect from frozen creeps; after that
 * HidePathBurnVisual clears the visuals.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreepBoss02PathBurn : MonoBehaviour
{
	#region PRIVATE VARIABLES

	// Fire scale
	// ScaleToApplyFromInspector = (colliderSize.x)/originalScale
	private const float originalScale = 0.22f;

	/// <summary>
	/// Set when a prefab-24 creep enters the trigger, and cleared when that same creep leaves or
	/// BossDied is called; StartPathBurn has no effect while it is null.
	/// </summary>
	private CreepAI2DBoss02 bossInPath;
	/// <summary>
	/// Holds tower IDs rather than references; each pass looks them up through GameManager2D and
	/// drops IDs whose tower is gone or dead.
	/// </summary>
	private List<string> towersInRange = new List<string>();
	/// <summary>
	/// Filled by the boss in LoadPathBurnValues; Update multiplies it by elapsed seconds, so it
	/// acts as damage per second.
	/// </summary>
	private float damageAmount;
	private string damageCauser;

	private float pathBurnDuration;
	/// <summary>
	/// Time.time at which the burn ends; it is set to now plus pathBurnDuration both when the burn
	/// starts and when the mover finishes, so the burn phase lasts the full duration after the
	/// mover returns.
	/// </summary>
	private float pathBurnRemoveTime;
	/// <summary>
	/// Seconds gathered since the last damage tick.
	/// </summary>
	private float damgeCauseTime;

	/// <summary>
	/// True from StartPathBurn until Update ends the burn; IsPathBurning reports it.
	/// </summary>
	private bool burnPath = false;
	/// <summary>
	/// IDs of every creep in the trigger, the boss included; used to lift the freeze effect during
	/// the burn.
	/// </summary>
	private List<string> creepsInRange = new List<string>();

	#endregion

	#region PUBLIC VARIBLES

	public GameObject burningPathHolder;
	/// <summary>
	/// Closed loop the mover travels, with the last point joined back to the first; the Above and
	/// Below arrays are read with the same indices, so each needs at least as many entries.
	/// </summary>
	public Transform[] pathMovePoints;
	public Transform[] pathMovePointsAbove;
	public Transform[] pathMovePointsBelow;
	public GameObject pathBurnMoverPrefab;
	/// <summary>
	/// Transform of the pooled mover; pathBurnMoverRunning stays true from StartPathBurn until
	/// RemovePathBurnMover releases it.
	/// </summary>
	private Transform pathBurnMoverRefTrans;
	private bool pathBurnMoverRunning;

	/// <summary>
	/// Multiplies Time.deltaTime before MovePathBurnMover scales it by 10, so at speed 1 the mover
	/// covers 10 units per second.
	/// </summary>
	public float speed = 1.0f;
	/// <summary>
	/// Loop point the mover heads to next; wraps to 0 after the last point.
	/// </summary>
	private int pathBurnMovePointNextIndex = 0;
	private int reachedStartPointCount = 0;

	public GameObject lightingEffectPrefab;
	/// <summary>
	/// Boss centre recorded when the mover is created; the mover returns here to finish its run.
	/// </summary>
	private Vector3 pathMoverStartPosition;
	/// <summary>
	/// Loop point after which the mover leaves the loop and heads back to pathMoverStartPosition;
	/// startMovingToStartPoint is true during that final leg.
	/// </summary>
	private int lookToMoveToStartPositionIndex = 0;
	private bool startMovingToStartPoint = false;
	public GameObject pathBurnFirePrefab;

	#endregion

	#region INTERNAL METHODS

	private void Start ()
	{
		// The burning visual stays hidden until the mover completes its run.
		burningPathHolder.SetActive (false);
	}
	
	private void Update ()
	{
		if (burnPath) {
			// The burn ends only after the mover has finished and pathBurnRemoveTime has passed;
			// while the mover runs, the timeout is ignored.
			if (pathBurnRemoveTime < Time.time && !pathBurnMoverRunning) {
				// Flame should be stopped
				burnPath = false;
				HidePathBurnVisual ();

			} else {

				// Called every frame, but it returns at once after the mover is removed, so the
				// burn phase only runs the damage branch below.
				MovePathBurnMover (Time.deltaTime * speed);

				// Flame should be running
				if (!pathBurnMoverRunning) {
					damgeCauseTime += Time.deltaTime;
					// Damage scales with the real time gathered, so a tick after 0.52 s deals 0.52
					// × damageAmount.
					if (damgeCauseTime > 0.5f) {
						CauseDamageToTowersInRange (damageAmount * damgeCauseTime);
						damgeCauseTime = 0.0f;

						// Each damage tick also lifts the freeze effect from frozen creeps in the
						// area.
						UnfreezeCreepsInBurningPath ();
					}
				}
			}
		}
	}

	#endregion

	#region INTERNAL METHODS

	/// <summary>
	/// Walks the list backwards so that RemoveAt does not shift entries not yet visited; IDs whose
	/// tower lookup fails or whose tower is dead are dropped instead of damaged. The two tower
	/// passes below follow the same pattern.
	/// </summary>
	private void CauseDamageToTowersInRange (float timeDamage)
	{
		Tower2D tw = null;
		for (int i=towersInRange.Count-1; i>=0; i--) {
			tw = GameManager2D.current.GetTowerByID (towersInRange [i]);
			if (tw == null) {
				towersInRange.RemoveAt (i);
			} else {
				if (tw.IsAlive ()) {
					tw.TakeDamage (damageCauser, timeDamage, GameManager2D.UsedWeapon.LongRange);
				} else {
					towersInRange.RemoveAt (i);
				}
			}
		}
	}

	/// <summary>
	/// Puts a fire effect on each live tracked tower when the burn phase begins.
	/// </summary>
	private void AddFireBurnWhenStarting ()
	{
		Tower2D tw = null;
		for (int i=towersInRange.Count-1; i>=0; i--) {
			tw = GameManager2D.current.GetTowerByID (towersInRange [i]);
			if (tw == null) {
				towersInRange.RemoveAt (i);
			} else {
				if (tw.IsAlive ()) {
					AddFireEffect (tw);
				} else {
					towersInRange.RemoveAt (i);
				}
			}
		}
	}

	/// <summary>
	/// Removes fire effects from live tracked towers when the burn ends; IDs of missing or dead
	/// towers are pruned and their fire children are left alone.
	/// </summary>
	private void RemoveFireBurnWhenExiting ()
	{
		Tower2D tw = null;
		for (int i=towersInRange.Count-1; i>=0; i--) {
			tw = GameManager2D.current.GetTowerByID (towersInRange [i]);
			if (tw == null) {
				towersInRange.RemoveAt (i);
			} else {
				if (tw.IsAlive ()) {
					RemoveFireEffect (tw);
				} else {
					towersInRange.RemoveAt (i);
				}
			}
		}
	}

	#endregion

	#region PUBLIC METHODS

	public bool IsPathBurning ()
	{
		return burnPath;
	}

	/// <summary>
	/// Without a boss in the trigger the call has no effect. Otherwise the mover phase starts, and
	/// the end time set here is replaced when the mover finishes.
	/// </summary>
	public void StartPathBurn ()
	{
		if (bossInPath != null) {
			burnPath = true;
			pathBurnRemoveTime = Time.time + pathBurnDuration;
			pathBurnMoverRunning = true;
			ShowPathBurnMover ();
		}
	}

	/// <summary>
	/// The list may still hold IDs of removed towers until one of the pruning passes runs.
	/// </summary>
	public bool TowersInPath ()
	{
		return towersInRange.Count > 0;
	}

	/// <summary>
	/// Clears the boss without calling ResetBurnPath, so StartPathBurn does nothing until a
	/// prefab-24 creep enters again.
	/// </summary>
	public void BossDied ()
	{
		bossInPath = null;
	}

	private void OnTriggerExit2D (Collider2D other)
	{
		// A leaving tower loses its fire effect only if it was tracked.
		if (other.gameObject.CompareTag ("tag_Tower")) {
			Tower2D tw = other.gameObject.GetComponent<Tower2D> ();
			if (towersInRange.Contains (tw.towerID)) {
				RemoveFireEffect (tw);
				towersInRange.Remove (tw.towerID);
			}
		} else if (other.gameObject.CompareTag ("tag_Creep")) {
			CreepAI2DBase currCreep = other.gameObject.GetComponent<CreepAI2DBase> ();

			// Check if the boss left the area
			if (currCreep.GetCreepPrefabID () == 24) {
				// Only the boss stored in bossInPath is reset; another prefab-24 creep leaving
				// changes nothing here.
				if (bossInPath != null && bossInPath.GetCreepID () == currCreep.GetCreepID ()) {
					bossInPath.ResetBurnPath ();
					bossInPath = null;
				}
			}

			// Every leaving creep, boss or not, is dropped from creepsInRange.
			if (creepsInRange.Contains (currCreep.GetCreepID ())) {
				creepsInRange.Remove (currCreep.GetCreepID ());
			}
		}
	}

	private void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.CompareTag ("tag_Tower")) {
			Tower2D tw = other.gameObject.GetComponent<Tower2D> ();
			// A tower is tracked only if it is alive, GameManager2D allows a ground creep
			// targeting units to attack it, and it is not already listed, so repeated enter events
			// add nothing.
			if (tw.IsAlive () && 
				GameManager2D.CanIAttackThisUnitAskedByCreep (GameManager2D.UnitAttackTargetMovementType.Ground, tw.towerMovement, CreepAI2DBase.CreepAttackTargets.Units, tw.towerType) && 
				!towersInRange.Contains (tw.towerID)) {

				towersInRange.Add (tw.towerID);

				// A tower that enters during the burn phase gets its fire effect at once; during
				// the mover phase, AddFireBurnWhenStarting covers it later.
				if (!pathBurnMoverRunning && burnPath) {
					// Boss move sequence is complete
					AddFireEffect (tw);
				}

			}

		} else if (other.gameObject.CompareTag ("tag_Creep")) {
			CreepAI2DBase currCreep = other.gameObject.GetComponent<CreepAI2DBase> ();

			// If the stored boss enters again, it is reset first; a different prefab-24 creep
			// simply replaces bossInPath.
			if (currCreep.GetCreepPrefabID () == 24) {	// boss
				if (bossInPath != null && bossInPath.GetCreepID () == currCreep.GetCreepID ()) {
					// Reset the boss if it is already in path
					bossInPath.ResetBurnPath ();
					bossInPath = null;
				}
				// Add the new boss
				bossInPath = other.gameObject.GetComponent<CreepAI2DBoss02> ();
				// The boss writes damage, causer and duration into these fields through ref
				// parameters and receives this component.
				bossInPath.LoadPathBurnValues (ref damageAmount, ref damageCauser, ref pathBurnDuration, this);
			}

			// Add creeps
			if (!creepsInRange.Contains (currCreep.GetCreepID ())) {
				creepsInRange.Add (currCreep.GetCreepID ());
			}
		}
	}

	private void AddFireEffect (Tower2D tw)
	{
		// Only one fire effect per tower: if a CreepBoss02PathBurnFire is already among its
		// children, nothing is created.
		CreepBoss02PathBurnFire fireEffect = tw.gameObject.GetComponentInChildren<CreepBoss02PathBurnFire> ();
		if (fireEffect==null) {

			GameObject obj = ObjectPoolManager.CreatePooled (pathBurnFirePrefab, tw.GetTransform().position, Quaternion.identity);
			Vector2 towerSize = tw.GetTowerBoxColliderSize ();
			// Matches the fire to the tower collider width: a width of 0.44 gives 0.44 / 0.22 = 2
			// on both axes.
			obj.transform.localScale = new Vector3 (towerSize.x / originalScale, towerSize.x / originalScale, 1.0f);
			obj.transform.parent = tw.GetTransform ();
		}
	}

	private void RemoveFireEffect (Tower2D tw)
	{
		CreepBoss02PathBurnFire fireEffect = tw.gameObject.GetComponentInChildren<CreepBoss02PathBurnFire> ();
		if (fireEffect != null) {
			// Remove only flags the fire; it returns to the pool on its next FixedUpdate.
			fireEffect.Remove ();
		}
	}

	/// <summary>
	/// Uses the same backward pruning as the tower passes, over creep IDs; live creeps that are
	/// frozen have the effect removed.
	/// </summary>
	private void UnfreezeCreepsInBurningPath ()
	{
		CreepAI2DBase crp = null;
		for (int i=creepsInRange.Count-1; i>=0; i--) {
			crp = GameManager2D.current.GetCreepByID (creepsInRange [i]);
			if (crp == null) {
				creepsInRange.RemoveAt (i);
			} else {
				if (crp.IsAlive ()) {
					if (crp.IsCreepFrozen) {
						// Remove freeze
						RemoveFreezeEffects (crp);
					}
				} else {
					creepsInRange.RemoveAt (i);
				}
			}
		}
	}

	private void RemoveFreezeEffects (CreepAI2DBase currObj)
	{
		// Turn off rig urana attack on the creep
		currObj.RemoveRigUranaEffect ();
	}

	private void OnDestroy ()
	{
		towersInRange.Clear ();
		towersInRange = null;
		
		bossInPath = null;
		burningPathHolder = null;
		
		creepsInRange.Clear ();
		creepsInRange = null;
		
		pathMovePoints = null;
		
		pathBurnMoverPrefab = null;
		pathBurnMoverRefTrans = null;

		lightingEffectPrefab = null;
		pathBurnFirePrefab = null;
	}

	public void ShowPathBurnVisual ()
	{
		// Called by ReachedStartPoint once the mover has returned to the boss.
		burningPathHolder.SetActive (true);
	}

	public void HidePathBurnVisual ()
	{
		// Hides the holder, then removes tower fire effects and, if it still exists, the mover.
		burningPathHolder.SetActive (false);

		RemoveFireBurnWhenExiting ();
		RemovePathBurnMover ();
	}

	private void MovePathBurnMover (float dtTime)
	{
		// Does nothing once the mover has been removed, so Update can call it on every frame of
		// the burn.
		if (pathBurnMoverRunning) {

			Vector3 moveTarget = Vector3.zero;

			if (startMovingToStartPoint) {
				moveTarget = pathMoverStartPosition;
				// Both legs move at most dtTime × 10 per call, and coming within 0.1 counts as
				// arrival.
				pathBurnMoverRefTrans.position = Vector3.MoveTowards (pathBurnMoverRefTrans.position, moveTarget, dtTime * 10);
				// Check if reached
				if (Vector3.Distance (pathBurnMoverRefTrans.position, moveTarget) < 0.1f) {
					startMovingToStartPoint = false;
					ReachedStartPoint ();
				}

			} else {

				moveTarget = pathMovePoints [pathBurnMovePointNextIndex].position;
	
				pathBurnMoverRefTrans.position = Vector3.MoveTowards (pathBurnMoverRefTrans.position, moveTarget, dtTime * 10);
	
				// Check if reached
				if (Vector3.Distance (pathBurnMoverRefTrans.position, pathMovePoints [pathBurnMovePointNextIndex].position) < 0.1f) {
					
					// Example with four points, nearest point 1 and the boss between points 1 and
					// 2: the next index starts at 2 and the look index is 1, so the mover visits
					// 2, 3, 0, 1 and then returns to the boss, tracing the whole loop once.
					if (pathBurnMovePointNextIndex == lookToMoveToStartPositionIndex) {
						// Boss should jump to begin position
						startMovingToStartPoint = true;
					}
	
					// The index still advances after the final leg is flagged, and that value
					// carries into the next run unless GetNearestMovePointIndex sets it again.
					pathBurnMovePointNextIndex++;
					if (pathMovePoints.Length == pathBurnMovePointNextIndex) {
						pathBurnMovePointNextIndex = 0;
						// Reached the final point - reset
					}
				}

			}
		}
	}

	private void RemovePathBurnMover ()
	{
		// Pushes the end time to now plus pathBurnDuration; the mover is released only while it is
		// flagged as running, so repeated calls release it once.
		pathBurnRemoveTime = Time.time + pathBurnDuration;
		if (pathBurnMoverRunning && pathBurnMoverRefTrans != null) {
			pathBurnMoverRunning = false;
			ObjectPoolManager.DestroyPooled (pathBurnMoverRefTrans.gameObject);
		}
	}

	private void ShowPathBurnMover ()
	{
		// The route is chosen from the boss centre before the mover is placed there.
		GetNearestMovePointIndex (bossInPath.GetCenter ());
		pathBurnMoverRefTrans = ObjectPoolManager.CreatePooled (pathBurnMoverPrefab, bossInPath.GetCenter (), Quaternion.identity).gameObject.transform;
	}

	public void ReachedStartPoint ()
	{
		// The lightning is created at the origin; Init gets the mover's current position, which is
		// read before RemovePathBurnMover releases the mover below.
		CreepBoss02LightningMaker lightningMaker = ObjectPoolManager.CreatePooled (lightingEffectPrefab, Vector3.zero, Quaternion.identity).GetComponent<CreepBoss02LightningMaker> ();
		lightningMaker.Init (1.0f, 0.5f, damageCauser, 1.0f, pathBurnMoverRefTrans.position, true);

		reachedStartPointCount = 0;

		// The mover is removed first, which also restarts the timeout; then the burning visual and
		// the tower fires are shown.
		RemovePathBurnMover ();
		ShowPathBurnVisual ();
		AddFireBurnWhenStarting ();
	}

	/// <summary>
	/// Chooses the mover's route from the boss position. It finds the nearest loop point and its
	/// neighbours on both sides, with wrap-around. It then linecasts up to six segments in order
	/// (main path to the next point, main path to the previous point, then the same two on the
	/// Above and Below arrays) until one hits a prefab-24 creep. A hit toward the next point starts
	/// the mover there and turns it home at the nearest point. A hit toward the previous point
	/// starts it at the nearest point and turns it home at the previous one. If no cast hits, both
	/// indices keep their earlier values.
	/// </summary>
	private void GetNearestMovePointIndex (Vector3 currPos)
	{
		int nearestPointIndex = 0;
		
		// If every point is farther than this starting value, index 0 is used.
		float nearesrDstnc = 100000.0f;
		pathMoverStartPosition = currPos;

		// Get closest A and it's opposite point
		for (int i=0; i<pathMovePoints.Length; i++) {
			float currDist = Vector3.Distance (pathMovePoints [i].position, currPos);
			if (currDist < nearesrDstnc) {
				nearesrDstnc = currDist;
				nearestPointIndex = i;
			}
		}

		// Get opposite point
		int posA, posB;
		// Neighbours wrap: with 5 points, nearest 0 gives posA 4 and posB 1, and nearest 4 gives
		// posA 3 and posB 0.
		if (nearestPointIndex == 0) {
			posA = pathMovePoints.Length - 1;
			posB = 1;

		} else if (nearestPointIndex == pathMovePoints.Length - 1) {

			posA = nearestPointIndex - 1;
			posB = 0;

		} else {
			posB = nearestPointIndex + 1;
			posA = nearestPointIndex - 1;

		}

		bool foundBool = false;

		RaycastHit2D[] hit;
		hit = Physics2D.LinecastAll (new Vector2 (pathMovePoints [nearestPointIndex].position.x, pathMovePoints [nearestPointIndex].position.y), 
									new Vector2 (pathMovePoints [posB].position.x, pathMovePoints [posB].position.y));

		for (int i=0; i<hit.Length; i++) {

			if (hit [i].collider.gameObject.tag.Equals ("tag_Creep")) {
				CreepAI2DBase currCreep = hit [i].collider.gameObject.GetComponent<CreepAI2DBase> ();
				if (currCreep.GetCreepPrefabID () == 24) {	// boss
					print ("found between A " + nearestPointIndex + " " + posB);
					foundBool = true;
					break;
				}
			}
		}


		// The first matching cast decides; later casts run only when the earlier ones found no
		// boss.
		if (foundBool) {
			pathBurnMovePointNextIndex = posB;
			lookToMoveToStartPositionIndex = nearestPointIndex;
		} else {

			hit = Physics2D.LinecastAll (new Vector2 (pathMovePoints [nearestPointIndex].position.x, pathMovePoints [nearestPointIndex].position.y), 
				new Vector2 (pathMovePoints [posA].position.x, pathMovePoints [posA].position.y));

			for (int i=0; i<hit.Length; i++) {
				
				if (hit [i].collider.gameObject.tag.Equals ("tag_Creep")) {
					CreepAI2DBase currCreep = hit [i].collider.gameObject.GetComponent<CreepAI2DBase> ();
					if (currCreep.GetCreepPrefabID () == 24) {	// boss
						print ("found between B " + nearestPointIndex + " " + posA);
						foundBool = true;
						break;
					}
				}
			}

			if (foundBool) {
				pathBurnMovePointNextIndex = nearestPointIndex;
				lookToMoveToStartPositionIndex = posA;
			} else {

				hit = Physics2D.LinecastAll (new Vector2 (pathMovePointsAbove [nearestPointIndex].position.x, pathMovePointsAbove [nearestPointIndex].position.y), 
					new Vector2 (pathMovePointsAbove [posB].position.x, pathMovePointsAbove [posB].position.y));

				for (int i=0; i<hit.Length; i++) {
					
					if (hit [i].collider.gameObject.tag.Equals ("tag_Creep")) {
						CreepAI2DBase currCreep = hit [i].collider.gameObject.GetComponent<CreepAI2DBase> ();
						if (currCreep.GetCreepPrefabID () == 24) {	// boss
							print ("found between C " + nearestPointIndex + " " + posB);
							foundBool = true;
							break;
						}
					}
				}

				if (foundBool) {
					pathBurnMovePointNextIndex = posB;
					lookToMoveToStartPositionIndex = nearestPointIndex;
				} else {

					hit = Physics2D.LinecastAll (new Vector2 (pathMovePointsAbove [nearestPointIndex].position.x, pathMovePointsAbove [nearestPointIndex].position.y), 
						new Vector2 (pathMovePointsAbove [posA].position.x, pathMovePointsAbove [posA].position.y));

					for (int i=0; i<hit.Length; i++) {
						
						if (hit [i].collider.gameObject.tag.Equals ("tag_Creep")) {
							CreepAI2DBase currCreep = hit [i].collider.gameObject.GetComponent<CreepAI2DBase> ();
							if (currCreep.GetCreepPrefabID () == 24) {	// boss
								print ("found between D " + nearestPointIndex + " " + posA);
								foundBool = true;
								break;
							}
						}
					}

					if (foundBool) {
						pathBurnMovePointNextIndex = nearestPointIndex;
						lookToMoveToStartPositionIndex = posA;
					} else {


						hit = Physics2D.LinecastAll (new Vector2 (pathMovePointsBelow [nearestPointIndex].position.x, pathMovePointsBelow [nearestPointIndex].position.y), 
							new Vector2 (pathMovePointsBelow [posB].position.x, pathMovePointsBelow [posB].position.y));

						for (int i=0; i<hit.Length; i++) {
							
							if (hit [i].collider.gameObject.tag.Equals ("tag_Creep")) {
								CreepAI2DBase currCreep = hit [i].collider.gameObject.GetComponent<CreepAI2DBase> ();
								if (currCreep.GetCreepPrefabID () == 24) {	// boss
									print ("found between E " + nearestPointIndex + " " + posB);
									foundBool = true;
									break;
								}
							}
						}

						if (foundBool) {
							pathBurnMovePointNextIndex = posB;
							lookToMoveToStartPositionIndex = nearestPointIndex;
						} else {

							hit = Physics2D.LinecastAll (new Vector2 (pathMovePointsBelow [nearestPointIndex].position.x, pathMovePointsBelow [nearestPointIndex].position.y), 
								new Vector2 (pathMovePointsBelow [posA].position.x, pathMovePointsBelow [posA].position.y));

							for (int i=0; i<hit.Length; i++) {
								
								if (hit [i].collider.gameObject.tag.Equals ("tag_Creep")) {
									CreepAI2DBase currCreep = hit [i].collider.gameObject.GetComponent<CreepAI2DBase> ();
									if (currCreep.GetCreepPrefabID () == 24) {	// boss
										print ("found between F " + nearestPointIndex + " " + posA);
										foundBool = true;
										break;
									}
								}
							}

							if (foundBool) {
								pathBurnMovePointNextIndex = nearestPointIndex;
								lookToMoveToStartPositionIndex = posA;
							}

						}
					}
				}
			}
		}
	}	
	#endregion
}
