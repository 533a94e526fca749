/*
 * Scales a circle sprite to a minimum attack range and toggles its visibility. Init must run
 * before Start, which scales it by range over 2.5, for example 5 gives 2.
 */
using UnityEngine;

public class FactoryUnitMinimumAttackRange : MonoBehaviour {
	private const float originalSpriteWidth = 2.5f;

	public SpriteRenderer sprite;
	private float minimumRange;

	// Use this for initialization
	private void Start()
	{
		sprite.gameObject.transform.localScale = new Vector3(minimumRange/originalSpriteWidth, minimumRange/originalSpriteWidth, 1.0f);
	}

	public void Init(float minimumRange)
	{
		this.minimumRange = minimumRange;
	}

	public void ShowSprite(bool status)
	{
		sprite.enabled = status;
	}

	private void OnDestroy()
	{
		sprite = null;
	}
}
