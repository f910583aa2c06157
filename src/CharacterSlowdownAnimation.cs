/*
 * A slowdown effect that starts hidden, moves to the player's position each time it is enabled,
 * and hides again when OnAnimationFinished is called.
 */
using UnityEngine;

public class CharacterSlowdownAnimation : MonoBehaviour
{
	public static CharacterSlowdownAnimation instance;

	private void Awake()
	{
		Singleton();
		Hide();
	}

	private void Singleton()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

  private void Hide()
  {
    gameObject.SetActive(false);
  }

  private void OnEnable()
  {
    transform.position = AbstractPlayableCharacter.instance.Position;
  }

	public void OnAnimationFinished()
	{
		Hide();
	}
}
