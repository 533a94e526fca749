// Stand-in for the NGUI interface library: layout (UIPanel, UIGrid, UIAnchor, SpringPanel).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
}

public class UIAnchor : MonoBehaviour
{
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	// Places the active children in rows (or columns) of maxPerLine cells, in child order.
	public void Reposition()
	{
		int x = 0, y = 0;
		Transform t = transform;
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			if (!child.gameObject.activeSelf) continue;
			child.localPosition = new Vector3(cellWidth * x, -cellHeight * y, child.localPosition.z);
			if (arrangement == Arrangement.Horizontal)
			{
				if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
			}
			else if (++y >= maxPerLine && maxPerLine > 0) { y = 0; ++x; }
		}
	}
}

// Springs a scroll panel to target; the panel is placed there at once and the spring switches off.
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;

	void Update()
	{
		transform.localPosition = target;
		enabled = false;
	}
}
