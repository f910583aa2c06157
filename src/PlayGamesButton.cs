/*
 * Registers the first instance to wake as the static instance; later ones are ignored.
 */
using UnityEngine;

public class PlayGamesButton : MonoBehaviour
{
	public static PlayGamesButton instance;

	#region Mono
	void Awake()
	{
		Singleton();
	}
	#endregion


	#region Singleton
	void Singleton()
	{
		if(instance == null)
		{
			instance = this;
		}
	}
	#endregion

}
