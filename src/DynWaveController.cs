using UnityEngine;

/// <summary>
/// Creep table of the dynamic wave editor, filled by DynWaveGen.LoadCreepData. One row per creep
/// type 0 to 19: column 0 is 1 when the plan uses the type, column 1 its count.
/// </summary>
public class DynWaveController : MonoBehaviour {

	public static int[,] Creeps = new int[20,2];
}
