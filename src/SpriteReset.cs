/*
 * Also runs in edit mode. Ticking processNow assigns spriteAtlas to every child UISprite collected
 * in Start.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class SpriteReset : MonoBehaviour
{
	public bool processNow = false;
	public UIAtlas spriteAtlas;

	private UISprite[] childSprites;
	void Start ()
	{
		childSprites = transform.GetComponentsInChildren<UISprite>();
	}

	void Update ()
	{
		if(processNow)
		{
			// Clearing the flag first means each tick of processNow runs Process only once.
			processNow = false;
			Process();
		}
	}

	public void Process()
	{
		for(int i = 0;i < childSprites.Length;i++)
		{
			childSprites[i].atlas = spriteAtlas;
		}
	}
}
