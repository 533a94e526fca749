// Stand-in for the A* Pathfinding Project library (Pathfinding.Util.Guid): new unique ids as text.
namespace Pathfinding.Util {

	public struct Guid {
		System.Guid value;

		public static Guid NewGuid () {
			Guid g = new Guid ();
			g.value = System.Guid.NewGuid ();
			return g;
		}

		public override string ToString () {
			return value.ToString ("N");
		}
	}
}
