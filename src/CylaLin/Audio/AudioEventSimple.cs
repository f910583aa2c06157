/*
 * Audio event with one clip and fixed volume and pitch, both defaulting to 1 and limited in the
 * inspector to 0–1 and 0–3.
 */
using UnityEngine;

namespace CylaLin.Audio
{
    [CreateAssetMenu(fileName = "New Simple Audio Event", menuName = "CylaLin/Audio/Simple Audio Event", order = 0)]
    public class AudioEventSimple : AudioEvent
    {
        public AudioClip clip;

        [Range(0f, 1f)]
        public float volume = 1f;

        /// <summary>
        /// A pitch of 1 plays the clip at normal speed.
        /// </summary>
        [Range(0f, 3f)]
        public float pitch = 1f;
        // ====================================================

        public override AudioClip GetAudioClip()
        {
            return clip;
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
