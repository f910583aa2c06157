/*
 * Applies one of six inspector presets, chosen by the active quality level, to every listed mesh
 * renderer. Each preset sets the material and the shadow flags, and the component then removes
 * itself so this happens once per instance.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// Serializable so that each preset's material and shadow flags can be edited in the inspector as
/// nested fields.
/// </summary>
[System.Serializable]
public class RendererQualityLevel{
	public Material material;
	public bool castShadows;
	public bool recieveShadows;
}

public class MaterialAndShadowsOptimizer : MonoBehaviour {
	
	public MeshRenderer[] meshRenderer;
	public RendererQualityLevel fastest;
	public RendererQualityLevel fast;
	public RendererQualityLevel simple;
	public RendererQualityLevel good;
	public RendererQualityLevel beautiful;
	public RendererQualityLevel fantastic;
	
	void Start () {
		
		// Each case from 0 to 5 forwards the preset of the same name. Any other level applies
		// nothing, but the component is still destroyed.
		switch (QualitySettings.GetQualityLevel()) {
		case 0://fastest
			OptimizeFastest();
			break;
		case 1://fast
			OptimizeFast();
			break;
		case 2://simple
			OptimizeSimple();
			break;
		case 3://good
			OptimizeGood();
			break;
		case 4://beautiful
			OptimizeBeautiful();
			break;
		case 5://fantastic
			OptimizeFantastic();
			break;
		}

		Destroy (this);

	}
	
	void OptimizeFastest(){
		ConfigureMeshRenderers(fastest);
	}
	
	void OptimizeFast(){
		ConfigureMeshRenderers(fast);
	}
	
	void OptimizeSimple(){
		ConfigureMeshRenderers(simple);
	}
	
	void OptimizeGood(){
		ConfigureMeshRenderers(good);
	}
	
	void OptimizeBeautiful(){
		ConfigureMeshRenderers(beautiful);
	}
	
	void OptimizeFantastic(){
		ConfigureMeshRenderers(fantastic);
	}
	
	void ConfigureMeshRenderers(RendererQualityLevel _preset){
		
		foreach(MeshRenderer mr in meshRenderer){
			
			// Assigning material gives this renderer its own material instance. All renderers get
			// the same preset.
			mr.material = _preset.material;
			
			mr.receiveShadows = _preset.recieveShadows;
			
			// A preset can only express On or Off, so no other casting mode can be chosen through
			// it.
			if(_preset.castShadows){
				
				mr.shadowCastingMode = ShadowCastingMode.On;
				
			}else{
				
				mr.shadowCastingMode = ShadowCastingMode.Off;
				
			}
			
		}
		
	}
}
