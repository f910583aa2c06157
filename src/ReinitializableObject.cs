/*
 * Abstract base for components that can be reset in place through Reinitialize.
 */
using UnityEngine;

public abstract class ReinitializableObject : MonoBehaviour {
	
	public abstract void Reinitialize();
	
}
