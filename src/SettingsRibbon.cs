using UnityEngine;

// The settings ribbon of the navigation popup: sound effects and music on and off.
// The popup takes control back through onDestroy when the ribbon closes.
public class SettingsRibbon : MonoBehaviour, IDestroyingDelegate
{
    public Callback onDestroy { get; set; }

    public void OnSfxButton()
    {
        AudioController.instance.ConfigureSfx(!AudioController.instance.IsSfxEnabled());
        PlayButtonSound();
    }

    public void OnMusicButton()
    {
        AudioController.instance.ConfigureMusic(!AudioController.instance.IsMusicEnabled());
        PlayButtonSound();
    }

    public void OnCloseButton()
    {
        PlayButtonSound();

        if (onDestroy != null)
        {
            onDestroy();
        }

        Destroy(gameObject);
    }

    void PlayButtonSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayUIButtonClick();
        }
    }
}
