// Stand-in for the Unity engine: audio. Nothing is played; Play is logged.
using System;

namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic, Linear }

    public class AudioClip : Object { }

    // isPlaying is true from Play until Stop
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public AudioRolloffMode rolloffMode { get; set; } = AudioRolloffMode.Logarithmic;
        [NonSerialized] bool playing;

        public bool isPlaying => playing;

        public void Play()
        {
            playing = true;
            Debug.Log("AudioSource " + gameObject.name + ": play " + (clip == null ? "(no clip)" : clip.name) + (mute ? " (muted)" : ""));
        }

        public void Stop() => playing = false;
    }

    public class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
    }
}
