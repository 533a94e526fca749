// Stand-in for the A* Pathfinding Project library (AstarPath): the scene's pathfinder holding the grid graph; answers nearest nodes and runs A* searches.
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

public class AstarPath : MonoBehaviour {
	public static AstarPath active;

	public AstarData astarData = new AstarData ();
	public Heuristic heuristic = Heuristic.Euclidean;

	void Awake () {
		active = this;
		Scan ();
	}

	void OnDestroy () {
		if (active == this) {
			active = null;
		}
	}

	public void Scan () {
		astarData.gridGraph.Scan ();
	}

	public NNInfo GetNearest (Vector3 position) {
		return GetNearest (position, NNConstraint.Default);
	}

	/// <summary>
	/// The constraint is ignored in this stub: every walkable node of the grid graph is a
	/// candidate, and the nearest by squared distance wins. The library's GetNearest instead
	/// filters nodes by the NNConstraint it is given.
	/// </summary>
	public NNInfo GetNearest (Vector3 position, NNConstraint constraint) {
		Node best = null;
		float bestDist = float.PositiveInfinity;
		foreach (Node node in astarData.gridGraph.nodes) {
			if (!node.walkable) {
				continue;
			}
			float dist = ((Vector3)node.position - position).sqrMagnitude;
			if (dist < bestDist) {
				bestDist = dist;
				best = node;
			}
		}
		return new NNInfo (best);
	}

	/// A* from the walkable node nearest the start to the one nearest the end.
	internal void CalculatePath (Path p) {
		Node start = GetNearest (p.startPoint).node;
		Node end = GetNearest (p.endPoint).node;
		p.CompleteState = PathCompleteState.Error;
		if (start == null || end == null) {
			return;
		}

		Dictionary<Node, float> g = new Dictionary<Node, float> ();
		Dictionary<Node, Node> parent = new Dictionary<Node, Node> ();
		HashSet<Node> closed = new HashSet<Node> ();
		PriorityQueue<Node, float> open = new PriorityQueue<Node, float> ();
		g[start] = 0;
		open.Enqueue (start, H (start, end));

		Node current;
		float f;
		while (open.TryDequeue (out current, out f)) {
			if (current == end) {
				for (Node n = end; n != null; n = parent.ContainsKey (n) ? parent[n] : null) {
					p.path.Insert (0, n);
					p.vectorPath.Insert (0, (Vector3)n.position);
				}
				p.CompleteState = PathCompleteState.Complete;
				return;
			}
			if (!closed.Add (current)) {
				continue;
			}
			Node from = current;
			float gFrom = g[from];
			from.GetConnections (delegate (Node other) {
				if (closed.Contains (other)) {
					return;
				}
				float cost = gFrom + Vector3.Distance ((Vector3)from.position, (Vector3)other.position);
				float old;
				if (!g.TryGetValue (other, out old) || cost < old) {
					g[other] = cost;
					parent[other] = from;
					open.Enqueue (other, cost + H (other, end));
				}
			});
		}
	}

	float H (Node a, Node b) {
		Vector3 d = (Vector3)a.position - (Vector3)b.position;
		float x = Mathf.Abs (d.x), y = Mathf.Abs (d.y), z = Mathf.Abs (d.z);
		switch (heuristic) {
		case Heuristic.Manhattan:
			return x + y + z;
		case Heuristic.DiagonalManhattan:
			return 1.41421356f * System.Math.Min (x, y) + System.Math.Abs (x - y) + z;
		case Heuristic.Euclidean:
			return d.magnitude;
		default:
			return 0;
		}
	}
}
