// Stand-in for the NGUI interface library: controls (UIButton, UIImageButton, UIButtonSound, UICheckbox, UISlider, UIScrollBar).
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public Color defaultColor = new Color(1f, 1f, 1f, 1f);
	public Color hover = new Color(1f, 1f, 1f, 1f);

	// Enabled means the button takes clicks, which come through its collider.
	public bool isEnabled
	{
		get { Collider c = collider; return c == null || c.enabled; }
		set { Collider c = collider; if (c != null) c.enabled = value; }
	}

	// Tints the button for its state: nothing is drawn.
	public void UpdateColor(bool shouldBeEnabled, bool immediate) { }
}

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string pressedSprite;

	// Enabled means the button takes clicks, which come through its collider.
	public bool isEnabled
	{
		get { Collider c = collider; return c == null || c.enabled; }
		set { Collider c = collider; if (c != null) c.enabled = value; }
	}
}

public class UIButtonSound : MonoBehaviour
{
}

public class UICheckbox : MonoBehaviour
{
	public bool isChecked;
	public bool optionCanBeNone;
}

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	public float sliderValue { get { return mValue; } set { mValue = Mathf.Clamp(value, 0f, 1f); } }
}

public class UIScrollBar : MonoBehaviour
{
	float mValue;

	public float scrollValue { get { return mValue; } set { mValue = Mathf.Clamp(value, 0f, 1f); } }
}
