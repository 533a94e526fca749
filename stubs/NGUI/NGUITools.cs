// Stand-in for the NGUI interface library: NGUITools helpers.
using UnityEngine;

public static class NGUITools
{
	// Shows the object and, when none of its children is shown, each child the same way; or hides it
	// (and so all under it): children keep their own flag on hide.
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
		if (!state) return;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf) return;
		for (int i = 0; i < t.childCount; i++)
			SetActive(t.GetChild(i).gameObject, true);
	}

	// Makes a copy of prefab as a child of parent, at the parent's origin.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}
}
