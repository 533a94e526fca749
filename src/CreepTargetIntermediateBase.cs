/*
 * Holds the waypoint name that subclasses set and creeps receive.
 */
using UnityEngine;

public class CreepTargetIntermediateBase : MonoBehaviour {
	
	protected string unitName;
	
	public string UnitName {
		get {
			return unitName;
		}
	}

}
