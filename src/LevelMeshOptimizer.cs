/*
 * Once at start, sets shadow flags on the level's mesh renderers by quality level, can disable the
 * decoration renderers, and then removes itself.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class LevelMeshOptimizer : MonoBehaviour {

	public MeshRenderer[] meshRenders;
	public MeshRenderer[] decorations;

	void Start () {

		Optimize();

		Destroy (this);

	}

	void Optimize(){

		// Every level from 0 to 5 passes the same arguments: no casting, receiving on and
		// decorations kept. So at the shown levels the decorations are never disabled.
		switch (QualitySettings.GetQualityLevel()) {

		case 0://fastest
			OptimizeMeshRenderer(ShadowCastingMode.Off, true, true);
			break;

		case 1://fast
			OptimizeMeshRenderer(ShadowCastingMode.Off, true, true);
			break;

		case 2://simple
			OptimizeMeshRenderer(ShadowCastingMode.Off, true, true);
			break;

		case 3://good
			OptimizeMeshRenderer(ShadowCastingMode.Off, true, true);
			break;

		case 4://beautiful
			OptimizeMeshRenderer(ShadowCastingMode.Off, true, true);
			break;

		case 5://fantastic
			OptimizeMeshRenderer(ShadowCastingMode.Off, true, true);
			break;

		}

	}

	void OptimizeMeshRenderer(ShadowCastingMode _shadowCastingMode, bool _receiveShadows, bool _hasDecoration){
		// A null array and null entries are skipped, so empty slots in the inspector are allowed.
		if(meshRenders != null){
			foreach(MeshRenderer mr in meshRenders){
				if(mr != null){
					mr.shadowCastingMode = _shadowCastingMode;
					mr.receiveShadows = _receiveShadows;
				}
			}
		}
		// When _hasDecoration is false, each non-null decoration renderer is disabled, not
		// destroyed.
		if(!_hasDecoration){
			
			foreach(MeshRenderer mr in decorations){
				
				if(mr != null){
					
					mr.enabled = false;
					
				}
				
			}
			
		}

	}

}
