/// <summary>
/// Most melee fight structures should be
/// keyed by creep instance id and should contain
/// a list of tower ids which are challanging it
/// </summary>
public class MeleeFight
{
    //list of instance ids
    public System.Collections.Generic.List<string> challangesReceived;

    //reference to the tower instance id
    public string challangesIssued;

    public MeleeFight()
    {
    }
}

public class MeleeFightOrganizer : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static MeleeFightOrganizer current;

    //key being the creep instance id
    System.Collections.Generic.Dictionary<string, MeleeFight> creepMeleeFights;

    //key being the tower instance id
    System.Collections.Generic.Dictionary<string, MeleeFight> towerMeleeFights;


    void Start()
    {
        current = this;

        // Both maps exist only from Start until OnDestroy and are null outside that span.
        creepMeleeFights = new System.Collections.Generic.Dictionary<string, MeleeFight>();
        towerMeleeFights = new System.Collections.Generic.Dictionary<string, MeleeFight>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        // The null checks keep OnDestroy working even if Start never ran.
        if (creepMeleeFights != null)
        {
            creepMeleeFights.Clear();
        }

        creepMeleeFights = null;

        if (towerMeleeFights != null)
        {
            towerMeleeFights.Clear();
        }

        towerMeleeFights = null;
    }
}
