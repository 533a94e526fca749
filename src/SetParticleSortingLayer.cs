/*
 * At Start, copies sortingLayerName to the renderer of this object's particle system.
 */
using UnityEngine;

public class SetParticleSortingLayer : MonoBehaviour 
{
    public string sortingLayerName;

    private void Start()
    {
        particleSystem.renderer.sortingLayerName = sortingLayerName;
    }
}
