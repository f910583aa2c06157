/*
 * Init adds the given angular velocity to every listed rigidbody, in each body's local frame.
 * VelocityChange applies it regardless of mass.
 */
using UnityEngine;

public class Parts : MonoBehaviour 
{
	public Rigidbody[] parts; 

	public void Init(Vector3 position, Vector3 force, Vector3 angularVelocity)
	{
		foreach (Rigidbody part in parts) 
		{
			part.AddRelativeTorque (angularVelocity, ForceMode.VelocityChange);
		}
	}
}
