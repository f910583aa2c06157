/*
 * Removes itself on its first frame without touching lightComponent.
 */
using UnityEngine;

public class LightOptimizer : MonoBehaviour {

	public Light lightComponent;

	void Start () {

		Destroy (this);

	}

}
