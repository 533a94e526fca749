using UnityEngine;

/// <summary>
/// An electric beam whose origin follows a moving root (a rig's nozzle), so the beam stays
/// attached while the rig walks.
/// </summary>
public class ElectricShockHumanRootMoving : ElectricShock
{
	protected Transform root;

	public override void Init(GameObject target, Transform root)
	{
		lockedTarget = target;
		this.root = root;
	}

	protected override void FixedUpdate()
	{
		if(root != null)
		{
			trans.position = root.position;
		}
		base.FixedUpdate();
	}

	public override void OnDestroy()
	{
		root = null;
		base.OnDestroy();
	}
}
