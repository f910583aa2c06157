/*
 * Audio event with one clip whose volume and pitch are drawn at random from inspector ranges on
 * every request, so each Play can sound slightly different.
 */
using UnityEngine;

namespace CylaLin.Audio
{
    [CreateAssetMenu(fileName = "New Extended Audio Event", menuName = "CylaLin/Audio/Extended Audio Event", order = 1)]
    public class AudioEventExtended : AudioEvent
    {
        public AudioClip clip;
        [MinMaxRange(0f, 1f)]
        public RangedFloat volume;

        [MinMaxRange(0f, 3f)]
        public RangedFloat pitch;

        private void OnEnable()
        {
            // A new asset has both maxima at zero and gets defaults of 0.8–1 volume and 0.8–1.1
            // pitch; if either maximum is above zero the saved ranges are kept.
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
            return clip;
        }
        // ====================================================

        public override float GetVolume()
        {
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
