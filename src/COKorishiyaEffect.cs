using UnityEngine;

/// <summary>
/// Start and Update are empty; this component has no behavior of its own.
/// </summary>
public class COKorishiyaEffect : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
    }
}
