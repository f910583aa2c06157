/*
 * Applies the sortingLayer name to the assigned MeshRenderer once, at Start.
 */
using UnityEngine;

public class MeshRenderLayer : MonoBehaviour
{
    public MeshRenderer renderer;
    public string sortingLayer;

    void Awake()
    {
        
    }

    void Start()
    {
        renderer.sortingLayerName = sortingLayer;
    }
}
