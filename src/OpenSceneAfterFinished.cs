/*
 * Keeps one persistent instance across scene loads that holds the scene to open later; duplicates
 * destroy themselves on Awake.
 */
using UnityEngine;

public class OpenSceneAfterFinished : MonoBehaviour
{	
	public static OpenSceneAfterFinished instance;

	public Scenes sceneToOpen;

	void Awake()
	{
		Singleton();
	}

	void Singleton()
	{
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			DestroyImmediate(gameObject);
		}
	}
}
