/*
 * Holds three looks for a character model (default, highlighted and greyscale) and swaps the
 * renderer's material to one of them; Visible shows or hides the renderer's game object.
 */
using UnityEngine;

public class ChickenModel : MonoBehaviour
{
    public MeshRenderer meshRenderer;
    public Material materialDefault;
    public Material materialHighlight;
    public Material materialGreyscale;

    public void Visible(bool enabled)
    {
        meshRenderer.gameObject.SetActive(enabled);
    }

    public void SetMaterialDefault()
    {
        meshRenderer.material = materialDefault;
    }

	public void SetMaterialGreyscale()
	{
		meshRenderer.material = materialGreyscale;
	}
    
    public void SetMaterialHighlighted()
    {
        meshRenderer.material = materialHighlight;
    }
}
