/*
 * Combines multi-clip selection, random or sequential with wrap-around, with volume and pitch
 * drawn at random from ranges on each request.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CylaLin.Audio
{
    [CreateAssetMenu(fileName = "New Multi Audio Event Extended", menuName = "CylaLin/Audio/Multi Audio Event Extended", order = 3)]
    public class MultiAudioEventExtended : AudioEvent
    {
        [HideInInspector]
        public List<AudioClip> clips;

        [MinMaxRange(0f, 1f)]
        public RangedFloat volume;

        [MinMaxRange(0f, 3f)]
        public RangedFloat pitch;

        int index = 0;
        public int Index
        {
            get { return index; }
            // Setting Index chooses where sequential playback resumes, clamped into 0 to Count−1.
            set { index = Mathf.Clamp(value, 0, clips.Count - 1); }
        }

        public bool randomPlaybak = true;

        private void OnEnable()
        {
            // Defaults of 0.8–1 volume and 0.8–1.1 pitch apply only while both maxima are still
            // zero, as on a new asset.
            if (volume.maxValue > 0 || pitch.maxValue > 0)
                return;

            volume = new RangedFloat();
            volume.minValue = 0.8f;
            volume.maxValue = 1f;

            pitch = new RangedFloat();
            pitch.minValue = 0.8f;
            pitch.maxValue = 1.1f;
        }
        // ====================================================

        public override AudioClip GetAudioClip()
        {
            if (randomPlaybak)
            {
                index = Random.Range(0, clips.Count);
                return clips[index];
            }
            else
            {
                if (index >= clips.Count)
                {
                    index = 0;
                }

                // Post-increment returns the current clip and then advances; with two clips the
                // sequence runs 0, 1, 0, 1 because index 2 is reset before use.
                return clips[index++];
            }
        }
        // ====================================================

        public override float GetVolume()
        {
            // Unity's float Random.Range includes both ends, so a 0.8–1 range can yield exactly 1.
            return Random.Range(volume.minValue, volume.maxValue);
        }
        // ====================================================

        public override float GetPitch()
        {
            return Random.Range(pitch.minValue, pitch.maxValue);
        }
        // ====================================================
    }
}
