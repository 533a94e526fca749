/*
 * Chooses which of eight nozzle points a tower fires from, by the compass sector of the target's
 * direction from the tower center, and triggers that direction's effect object.
 * SetTransformIntoPosition caches the world positions of the eight point transforms and the center
 * at Start. GetNozzlePosition reads only those cached values. If the tower moves,
 * SetTransformIntoPosition must be called again. Each assigned effect object must carry a
 * NozzleSafeRemove component.
 */
using UnityEngine;

public class NozzlePositionCalculator : MonoBehaviour {
	
	public	Transform		NorthPos;
	public	Transform		NorthEastPos;
	public	Transform		EastPos;
	public	Transform		SouthEastPos;
	public	Transform		SouthPos;
	public	Transform		SouthWestPos;
	public	Transform		WestPos;
	public	Transform		NorthWestPos;

    /// <summary>
    /// Optional effect objects, one per direction. A null entry skips the effect but still returns
    /// the position.
    /// </summary>
    public  GameObject      North;
    public  GameObject      NorthEast;
    public  GameObject      East;
    public  GameObject      SouthEast;
    public  GameObject      South;
    public  GameObject      SouthWest;
    public  GameObject      West;
    public  GameObject      NorthWest;
	
	/// <summary>
	/// Cached world positions; they go stale if the tower moves after caching.
	/// </summary>
	private	Vector3			north;
	private	Vector3			northEast;
	private	Vector3			east;
	private	Vector3			southEast;
	private	Vector3			south;
	private	Vector3			southWest;
	private	Vector3			west;
	private	Vector3			northWest;                

    private Vector3         centerPosition;
	// Use this for initialization
	void Start () {
		
		SetTransformIntoPosition();
	}
	
	public	void			SetTransformIntoPosition ()
	{
		north		      =	NorthPos.position;
		northEast	      = NorthEastPos.position;
		east		      =	EastPos.position;
		southEast	      =	SouthEastPos.position;
		south		      = SouthPos.position;
		southWest	      =	SouthWestPos.position;
		west		      =	WestPos.position;
		northWest	      =	NorthWestPos.position;

        centerPosition    =  base.transform.position;
	}
	
	public	Vector3			GetNozzlePosition(Vector3 target)
	{
		// North is the starting value; each branch below overwrites it.
		Vector3		offesetPosition 	= 	north;
        // A target equal to the center gives a zero direction, so Y is 0, the angle is 90 and East
        // is chosen.
        Vector3 	direction           =   (target - centerPosition).normalized;
        float       Y                   =   direction.y;
        float       X                   =   direction.x;
        // Acos of the y component gives the angle from straight up, from 0 to 180. Y/1 equals Y.
        float 		angle 				=  (Mathf.Acos(Y/1) * Mathf.Rad2Deg);
        // A negative x mirrors the angle so it runs clockwise from north up to 360. For example,
        // direction (-1,0) gives 90, then 270, which falls in West.
        if (X < 0)
        {
            angle = 360 - angle;
        }
        // Each sector is about 45 degrees wide and centred on a compass point, with lower bounds
        // inclusive. North wraps across zero, from 337 to 23. For example, direction (0.7,0.7)
        // gives about 45.6, which is NorthEast.
        if (angle >= 337.0f || angle < 23.0f) //North
		{
			offesetPosition = north;
            if (North)
            {
                North.GetComponent<NozzleSafeRemove>().PlayNozzleAnimation();
            }
        }
		else if(angle >= 23.0f && angle < 67.0f) //North East
		{		
			offesetPosition	= northEast;
            if (NorthEast)
            {
                NorthEast.GetComponent<NozzleSafeRemove>().PlayNozzleAnimation();
            }
		}
		else if(angle >= 67.0f && angle < 113.0f) //East
		{		
			offesetPosition	= east;
            if (East)
            {
                East.GetComponent<NozzleSafeRemove>().PlayNozzleAnimation();
            }
		}	
		else if(angle >= 113.0f && angle < 157.0f) //South East
		{		
			offesetPosition	= southEast;
            if (SouthEast)
            {
                SouthEast.GetComponent<NozzleSafeRemove>().PlayNozzleAnimation();
            }
        }	
		else if(angle >= 157.0f && angle < 202.0f) //South 
		{		
			offesetPosition	= south;
            if (South)
            {
                South.GetComponent<NozzleSafeRemove>().PlayNozzleAnimation();
            }
		}	
		else if(angle >= 202.0f && angle < 247.0f) //South West
		{		
			offesetPosition	= southWest ;
            if (SouthWest)
            {
                SouthWest.GetComponent<NozzleSafeRemove>().PlayNozzleAnimation();
            }
		}	
		else if(angle >= 247.0f && angle < 292.0f) //West
		{		
			offesetPosition	= west;
            if (West)
            {
                West.GetComponent<NozzleSafeRemove>().PlayNozzleAnimation();
            }
		}			
		else if(angle >= 292.0f && angle < 337.0f) //North West
		{		
			offesetPosition	= northWest;
            if (NorthWest)
            {
                NorthWest.GetComponent<NozzleSafeRemove>().PlayNozzleAnimation();
            }
		}	
		// Only the position is returned. The effect has already been triggered as a side effect of
		// the call.
		return	offesetPosition;
	}	
	
	void OnDestroy()
	{
		NorthPos				=	null;
		NorthEastPos			=	null;
		EastPos					=	null; 		
		SouthEastPos			=	null;
		SouthPos				=	null;
		SouthWestPos			=	null;
		WestPos					=	null;
		NorthWestPos			=	null;
		
		North					=	null;
		NorthEast				=	null;
		East					=	null;
		SouthEast				=	null;
		South					=	null;
		SouthWest				=	null;
		West					=	null;
		NorthWest				=	null;
	}
}
