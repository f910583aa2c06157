/*
 * Plays the store's sounds through the shared audio controller, doing nothing when none exists.
 * Title music starts in Start, and the button, purchase and not-enough-coins handlers play a
 * click, a purchase sound and the tutorial tap sound.
 */
using UnityEngine;

namespace ItemsStore.Chickens
{
    public class ChickensStoreAudio : MonoBehaviour
    {
        Sound soundTitleMusic;

        void Awake()
        {
            CacheSounds();
        }

        void CacheSounds()
        {
            if (AudioController.instance == null)
            {
                return;
            }

            // Looked up once in Awake; it stays null when no audio controller is present.
            soundTitleMusic = AudioController.instance.FindSoundByName("MusicTitle");
        }

        void Start()
        {
            PlayTitleMusic();
        }

        void PlayTitleMusic()
        {
            if (AudioController.instance == null)
            {
                return;
            }

            Music.Instance.PlayTitleMusic();
        }

        public void PlayButtonUI()
        {
            if (AudioController.instance != null)
            {
                AudioController.instance.PlayUIButtonClick();
            }
        }

        public void PlayPurchasing()
        {
            if (AudioController.instance != null)
            {
                AudioController.instance.PlayPurchasingCharacter();
            }
        }

        public void PlayNotEnoughtCoins()
        {
            if (AudioController.instance != null)
            {
                AudioController.instance.PlayTutorialTap();
            }
        }
    }
}
