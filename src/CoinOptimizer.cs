/*
 * At start, picks a setup for the coin renderer from the active quality level, applies it, and
 * then removes this component so it runs only once.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class CoinOptimizer : MonoBehaviour {

	public MeshRenderer coin;
	public Material materialHigh;
	public Material materialLow;

	void Start () {

		// Levels 0 to 2 use materialLow and levels 3 to 5 use materialHigh, and every level turns
		// shadow casting and receiving off. A level outside 0 to 5 leaves the coin unchanged, but
		// the component is still destroyed.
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
		
		coin.material = materialLow;
		coin.shadowCastingMode = ShadowCastingMode.Off;
		coin.receiveShadows = false;
		
	}
	
	void OptimizeFast(){
		
		coin.material = materialLow;
		coin.shadowCastingMode = ShadowCastingMode.Off;
		coin.receiveShadows = false;
		
	}
	
	void OptimizeSimple(){
		
		coin.material = materialLow;
		coin.shadowCastingMode = ShadowCastingMode.Off;
		coin.receiveShadows = false;
		
	}
	
	
	void OptimizeGood(){
		
		coin.material = materialHigh;
		coin.shadowCastingMode = ShadowCastingMode.Off;
		coin.receiveShadows = false;
		
	}

	void OptimizeBeautiful(){
		
		coin.material = materialHigh;
		coin.shadowCastingMode = ShadowCastingMode.Off;
		coin.receiveShadows = false;
		
	}

	void OptimizeFantastic(){
		
		coin.material = materialHigh;
		coin.shadowCastingMode = ShadowCastingMode.Off;
		coin.receiveShadows = false;
		
	}

}
