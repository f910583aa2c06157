/*
 * Audio event that picks one of several clips per request, at random or in list order with
 * wrap-around, at fixed volume and pitch.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CylaLin.Audio
{
    [CreateAssetMenu(fileName = "New Multi Audio Event", menuName = "CylaLin/Audio/Multi Audio Event", order = 2)]
    public class MultiAudioEvent : AudioEvent
    {
        [HideInInspector]
        public List<AudioClip> clips;

        int index = 0;
        public int Index 
        { 
            get { return index; }
            set { index = Mathf.Clamp(value, 0, clips.Count - 1); }
        }
       
        [Range(0f, 1f)]
        public float volume = 1f;

        [Range(0f, 3f)]
        public float pitch = 1f;

        public bool randomPlaybak = true;
        // ====================================================

        public override AudioClip GetAudioClip()
        {
            if(randomPlaybak)
            {
                // The integer Random.Range excludes its upper bound, so the pick runs from 0 to
                // Count−1; the list needs at least one clip.
                index = Random.Range(0, clips.Count);
                return clips[index];
            }
            else
            {
                if(index >= clips.Count)
                {
                    index = 0;
                }

                // Returns the current clip, then advances: with 3 clips the order is 0, 1, 2,
                // after which index 3 is reset to 0 on the next call.
                return clips[index++];
            }          
        }
        // ====================================================

        public override float GetVolume()
        {
            return volume;
        }
        // ====================================================

        public override float GetPitch()
        {
            return pitch;
        }
        // ====================================================
    }
}
