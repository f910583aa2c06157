/*
 * Drives the debrief screen's buttons: on start it hides them all, plays the popup sound, matches
 * the audio button icon to the effects setting and then reveals the buttons one by one. The
 * handlers replay the level, toggle sound effects or open leaderboards, connecting to the services
 * first when needed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DebriefingButtons : MonoBehaviour
{
    public SpriteRenderer audioButtonSpriteRenderer;
    public Sprite audioEnabledSprite;
    public Sprite audioDisabledSprite;
    public List<GameObject> buttons;
    public float intervalBetweenButtons;
    public GameObject buttonsManagerObject;
    /// <summary>
    /// Cleared only by the replay button, so once a scene switch is requested every handler ignores
    /// further presses.
    /// </summary>
    private bool isControlEnabled = true;


    void Start()
    {
        Initialization(); 
        PlayDebriefPopupSound();
        ConfigureAudioButtonSprite();
        Show();
    }

    private void Initialization()
    {
        foreach (var button in buttons)
        {
            button.SetActive(false);
        }
    }

    private void PlayDebriefPopupSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayDebriefingPassableLitePopup();
        }
    }


    private void ConfigureAudioButtonSprite()
    {
        if(AudioController.instance != null)
        {
            if(AudioController.instance.IsSfxEnabled())
            {
                this.audioButtonSpriteRenderer.sprite = audioEnabledSprite;
            }
            else
            {
                this.audioButtonSpriteRenderer.sprite = audioDisabledSprite;
            }
                
        }
    }


    public  void Show()
    {
        StartCoroutine(Showing_Coroutine());
    }
    /// <summary>
    /// Each button appears and then the coroutine waits intervalBetweenButtons seconds; with 4
    /// buttons and 0.2 seconds, the last button shows 0.6 seconds after the first.
    /// </summary>
    private IEnumerator Showing_Coroutine()
    {
        foreach (var _button in buttons)
        {
            _button.SetActive(true);
            yield return new WaitForSeconds(intervalBetweenButtons);
        }
        yield return null;
    }




    public void OnReplayButton()
    {
        if (isControlEnabled)
        {
            PlayButtonSound();
            // Control is disabled right after the switch is requested, so repeated taps during the
            // transition do not start another one.
            TransitionController.Instance.SwitchScene(Scenes.Gameplay);   
            DisableControl();
        }
    }

    public void OnAudioButton()
    {
        if (isControlEnabled)
        {
            // Flips the setting, then reads it back to update the icon; the click and the ambient
            // play only when effects were just turned on, so turning them off is silent.
            AudioController.instance.ConfigureSfx(!AudioController.instance.IsSfxEnabled());
            ConfigureAudioButtonSprite();
            if (AudioController.instance.IsSfxEnabled())
            {
                PlayButtonSound();
                AudioController.instance.PlayGameplayAmbient();
            }
        }
    }

    public void OnLeaderboardButton()
    {
        if (isControlEnabled)
        {
            PlayButtonSound();
            if (ServicesManager.instance != null)
            {
                if(ServicesManager.instance.IsConnected())
                {
                    ServicesManager.instance.ShowLeaderboards();
                }
                else
                {
                    // Both callbacks are subscribed before Connect is called, and each one removes
                    // both subscriptions, so a single connection result ends the wait either way.
                    ServicesManager.instance.onConnected += OnGameServiceConnected;
                    ServicesManager.instance.onConnectionFailed += OnGameServiceConncetionFailed;
                    ServicesManager.instance.Connect();
                }
            }
        }
    }

    private void OnGameServiceConnected()
    {
        ServicesManager.instance.onConnected -= OnGameServiceConnected;
        ServicesManager.instance.onConnectionFailed -= OnGameServiceConncetionFailed;
        ServicesManager.instance.ShowLeaderboards();
    }

    private void OnGameServiceConncetionFailed()
    {
        ServicesManager.instance.onConnected -= OnGameServiceConnected;
        ServicesManager.instance.onConnectionFailed -= OnGameServiceConncetionFailed;
    }

    private void DisableControl()
    {
        isControlEnabled = false;
    }

    private void PlayButtonSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayUIButtonClick();
        }
    }
}
