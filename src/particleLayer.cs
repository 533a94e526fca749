using UnityEngine;

public class particleLayer : MonoBehaviour {

    public string LayerName;
    public int Order;
    public bool applySorting = false;
    int height;

	// Use this for initialization
	void Start () {
        particleSystem.renderer.sortingLayerName = LayerName;
        particleSystem.renderer.sortingOrder = Order;

        if (applySorting)
        {
            Renderer r = particleSystem.renderer;
			float otherSize = GameManager2D.current.GetOriginalOtherSizeForLayering();
			// A zero size falls back to the main camera's orthographic size.
			if(otherSize == 0)
			{
				height = Mathf.CeilToInt(Camera.main.orthographicSize);
			}
			else
			{
				height = Mathf.CeilToInt(otherSize);
			}
            // Lower objects get a higher order, so they draw in front. With height 5 and y 2,
            // the order is (5 - 2 + 0.53) * 1000 = 3530.
            r.sortingOrder = (int)((height - transform.position.y + 0.53) * 1000d);
            Order = r.sortingOrder;
        }
	}
}
