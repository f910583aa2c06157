/*
 * Keyboard shortcuts: W raises the interstitial-closed event through the event manager and R
 * reloads the current scene.
 */
using UnityEngine;

public class EventGenerator : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.W))
        {
            GameplayEvents.EventManager.Instance.OnEvent(GameplayEvents.EVENT_TYPE.OnInterstitialClosed, this);
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }
}
