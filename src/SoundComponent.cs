/*
 * Plays jump, landing and finish clips through a single AudioSource. Each call swaps the clip and
 * restarts playback, so a new sound cuts off the one already playing.
 */
using UnityEngine;

/// <summary>
/// Play sounds using events
/// </summary>


public class SoundComponent : MonoBehaviour
{
    public AudioSource source;

    public AudioClip jump;
    public AudioClip landing;
    public AudioClip finish;

    void Start()
    {
    }

    void Update()
    {
    }

    public void PlayJump()
    {
        source.clip = this.jump;
        source.Play();
    }

    public void PlayLanding()
    {
        source.clip = this.landing;
        source.Play();
    }

    public void PlayFinish()
    {
        source.clip = this.finish;
        source.Play();
    }
}
