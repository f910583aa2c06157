/*
 * On the first frame, reads the active quality level once and gives every listed mesh and skinned
 * mesh renderer a matching shadow setup. It then shows or hides the shadow box and removes this
 * component, so the setup runs only once per instance.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class AvatarOptimizer : MonoBehaviour {

	public MeshRenderer[] avatarElements;
	public SkinnedMeshRenderer[] skinnedElements;
	public GameObject shadowBox;

	void Start () {
		
		Optimize();

		Destroy (this);

	}

	void Optimize(){

		// Levels 0 and 1 turn shadows off and show the shadow box, and level 2 casts shadows but
		// doesn't receive them. Levels 3 to 5 both cast and receive. A level outside 0 to 5
		// changes nothing.
		switch (QualitySettings.GetQualityLevel()) {
			
		case 0://fastest
		OptimizeMeshRenderer(ShadowCastingMode.Off, false, true);
		break;
			
		case 1://fast
		OptimizeMeshRenderer(ShadowCastingMode.Off, false, true);
		break;
			
		case 2://simple
		OptimizeMeshRenderer(ShadowCastingMode.On, false, false);
		break;
			
		case 3://good
		OptimizeMeshRenderer(ShadowCastingMode.On, true, false);
		break;
			
		case 4://beautiful
		OptimizeMeshRenderer(ShadowCastingMode.On, true, false);
		break;
			
		case 5://fantastic
		OptimizeMeshRenderer(ShadowCastingMode.On, true, false);
		break;
			
		}

	}

	void OptimizeMeshRenderer(ShadowCastingMode _shadowCastingMode, bool _receiveShadows, bool _shadowBox){

		foreach (MeshRenderer mr in avatarElements) {

			mr.shadowCastingMode = _shadowCastingMode;
			mr.receiveShadows = _receiveShadows;

		}

		foreach (SkinnedMeshRenderer smr in skinnedElements) {
			
			smr.shadowCastingMode = _shadowCastingMode;
			smr.receiveShadows = _receiveShadows;
			
		}

		if (shadowBox != null) {
			
			shadowBox.SetActive(_shadowBox);

		} else {
			
			Debug.LogWarning ("shadow box not found");

		}

	}

}
