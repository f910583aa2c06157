/*
 * Draws an editor wire-sphere gizmo with the chosen radius and colour.
 */
using UnityEngine;

public class HelperWireSphere : MonoBehaviour {
	public float radius;
	public Color color = Color.white;

	void OnDrawGizmos(){
		Gizmos.color = color;
		Gizmos.DrawWireSphere (transform.position, radius);
	}
}
