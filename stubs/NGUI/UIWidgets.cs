// Stand-in for the NGUI interface library: widgets (UIWidget, UILabel, UISprite, UISlicedSprite, UIAtlas) keeping what the code sets.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
}

public class UILabel : UIWidget
{
	public string text = "";
	public int lineWidth;
}

public class UIAtlas : MonoBehaviour
{
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled }

	public UIAtlas atlas;
	public string spriteName;
	public float fillAmount = 1f;
	Type mType = Type.Simple;

	public virtual Type type { get { return mType; } set { mType = value; } }

	// Redraw and resize requests: nothing is drawn.
	public void Update() { }
	public virtual void UpdateUVs(bool force) { }
	public void MakePixelPerfect() { }
}

public class UISlicedSprite : UISprite
{
	public override Type type { get { return Type.Sliced; } }
}
