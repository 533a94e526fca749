/*
 * Shared enums, delegates and interfaces for a grid and navmesh pathfinding system. They cover
 * connection types, graph debug display modes, distance heuristics, path result states, log levels
 * and processing stages, collider shapes, neighbour counts and ray directions. The interfaces
 * define what a graph can offer: funnel corridor building, navmesh vertices and a bounding-box
 * tree, line-of-sight casts, settings serialization and area updates.
 */
using UnityEngine;
using System.Collections.Generic;
using Pathfinding;

public enum ConnectionType {
	Connection = 0,
	ModifyNode = 1,
}

/// <summary>
/// Given a path and the current position, returns the points to steer toward next.
/// </summary>
public delegate Vector3[] GetNextTargetDelegate (Pathfinding.Path p, Vector3 currentPosition);

public enum GraphDebugMode {
	Areas = 0,
	G = 1,
	H = 2,
	F = 3,
	Penalty = 4,
	Connections = 5,
	Tags = 6,
}

public enum Heuristic {
	Manhattan = 0,
	DiagonalManhattan = 1,
	Euclidean = 2,
	None = 3,
}

public interface IFunnelGraph {
	/// <summary>
	/// Fills the left and right lists with corridor edges for the nodes between sIndex and eIndex
	/// of the path.
	/// </summary>
	void BuildFunnelCorridor (List<Node> path, int sIndex, int eIndex, List<Vector3> left, List<Vector3> right);
	/// <summary>
	/// Adds the portal shared by two neighbouring nodes to the left and right edge lists.
	/// </summary>
	void AddPortal (Node n1, Node n2, List<Vector3> left, List<Vector3> right);
}

namespace Pathfinding {
public delegate void NodeDelegate (Node node);
public delegate void OnGraphDelegate (NavGraph graph);
public delegate void OnPathDelegate (Pathfinding.Path p);
public delegate void OnScanDelegate (AstarPath script);
public delegate void OnVoidDelegate ();
}

public enum PathCompleteState {
	NotCalculated = 0,
	Error = 1,
	Complete = 2,
	Partial = 3,
}

public enum PathLog {
	None = 0,
	Normal = 1,
	Heavy = 2,
	InGame = 3,
	OnlyErrors = 4,
}

public enum PathState {
	Created = 0,
	PathQueue = 1,
	Processing = 2,
	ReturnQueue = 3,
	Returned = 4,
}

namespace Pathfinding {

	public enum ColliderType {
		Sphere = 0,
		Capsule = 1,
		Ray = 2,
	}

	public interface INavmesh {
		Int3[] vertices { get; set; }
		BBTree bbTree { get; set; }
	}

	public interface IRaycastableGraph {
		bool Linecast (Vector3 start, Vector3 end);
		bool Linecast (Vector3 start, Vector3 end, Node hint);
		/// <summary>
		/// This overload also returns details of the hit through the out parameter.
		/// </summary>
		bool Linecast (Vector3 start, Vector3 end, Node hint, out GraphHitInfo hit);
	}

	public interface ISerializableGraphEditor {
		void SerializeSettings (NavGraph target, AstarSerializer serializer);
		void DeSerializeSettings (NavGraph target, AstarSerializer serializer);
	}

	public interface ISerializableObject {
		void SerializeSettings (AstarSerializer serializer);
		void DeSerializeSettings (AstarSerializer serializer);
	}

	public interface IUpdatableGraph {
		void UpdateArea (GraphUpdateObject o);
	}

	public enum NumNeighbours {
		Four = 0,
		Eight = 1,
	}

	public enum RayDirection {
		Up = 0,
		Down = 1,
		Both = 2,
	}
}
