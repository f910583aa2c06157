/*
 * While enabled, a UnityEvent is registered on the onPlayerJump game event. The first jump calls
 * HideTitle, which hides the title, destroys the highscore label if present and then destroys this
 * object, whose OnDisable unregisters the listener.
 */
using UnityEngine;
using UnityEngine.Events;
using CylaLin.GameEvents;

// The title stays until the player's first jump.
public class TitleScenario : MonoBehaviour
{
    public GameEvent onPlayerJump;

    private UnityEvent _onJump = new UnityEvent();

    void Awake()
    {
        _onJump.AddListener(HideTitle);
    }

    void OnEnable()
    {
        onPlayerJump.RegisterListener(_onJump);
    }

    void OnDisable()
    {
        onPlayerJump.UnregisterListener(_onJump);
    }

    void HideTitle()
    {
        if (GameTitle.instance != null)
        {
            GameTitle.instance.Hide();
        }
        if (TitleHighscoreLabel.instance != null)
        {
            Destroy(TitleHighscoreLabel.instance.gameObject);
        }
        Destroy(gameObject);
    }
}
