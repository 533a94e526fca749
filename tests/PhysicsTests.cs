using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PhysicsTests
{
	// Stands where the battle's applicators (lava, CO and rig fields) take the collider's reports.
	class FieldRecorder : EffectApplicator
	{
		public readonly List<string> inField = new List<string>();
		public override void UnitEnterField(Collider2D other) { inField.Add(other.name); }
		public override void UnitExitField(Collider2D other) { inField.Remove(other.name); }
	}

	static void WalkTo(GameObject unit, Vector3 target)
	{
		while (unit.transform.position != target)
		{
			unit.transform.position = Vector3.MoveTowards(unit.transform.position, target, 0.1f);
			Engine.Step();
		}
		Engine.Run(3);
	}

	// An effect field (radius 0.5, grown to radius 1.5 by Init's scale) reports a creep walking in once,
	// and reports it gone when it walks out.
	[Fact]
	public void EffectFieldReportsUnitWalkingInAndOut()
	{
		Engine.Reset();
		GameObject field = new GameObject("Field");
		field.AddComponent<CircleCollider2D>().isTrigger = true;
		EffectApplicatorCollider trigger = field.AddComponent<EffectApplicatorCollider>();
		FieldRecorder applicator = new GameObject("Applicator").AddComponent<FieldRecorder>();
		trigger.Init(3f, applicator);

		GameObject creep = new GameObject("Creep");
		creep.tag = "tag_Creep";
		creep.transform.position = new Vector3(4f, 0f, 0f);
		creep.AddComponent<CircleCollider2D>().radius = 0.2f;
		Engine.Run(3);
		Assert.Empty(applicator.inField);

		WalkTo(creep, new Vector3(1.2f, 0f, 0f));
		Assert.Equal(new[] { "Creep" }, applicator.inField);

		WalkTo(creep, new Vector3(-1.8f, 0f, 0f));
		Assert.Empty(applicator.inField);
	}
}
