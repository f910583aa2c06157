/*
 * Base asset for a playable sound: Play copies the subclass's clip, volume and pitch into an
 * AudioSource and starts it, asking the getters afresh on every call.
 */
using UnityEngine;

namespace CylaLin.Audio
{
    public abstract class AudioEvent : ScriptableObject
    {
        // ====================================================
        public abstract AudioClip GetAudioClip();
        public abstract float GetVolume();
        public abstract float GetPitch();

        public virtual void Play(AudioSource audioSource)
        {
            audioSource.clip = GetAudioClip();
            audioSource.volume = GetVolume();
            audioSource.pitch = GetPitch();
            audioSource.Play();
        }
        // ====================================================
    }
}
