/*
 * Applies the sorting layer name and order set in the inspector, once in Start, to the Renderer of
 * an object that has a MeshRenderer or a ParticleRenderer.
 */
#region Using Directives

using UnityEngine;

#endregion

public class SortLayerObject : MonoBehaviour
{
    #region Methods

    public string nameLayer;
    public int sort;

    private void Start()
    {
        // Each branch runs only if that component exists; an object with neither keeps its sorting
        // settings.
        if(gameObject.GetComponent<MeshRenderer>()!= null)
        {
            gameObject.GetComponent<MeshRenderer>().GetComponent<Renderer>().sortingLayerName = nameLayer;
            gameObject.GetComponent<MeshRenderer>().GetComponent<Renderer>().sortingOrder = sort;
        }
        if(gameObject.GetComponent<ParticleRenderer>()!= null)
        {
            gameObject.GetComponent<ParticleRenderer>().GetComponent<Renderer>().sortingLayerName = nameLayer;
            gameObject.GetComponent<ParticleRenderer>().GetComponent<Renderer>().sortingOrder = sort;
        }
    }

    private void Update()
    {
    }

    #endregion
}
