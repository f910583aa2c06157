/*
 * Runs an in-game navigation popup that blocks gameplay input while open and offers levels,
 * characters, settings and main menu. Start turns off touch and keyboard input and the debrief
 * screens' controls. OnPopdown turns them back on, calls the onDestroy callback, clears the static
 * instance and destroys the popup. The isActive flag gates every button and Escape; it is cleared
 * while the settings ribbon is open and set again through the ribbon's destroy callback.
 */
using UnityEngine;
using UnityEngine.Events;

public class NavigationPopup :
    MonoBehaviour,
    IDestroyingDelegate
{
    /// <summary>
    /// Set on each Awake, so the newest popup wins, and cleared in OnPopdown.
    /// </summary>
    public static NavigationPopup instance;
    public UnityEvent onDestroyed;

    public Animator animatorComponent;
    public GameObject settingsCanvasRibbon;

    private bool isActive = true;

    /// <summary>
    /// Callback the opener can set; it runs first in OnPopdown.
    /// </summary>
    public Callback onDestroy { get; set; }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        PlayTransitionInSound();
        // Gameplay input stays disabled for as long as the popup exists.
        DisableGameControl();
    }

    void DisableGameControl()
    {
        DisableGameplayControl();
        DisablePassableLiteControl();
        DisableEndlessLiteControl();
    }

    void DisableGameplayControl()
    {
        Debug.Log("DISABLE");

        if (MobileUserInput.instance != null)
        {
            MobileUserInput.instance.gameObject.SetActive(false);
        }

        if (StandaloneUserInput.instance != null)
        {
            StandaloneUserInput.instance.gameObject.SetActive(false);
        }
    }

    void DisablePassableLiteControl()
    {
        if (DebriefPassableLite.instance != null)
        {
            DebriefPassableLite.instance.DisableControl();
        }
    }

    void DisableEndlessLiteControl()
    {
        if (DebriefEndlessLite.instance != null)
        {
            DebriefEndlessLite.instance.DisableControl();
        }
    }

    void EnableGameControl()
    {
        EnableGameplayControl();
        EnablePassableLiteControl();
        EnableEndlessLiteControl();
    }

    void EnableGameplayControl()
    {
        if (MobileUserInput.instance != null)
        {
            MobileUserInput.instance.gameObject.SetActive(true);
        }

        if (StandaloneUserInput.instance != null)
        {
            StandaloneUserInput.instance.gameObject.SetActive(true);
        }
    }

    void EnablePassableLiteControl()
    {
        if (DebriefPassableLite.instance != null)
        {
            DebriefPassableLite.instance.EnableControl();
        }
    }

    void EnableEndlessLiteControl()
    {
        if (DebriefEndlessLite.instance != null)
        {
            DebriefEndlessLite.instance.EnableControl();
        }
    }

    public void Levels()
    {
        if (isActive)
        {
            // Time scale is reset to normal before leaving, so the next scene does not start
            // paused or slowed.
            Time.timeScale = 1f;
            LoadStoreUsingGameModeMessage();
            PlayButtonSound();
            Debug.Log("levels");
        }
    }

    void LoadStoreUsingGameModeMessage()
    {
        // Passable mode opens the easy or hardcore levels store according to the bookmark's
        // hard-mode flag, and endless mode opens the arcade levels store. Without a mode message
        // the game mode scene loads, and any other mode switches no scene.
        if (GameModeMessage.instance != null)
        {
            if (GameModeMessage.instance.currentGameMode == GameMode.Passable)
            {
                OpenPassableLevelsStore();
            }
            else if (GameModeMessage.instance.currentGameMode == GameMode.Endless)
            {
                TransitionController.Instance.SwitchScene(Scenes.ArcadeLevelsStore);
            }
        }
        else
        {
            TransitionController.Instance.SwitchScene(Scenes.GameMode);
        }
    }

    void OpenPassableLevelsStore()
    {
        if (PassableStoreBookmark.instance != null)
        {
            if (PassableStoreBookmark.instance.isHardMode)
            {
                TransitionController.Instance.SwitchScene(Scenes.HardcoreLevelsStore);
            }
            else
            {
                TransitionController.Instance.SwitchScene(Scenes.EasyLevelsStore);
            }
        }
        else
        {
            TransitionController.Instance.SwitchScene(Scenes.GameMode);
        }
    }

    public void Chickens()
    {
        if (isActive)
        {
            Time.timeScale = 1f;
            TransitionController.Instance.SwitchScene(Scenes.CharactersStore);
            PlayButtonSound();
            Debug.Log("Chickens");
        }
    }

    void Update()
    {
        PauseByEscape();
    }

    void PauseByEscape()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape closes the popup only while it is active, since CloseNavigation checks the
            // flag.
            CloseNavigation();
        }
    }

    public void Settings()
    {
        if (isActive)
        {
            ShowSettingsRibbon();
            PlayButtonSound();
            Debug.Log("Settings");
        }
    }

    void ShowSettingsRibbon()
    {
        // The popup ignores input until the ribbon's destroy callback calls EnableControl; a
        // ribbon without IDestroyingDelegate leaves it disabled.
        DisableControl();

        GameObject settingsObject = (GameObject)GameObject.Instantiate(settingsCanvasRibbon, Vector3.zero, Quaternion.identity);
        IDestroyingDelegate _dest = settingsObject.GetComponent<IDestroyingDelegate>();
        if (_dest != null)
        {
            _dest.onDestroy = new Callback(EnableControl);
        }
    }

    void DisableControl()
    {
        isActive = false;
    }

    void EnableControl()
    {
        isActive = true;
    }

    public void MainMenu()
    {
        if (isActive)
        {
            // Warped gameplay time is undone before the time scale is forced back to 1.
            ResetGameplayTimescale();
            Time.timeScale = 1f;
            TransitionController.Instance.SwitchScene(Scenes.GameMode);
            PlayButtonSound();
            Debug.Log("Main menu");
        }
    }

    void ResetGameplayTimescale()
    {
        if (Procedures.instance != null)
        {
            Procedures.instance.UnwarpWarpedTime();
        }
    }

    public void CloseNavigation()
    {
        if (isActive)
        {
            PlayButtonSound();
            // Only starts the close animation; teardown is left to OnPopdown.
            animatorComponent.SetTrigger("close");
        }
    }

    public void OnPopdown()
    {
        if (onDestroy != null)
        {
            onDestroy();
        }

        // The callback runs first, then the instance is cleared and input is re-enabled before the
        // object is destroyed.
        instance = null;
        EnableGameControl();
        Destroy(gameObject);
    }

    void PlayButtonSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayUIButtonClick();
        }
    }

    void PlayTransitionInSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayUITransitionWhoosh();
        }
    }
}
