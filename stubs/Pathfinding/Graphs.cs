// Stand-in for the A* Pathfinding Project library (Pathfinding graphs): a grid graph in the XY plane, nearest-node answers, and the types the enums file names.
using UnityEngine;

namespace Pathfinding {

	public abstract class NavGraph {
		public Node[] nodes = new Node[0];

		public abstract void Scan ();
	}

	/// width cells along x and depth cells along y, nodeSize apart, centred on center (the 2D game's
	/// plane). Scan makes every node anew and walkable; a scene or test then sets a node's walkable.
	public class GridGraph : NavGraph {
		public int width;
		public int depth;
		public float nodeSize = 1;
		public Vector3 center;
		public NumNeighbours neighbours = NumNeighbours.Eight;

		public override void Scan () {
			nodes = new Node[width * depth];
			for (int z = 0; z < depth; z++) {
				for (int x = 0; x < width; x++) {
					GridNode node = new GridNode ();
					node.graph = this;
					node.x = x;
					node.z = z;
					node.position = (Int3)(center + new Vector3 ((x + 0.5f - width * 0.5f) * nodeSize, (z + 0.5f - depth * 0.5f) * nodeSize, 0));
					nodes[z * width + x] = node;
				}
			}
		}

		/// The node of cell (x, z), or null outside the grid.
		public GridNode GetNode (int x, int z) {
			if (x < 0 || z < 0 || x >= width || z >= depth || nodes.Length != width * depth) {
				return null;
			}
			return (GridNode)nodes[z * width + x];
		}
	}

	public struct NNInfo {
		public Node node;

		public NNInfo (Node node) {
			this.node = node;
		}
	}

	/// Every lookup answers the nearest walkable node.
	public class NNConstraint {
		public static NNConstraint Default {
			get { return new NNConstraint (); }
		}
	}

	public class AstarData {
		public GridGraph gridGraph = new GridGraph ();
	}

	public class GraphUpdateObject {
	}

	public class BBTree {
	}

	public class GraphHitInfo {
	}

	public class AstarSerializer {
	}
}
