using UnityEngine;

public class CrackRandomRotator : MonoBehaviour
{
		void Start () {
			// Random.Range with int arguments returns 0..99.
			float degY = UnityEngine.Random.Range(0,100); 			
		    // atan2 of two independent random values gives an angle between 0° and 90°.
		    float atan = Mathf.Atan2(degY, UnityEngine.Random.Range(0,100)) * Mathf.Rad2Deg;			
			gameObject.transform.rotation = Quaternion.AngleAxis(atan, Vector3.forward);
		}
}
