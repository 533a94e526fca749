/*
 * Holds one unit level's body part objects; AttachFlashing adds an AddedBodyPartFlash component to
 * every part.
 */
using UnityEngine;

public class FactoryUnitPartHolder : MonoBehaviour {
	public GameObject[] bodyParts;

	private void OnDestroy()
    {
		bodyParts = null;
    }

	public void AttachFlashing()
	{
		for(int index = 0; index < bodyParts.Length; index++)
		{
			bodyParts[index].AddComponent<AddedBodyPartFlash>();
		}
	}
}
