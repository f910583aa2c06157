/*
 * Button that starts a rewarded video once until the video closes. When the video ends, it shows
 * the coins popup, adds and saves 100 coins, and removes itself.
 */
using UnityEngine;
using CylaLin.GameEvents;

public class RewardedVideoButton : MonoBehaviour
{
    public GameEvent onButtonEvent;
    
    private bool _enabled = true;

    public void OnButton()
    {
        if (_enabled)
        {
            if (AudioController.instance != null)
            {
                AudioController.instance.PlayUIButtonClick();
            }
            
            onButtonEvent.OnEvent();
            
            // The button stays disabled until OnVideoClosed, so repeated taps raise the event only
            // once.
            _enabled = false;
        }
    }

    public void OnVideoEnd()
    {
        Modules.instance.InstantiateCoinsForVideoPopup();

        if (CoinsStorage.instance != null)
        {
            CoinsStorage.instance.AddCoins(100);
            CoinsStorage.instance.Save();            
        }
        
        Destroy(gameObject);
    }

    public void OnVideoClosed()
    {
        _enabled = true;
    }
}
