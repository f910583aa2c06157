using UnityEngine;
using UnityEngine.Rendering;

public class BackgroundOptimizer : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
