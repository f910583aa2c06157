// Stand-in for the Unity engine: Animator, Animation and ParticleSystem. Nothing is animated or emitted; the calls are logged.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public void SetTrigger(string name) => Debug.Log("Animator " + gameObject.name + ": trigger " + name);
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }   // seconds; set by the host
    }

    // isPlaying stays true for the played clip's length (0 when the clip was not added).
    public class Animation : Behaviour
    {
        List<string> clipNames = new List<string>();
        List<AnimationClip> clips = new List<AnimationClip>();
        [NonSerialized] string playing;
        [NonSerialized] double playEnd;

        public void AddClip(AnimationClip clip, string newName)
        {
            clipNames.Add(newName);
            clips.Add(clip);
        }

        public void Play(string animation)
        {
            Debug.Log("Animation " + gameObject.name + ": play " + animation);
            int i = clipNames.LastIndexOf(animation);
            playing = animation;
            playEnd = Time.now + (i >= 0 && clips[i] != null ? clips[i].length : 0f);
        }

        public void Stop() => playing = null;

        public bool isPlaying => playing != null && Time.now < playEnd;
    }

    public class ParticleSystem : Component
    {
        public void Emit(int count) => Debug.Log("ParticleSystem " + gameObject.name + ": emit " + count);
    }
}
