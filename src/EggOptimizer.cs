using UnityEngine;
using UnityEngine.Rendering;

public class EggOptimizer : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
