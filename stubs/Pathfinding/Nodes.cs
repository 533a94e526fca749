// Stand-in for the A* Pathfinding Project library (Pathfinding.Node, GridNode): graph nodes with their position, walkable flag and connections.
using UnityEngine;

namespace Pathfinding {

	public abstract class Node {
		public Int3 position;
		public bool walkable = true;

		/// Calls the delegate once for every node this one connects to.
		public abstract void GetConnections (NodeDelegate callback);
	}

	/// A cell of a GridGraph. It connects to its walkable neighbours: the four sides, and with
	/// NumNeighbours.Eight also the diagonals whose two side cells are walkable (no corner cutting).
	public class GridNode : Node {
		public GridGraph graph;
		public int x;
		public int z;

		static readonly int[] dx = { 1, 0, -1, 0, 1, -1, -1, 1 };
		static readonly int[] dz = { 0, 1, 0, -1, 1, 1, -1, -1 };

		public override void GetConnections (NodeDelegate callback) {
			if (!walkable) {
				return;
			}
			int count = graph.neighbours == NumNeighbours.Eight ? 8 : 4;
			for (int i = 0; i < count; i++) {
				GridNode other = graph.GetNode (x + dx[i], z + dz[i]);
				if (other == null || !other.walkable) {
					continue;
				}
				if (i >= 4 && (!IsWalkable (x + dx[i], z) || !IsWalkable (x, z + dz[i]))) {
					continue;
				}
				callback (other);
			}
		}

		bool IsWalkable (int nx, int nz) {
			GridNode n = graph.GetNode (nx, nz);
			return n != null && n.walkable;
		}
	}
}
