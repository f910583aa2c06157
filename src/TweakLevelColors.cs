/*
 * Copies one texture onto a shaded and an unlit material, and sets the colors of two logo
 * materials from inspector values.
 */
using UnityEngine;

public class TweakLevelColors : MonoBehaviour
{
  public Material shadedMaterial;
  public Material unlitMaterial;
  public Texture texture;
  public Material logoMaterial;
  public Material logoArcadeMaterial;
  public bool destroyOnStart;
  [HeaderAttribute ("Logo colors")]
  public Color logoColor = new Color (1f, 1f, 1f, 1f);
  public Color logoArcadeColor = new Color (1f, 1f, 1f, 1f);

  private void Start()
  { 
  }

	private void TweakMaterials()
	{
		// Assigning to a Material asset changes every renderer that shares it, not just one
		// object.
		shadedMaterial.mainTexture = texture;
    unlitMaterial.mainTexture = texture;
	}

  private void TweakLogoColors()
  {
    logoMaterial.color = logoColor;
    logoArcadeMaterial.color = logoArcadeColor;
  }
}
