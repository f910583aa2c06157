/*
 * Draws two editor gizmo rectangles centred on the object, an outer one and a centre one, each in
 * its own colour, to help line things up.
 */
using UnityEngine;

public class HelperCentering : MonoBehaviour {
	public Vector2 bounds;
	public Vector2 boundsCenter;
	public Color color = Color.white;
	public Color colorCenter = Color.white;

	void OnDrawGizmos(){
		DrawRectangle(bounds, color);
		DrawRectangle(boundsCenter, colorCenter);
	}

	/// <summary>
	/// Bounds are half-extents with corners at position plus or minus x and y, so bounds (2, 1)
	/// draw a rectangle 4 wide and 2 high on the XY plane.
	/// </summary>
	void DrawRectangle(Vector2 _bounds, Color _color){
		Gizmos.color = _color;
		Gizmos.DrawLine (transform.position + Vector3.up * _bounds.y + Vector3.left * _bounds.x,
			transform.position + Vector3.up * _bounds.y + Vector3.right * _bounds.x);
		Gizmos.DrawLine (transform.position + Vector3.down * _bounds.y + Vector3.left * _bounds.x,
			transform.position + Vector3.down * _bounds.y + Vector3.right * _bounds.x);
		Gizmos.DrawLine (transform.position + Vector3.up * _bounds.y + Vector3.left * _bounds.x,
			transform.position + Vector3.down * _bounds.y + Vector3.left * _bounds.x);
		Gizmos.DrawLine (transform.position + Vector3.up * _bounds.y + Vector3.right * _bounds.x,
			transform.position + Vector3.down * _bounds.y + Vector3.right * _bounds.x);
	}
}
