/*
 * Relays the popup's fade-in, reward and fade-out moments as game events; a reward raises two
 * events in turn, and fade-out raises the close event and then destroys the popup.
 */
using UnityEngine;
using CylaLin.GameEvents;

public class CoinsForVideoPopup : MonoBehaviour
{
    public GameEvent onFadedIn;

    public GameEvent onRewarded;

    public GameEvent onCoinsChanged;
    
    public GameEvent onClosed;
    
    public void OnFadedIn()
    {
        onFadedIn.OnEvent();
    }

    public void OnRewarded()
    {
        onRewarded.OnEvent();

        onCoinsChanged.OnEvent();
    }

    public void OnFadedOut()
    {
        onClosed.OnEvent();
        Destroy(gameObject);
    }
}
