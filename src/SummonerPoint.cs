using UnityEngine;

/// <summary>
/// Summoner point.
/// </summary>
public class SummonerPoint : MonoBehaviour
{
	/// <summary>
	/// The we remove the effect?.
	/// </summary>
	private bool removeEffect;

	/// <summary>
	/// The marker type.
	/// </summary>
	private int markerID;

	/// <summary>
	/// The moving setting to retain.
	/// </summary>
	private Vector3 movingFinalDestination;

	/// <summary>
	/// The summon creep type.
	/// </summary>
	private int summonCreepID;

	/// <summary>
	/// On start.
	/// </summary>
	private void Start()
	{
		removeEffect = false;
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	private void Update()
	{
		if(removeEffect)
		{
			removeEffect = false;
			// Pooling is deferred to Update so it does not happen inside the animation event.
			ObjectPoolManager.DestroyPooled(this.gameObject);
		}
	}

	/// <summary>
	/// Animations the completed.
	/// </summary>
	public void AnimationCompleted()
	{
		PutSummonedCreepOnGame();
	}

	/// <summary>
	/// Init the specified markerID, movingFinalDestination and summonCreepID.
	/// </summary>
	/// <param name="markerID">Marker I.</param>
	/// <param name="movingFinalDestination">Moving final destination.</param>
	/// <param name="summonCreepID">Summon creep I.</param>
	public void Init(int markerID, Vector3 movingFinalDestination, int summonCreepID)
	{
		this.summonCreepID = summonCreepID;
		this.markerID = markerID;
		this.movingFinalDestination = movingFinalDestination;
	}

	/// <summary>
	/// Puts the summoned creep on game.
	/// </summary>
	private void PutSummonedCreepOnGame()
	{
		CreepMaker creepMaker2d = GameManager2D.current.GetCreepMakerByID(markerID);
		// If the maker is missing, no creep spawns but the point still removes itself.
		if(creepMaker2d != null)
		{
			creepMaker2d.SpawnCreepBySummoner(summonCreepID, this.transform.position, movingFinalDestination);
		}

		removeEffect = true;
	}
}
