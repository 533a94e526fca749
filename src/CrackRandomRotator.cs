using UnityEngine;

public class CrackRandomRotator : MonoBehaviour
{
		void Start () {
			// Random.Range with int arguments returns 0..99.
			float degY = UnityEngine.Random.Range(0,100); 			
		    // atan2(d, 2d) is about 26.57° for any d > 0, and 0° when d is 0, so the rotation is
		    // one of only two values.
		    float atan = Mathf.Atan2(degY, degY*2) * Mathf.Rad2Deg;			
			gameObject.transform.rotation = Quaternion.AngleAxis(atan, Vector3.forward);
		}
}
