using UnityEngine;

public class PlatformMovement : MonoBehaviour {

	public Rigidbody rb;

	// Use this for initialization
	void Start () {
	
	}
	

	// Update is called once per frame
	void Update () {

		// Moves 4 units per second along local x and stops while Time.timeScale is 0.
		transform.Translate (Time.deltaTime * 4, 0, 0);
	
	}
}
