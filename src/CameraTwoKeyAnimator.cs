/*
 * Moves an orthographic camera between two position and size keyframes. Awake applies key 1, and
 * Animate eases toward key 2 before snapping exactly onto it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraTwoKeyAnimator : MonoBehaviour
{
	public Camera giftCamera;

	public Vector3 key1Position;
	public float key1Zoom;

	public Vector3 key2Position;
	public float key2Zoom;

	public void Animate()
	{
		StartCoroutine(Animating_Coroutine());
	}

	void Awake()
	{
		KeyApply(key1Position, key1Zoom);
	}

	IEnumerator Animating_Coroutine()
	{
		Vector3 _deltaPos = key2Position - key1Position;
		float _deltaZoom = key2Zoom - key1Zoom;

		float _t = 0;
		while (_t < 0.999f)
		{
			// Exponential ease: at 60 fps _t closes about 6.7% of its remaining gap each frame, so
			// it reaches 0.999 after about 100 frames.
			_t = Mathf.Lerp(_t, 1, Time.deltaTime * 4);

			KeyApply(key1Position + _deltaPos*_t, key1Zoom + _deltaZoom*_t);
			yield return null;
		}
		KeyApply(key2Position, key2Zoom);

		yield return null;
	}

	void KeyApply(Vector3 _position, float _zoom)
	{
		giftCamera.transform.position = _position;
		giftCamera.orthographicSize = _zoom;
	}
}
