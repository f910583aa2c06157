/*
 * One scene-surviving instance forwards calls to AudioController.instance, which must exist
 * because none of these calls check for it.
 */
using UnityEngine;

// Plays the music sounds of AudioController by name.
public class Music : MonoBehaviour
{
    private static Music instance;

    public static Music Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    public void PlayTitleMusic()
    {
        // Starts title music only when it isn't already playing, so a repeated call doesn't
        // restart it.
        if (!AudioController.instance.IsPlaying("MusicTitle"))
        {
            AudioController.instance.Play("MusicTitle");
        }
    }

    public void StopTitleMusic()
    {
        // Title and dynamic music fade out, while gameplay music stops at once.
        AudioController.instance.FadeOutSound("MusicTitle");
    }

    public void StopDynamicMusic()
    {
        AudioController.instance.FadeOutSound("MusicDynamic");
    }

    public void StopGameplayMusicImmediate()
    {
        AudioController.instance.Stop("MusicGameplay");
    }
}
