// Stand-in for the Unity engine: Animator, Animation, their clips with events, and ParticleSystem. Nothing is
// drawn: a clip that is played sends its events to the animated object when their time has passed; emits are logged.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // a call to the animated object's scripts at a time of its clip
    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public string stringParameter;   // handed to a method that takes one
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }   // seconds; set by the host
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];

        public void AddEvent(AnimationEvent evt)
        {
            var list = new List<AnimationEvent>(events) { evt };
            events = list.ToArray();
            length = Math.Max(length, evt.time);
        }
    }

    // The host's part of an animator controller: the clip of the entry state, played each time the object comes
    // to life, and the clip that each trigger plays.
    public class Animator : Behaviour
    {
        public AnimationClip entry;
        public Dictionary<string, AnimationClip> triggers = new Dictionary<string, AnimationClip>();

        public void SetTrigger(string name)
        {
            Debug.Log("Animator " + gameObject.name + ": trigger " + name);
            if (triggers.TryGetValue(name, out var clip)) Engine.PlayClip(this, clip);
        }

        [NonSerialized] internal bool entered;

        internal void Enter()
        {
            if (entered) return;
            entered = true;
            if (entry != null) Engine.PlayClip(this, entry);
        }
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
            var clip = i >= 0 ? clips[i] : null;
            playing = animation;
            playEnd = Time.now + (clip != null ? clip.length : 0f);
            Engine.PlayClip(this, clip);
        }

        public void Stop()
        {
            playing = null;
            Engine.PlayClip(this, null);
        }

        public bool isPlaying => playing != null && Time.now < playEnd;
    }

    public class ParticleSystem : Component
    {
        public void Emit(int count) => Debug.Log("ParticleSystem " + gameObject.name + ": emit " + count);
    }
}
