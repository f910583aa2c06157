/*
 * Holds intensity, color and rotation values and applies each to a given Light or its transform;
 * the rotation is written only when tweakTransform is set.
 */
using UnityEngine;

public class TweakLighting : MonoBehaviour 
{
	public bool destroyOnStart;
	public float intensity;
	public Color color;
	public bool tweakTransform;
	public Vector3 lightEulerAngles;
		
	private void Start()
	{		
	}

	private void TweakLightIntensity(Light _light)
	{
		_light.intensity = intensity;
	}

	private void TweakLightColor(Light _light)
	{
		_light.color = color;
	}

	private void TweakLightEulerAngles(Transform lightTransform)
	{
		if (tweakTransform)
		{
			lightTransform.localEulerAngles = lightEulerAngles;
		}
	}
}
