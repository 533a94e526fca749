using UnityEngine;

/// <summary>
/// A fire placed on a tower by a pit; it returns itself to the pool on the next physics step after
/// Remove.
/// </summary>
public class SlugLavaPitBurnFire : MonoBehaviour
{
	/// <summary>
	/// The item to be removed.
	/// </summary>
	private bool removeItem;

	/// <summary>
	/// The applicator I.
	/// </summary>
	public int pitID;

	private void FixedUpdate()
	{
		if(removeItem)
		{
			removeItem = false;
			ObjectPoolManager.DestroyPooled(this.gameObject);
		}
	}

	/// <summary>
	/// Remove this item.
	/// </summary>
	public void Remove()
	{
		removeItem = true;
	}
}
