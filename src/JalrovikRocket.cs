/*
 * Flies a rocket in three phases toward a target given to Init, which must run before the first
 * FixedUpdate because the target is read there. In phase 1 the rocket spins at 150 degrees per
 * second while moving along its right axis at 8 units per second, plus a fixed drift each step.
 * Once its angle has wrapped past 360 twice, it enters phase 2, which spins and moves the same way
 * until its heading is within 10 degrees of the target. Phase 3 faces the target and moves
 * straight at it. In every phase the rocket is destroyed within 0.1 units of the target.
 */
using UnityEngine;

public class JalrovikRocket : MonoBehaviour {

	int movingState;

	Transform target;

	Transform trans;
	float stage1Distance;
	Vector3 initialPosition;
	Quaternion nextRotation;
	float moveDirection;

	float rotationAngle;
	float xShift;
	float yShift;
	int rotateCount;

	const float movingSpeed = 8f;
	const float rotateSpeed = 100f;


	void Awake() {
		trans = gameObject.transform;
	}

	public void Init(Transform target) {
		this.target = target;
		int randomAngle = Random.Range (0, 360);
		trans.rotation = Quaternion.AngleAxis (randomAngle, Vector3.forward);
		initialPosition = trans.position;
		stage1Distance = Vector3.Distance (target.position, trans.position) * .6f;
		rotateCount = 0;
		movingState = 1;

		moveDirection = GetDirection ();
		xShift = GetDirection () * Random.Range (.01f, .02f);
		yShift = GetDirection () * Random.Range (.01f, .02f);

		rotationAngle = 0f;

	}

	// Use this for initialization
	void Start () {
	
	}


	/// <summary>
	/// Random.Range on ints excludes the top, so it draws 1 to 99: 49 of those values give -1 and
	/// 50 give +1.
	/// </summary>
	float GetDirection() {
		if (Random.Range (1, 100) < 50) {
			return -1f;
		} else {
			return 1f;
		}
	}

	Vector3 _direction;
	Quaternion _lookRotation;
	float _baseDistance;
	float stage2Rot;
	float angleToRotate;
	bool cw;

	void GetAngle () {

	}

	void FixedUpdate () {
		if (movingState == 1) {
			rotationAngle += Time.fixedDeltaTime * 150f;
			trans.rotation = Quaternion.AngleAxis(rotationAngle * moveDirection, Vector3.forward);

			// The drift is added per step, not scaled by time, so 0.01 at a 0.02 s step moves 0.5
			// units per second.
			trans.position = trans.position + trans.right * Time.fixedDeltaTime * movingSpeed + new Vector3 (xShift, yShift, 0f);
			if (rotationAngle > 360f) {
				rotationAngle -= 360f;
				rotateCount++;
				if (rotateCount > 1) {
					movingState = 2;
				}
			}
		}

		else if (movingState == 2) {
			rotationAngle += Time.fixedDeltaTime * 150f;
			if (rotationAngle > 360f) {
				rotationAngle -= 360f;
			}
			trans.rotation = Quaternion.AngleAxis(rotationAngle * moveDirection, Vector3.forward);
			trans.position = trans.position + trans.right * Time.fixedDeltaTime * movingSpeed + new Vector3 (xShift, yShift, 0f);

			float angle = Mathf.Atan2(target.position.y - trans.position.y, target.position.x - trans.position.x) * Mathf.Rad2Deg;
			_direction = (target.position - trans.position).normalized;
			angleToRotate = Vector3.Angle(trans.right, _direction);
			print (angle + " " + angleToRotate);
			if (angleToRotate < 10f) {
				movingState = 3;
			}
		}

		else if (movingState == 3) {
			float angle = Mathf.Atan2(target.position.y - trans.position.y, target.position.x - trans.position.x) * Mathf.Rad2Deg;
			trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
			trans.position = Vector3.MoveTowards(trans.position, target.position, Time.fixedDeltaTime * movingSpeed);
		}



		if (Vector3.Distance (trans.position, target.position) < .1f) {
			Destroy(gameObject);
		}


	}
}
