/*
 * Starts the unlock animation through its trigger, and plays the unlocking sound when an audio
 * controller exists.
 */
using UnityEngine;

public class GameModeUnlockingScenario : MonoBehaviour
{
    public Animator animatorComponent;

    public void StartUnlockingScenario()
    {
        animatorComponent.SetTrigger("unlock");

        if (AudioController.instance != null)
        {
            AudioController.instance.PlayArcadeButtonUnlocking();
        }
    }
}
