// Stand-in for the A* Pathfinding Project library (Seeker, Pathfinding.Path): a unit's path requests, answered at once through pathCallback.
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

public class Seeker : MonoBehaviour {
	public OnPathDelegate pathCallback;

	/// Searches now and calls pathCallback before returning; without an active AstarPath the path
	/// comes back with an error.
	public Path StartPath (Vector3 start, Vector3 end) {
		Path p = new Path (start, end);
		if (AstarPath.active != null) {
			AstarPath.active.CalculatePath (p);
		} else {
			p.CompleteState = PathCompleteState.Error;
		}
		if (pathCallback != null) {
			pathCallback (p);
		}
		return p;
	}
}

namespace Pathfinding {

	public class Path {
		public Vector3 startPoint;
		public Vector3 endPoint;
		public List<Node> path = new List<Node> ();
		public List<Vector3> vectorPath = new List<Vector3> ();
		public PathCompleteState CompleteState = PathCompleteState.NotCalculated;

		public Path (Vector3 start, Vector3 end) {
			startPoint = start;
			endPoint = end;
		}

		public bool error {
			get { return CompleteState == PathCompleteState.Error; }
		}
	}
}
