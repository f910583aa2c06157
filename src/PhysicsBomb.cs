/*
 * Blasts a set of rigidbodies apart from a point. Each body is made non-kinematic, pushed away
 * from the point and given a random spin, and then the bomb object itself is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class PhysicsBomb : MonoBehaviour {

	public List<Rigidbody> rigidbodies;
	public float power, angular_force;

	public void Blast (Vector3 point, bool unlinkParts = false) {

		transform.position = point;
		
		foreach(Rigidbody rb in rigidbodies){

			if(unlinkParts){

				// Detaching first keeps the parts alive and free when the bomb object is destroyed
				// below.
				rb.gameObject.transform.parent = null;

			}

			rb.isKinematic = false;
			
			// The push isn't normalized, so force grows with distance from the point. A body
			// sitting at the point gets none.
			rb.AddForce((rb.transform.position - transform.position) * power);
			rb.AddTorque(new Vector3(Random.Range(-angular_force, angular_force),Random.Range(-angular_force, angular_force),Random.Range(-angular_force, angular_force)));
			
		}

		Destroy(gameObject);
		
	}

	void OnDrawGizmos(){

		Gizmos.DrawWireSphere(transform.position, 0.01f);

	}

}
