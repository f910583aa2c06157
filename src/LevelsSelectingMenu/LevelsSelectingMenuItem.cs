/*
 * Models one entry of the level selection menu: Item holds a level summary and a star count and
 * wires itself to an on-screen ItemRepresentation, which draws the entry and reports presses. A
 * press on an unlocked entry stops the music, replaces the game-mode and level-summary messages
 * with fresh ones for the chosen level, sets the shared initializer state to Next and switches to
 * the gameplay scene. ItemLocalizedLabel returns a level label picked by the region language. The
 * representation also slides entries in and out horizontally.
 */
using GameplayEvents;
using UnityEngine;
using UnityEngine.UI;
using CylaLin;

namespace LevelsSelectingMenu
{
    public class Item
    {
        LevelSummary summary;
        ItemRepresentation representation;
        int starsAchieved;


        /// <summary>
        /// Stars start at zero until the caller sets them.
        /// </summary>
        public Item()
        {
            starsAchieved = 0;
        }

        public LevelSummary Summary
        {
            get
            {
                return summary;
            }
            set
            {
                summary = value;
            }
        }

        public ItemRepresentation Representation
        {
            get
            {
                return representation;
            }
            // Assigning a representation overwrites its press callback with this item's handler,
            // so a representation answers only the item last assigned to it; assigning null throws
            // on the callback line.
            set
            {
                representation = value;
                representation.onButtonPressed = OnButtonPressed;
            }
        }

        public int StarsAchieved
        {
            get
            {
                return starsAchieved;
            }
            set
            {
                starsAchieved = value;
            }
        }


        /// <summary>
        /// The old messages are destroyed before new ones are created so earlier messages do not
        /// remain alongside them, and the initializer state is set before the scene switch is
        /// requested.
        /// </summary>
        public void OnButtonPressed()
        {
            StopMusic();
            DestroySummaries();
            GenerateSummaries();
            ProcessMonoInitializator();
            TransitionController.Instance.SwitchScene(Scenes.Gameplay);
        }

        private void StopMusic()
        {
            Music.Instance.StopDynamicMusic();
            Music.Instance.StopTitleMusic();
        }

        private void DestroySummaries()
        {
            if (GameModeMessage.instance != null)
            {
                GameModeMessage.instance.DestroyMessage();
            }
            if (LevelSummaryMessage.instance != null)
            {
                LevelSummaryMessage.instance.DeleteInstance();
            }
        }

        private void GenerateSummaries()
        {
            GameModeMessage.Create(GameMode.Passable);
            LevelSummaryMessage.GenerateLevelSummaryMessage(summary);
        }

        /// <summary>
        /// Without an initializer instance the state is left unchanged and the scene still
        /// switches.
        /// </summary>
        private void ProcessMonoInitializator()
        {
            if (MonoInitializator.instance == null)
            {
                return;
            }
            MonoInitializator.instance.statement = MonoEnumState.Next;
        }

    }

    public class ItemLocalizedLabel
    {
        public static string GetLabel()
        {

            string r = "УРОВЕНЬ";
            string e = "LEVEL";
            string f = "NIVEAU";
            string s = "NIVEL";

            // German uses the same spelling as English.
            string g = "LEVEL";

            string ch1 = "等级";
            string ch2 = "等級";
            string j = "レベル";
            string k = "레벨";
            string p = "NÍVEL";


            // Any region language not listed falls back to the English label.
            switch (GetRegion())
            {
                case RegionLanguage.Russian: return r;
                case RegionLanguage.English: return e;
                case RegionLanguage.French: return f;
                case RegionLanguage.Spain: return s;
                case RegionLanguage.German: return g;
                case RegionLanguage.EasyChinese: return ch1;
                case RegionLanguage.ChineseTraditional: return ch2;
                case RegionLanguage.Japanese: return j;
                case RegionLanguage.Korean: return k;
                case RegionLanguage.Portugeese: return p;
                default: return e;
            }
        }

        private static RegionLanguage GetRegion()
        {
            return Region.GetRegionLanguage();
        }
    }


    public class ItemRepresentation : MonoBehaviour
    {
        public RectTransform rectTransform;
        public Text label;
        public Image baseImage;
        public GameObject starsPivot;
        public GameObject lockSprite;
        public Image[] stars;
        public ItemButtonDelegate onButtonPressed;
        public Color baseColorComplete;
        public Color baseColorUnlocked;
        public Color baseColorLocked;
        public Color starColorEmpty;
        public Color starColorFilled;
        public Sprite solidBaseSprite;
        public Sprite dottedBaseSprite;

        int starsAchieved;
        bool isLocked;

        /// <summary>
        /// Locked entries ignore presses completely, with no sound; an unlocked entry plays the
        /// click even when no callback is set.
        /// </summary>
        public void OnButton()
        {
            if (!isLocked)
            {
                PlayButtonSound();
                if (onButtonPressed != null)
                {
                    onButtonPressed();
                }
            }
        }

        private void PlayButtonSound()
        {
            if (AudioController.instance != null)
            {
                AudioController.instance.PlayUIButtonClick();
            }
        }


        /// <summary>
        /// Three looks: locked hides the stars, shows the lock and uses the dotted sliced base;
        /// unlocked with stars shows the star pivot, fills the first N stars and uses the complete
        /// colour; unlocked without stars only sets the unlocked colour. Two stars colour stars[0]
        /// and stars[1], and a count above the array length throws. Stars past the count are not
        /// recoloured here.
        /// </summary>
        public void Configure(string _name, int _starsAchieved, bool _isLocked)
        {
            label.text = _name;
            starsAchieved = _starsAchieved;
            isLocked = _isLocked;
            if (!isLocked)
            {
                if (starsAchieved > 0)
                {
                    starsPivot.SetActive(true);

                    for (int i = 0; i < _starsAchieved; i++)
                    {
                        stars[i].color = starColorFilled;
                    }
                    PaintBaseCompleted();
                }
                else
                {
                    PaintBaseUnlocked();
                }
            }
            else
            {
                PaintBaseLocked();
                starsPivot.SetActive(false);
                lockSprite.SetActive(true);
            }
        }

        public void Fadein(float _delay)
        {
            StartCoroutine(CoroutineFadein(_delay));
        }

        private System.Collections.IEnumerator CoroutineFadein(float _delay)
        {
            float pagesSpacing = 800;
            // The offset is 800 divided by height/(2·width); on a 1080×1920 portrait screen the
            // ratio is 1920/2160 ≈ 0.889, so the entry starts about 900 units to the left.
            float screenAspect = (float)Screen.height / (float)(Screen.width * 2);
            Vector2 _initialPosition = rectTransform.anchoredPosition;
            Vector2 _shiftedPosition = _initialPosition - ((new Vector2(pagesSpacing / screenAspect, 0)));
            Vector2 _path = _shiftedPosition - _initialPosition;
            float _time = 1;
            // The entry jumps to the shifted spot at once, then waits its delay plus half a second
            // before moving.
            rectTransform.anchoredPosition = _shiftedPosition;
            yield return new WaitForSeconds(_delay + 0.5f);
            while (_time > 0)
            {
                // Time runs from 1 down to 0 at five units per second, so the slide back takes
                // about 0.2 seconds; the clamp makes the last frame land exactly on the initial
                // position.
                _time -= Time.deltaTime * 5f;
                if (_time < 0)
                {
                    _time = 0;
                }
                rectTransform.anchoredPosition = _initialPosition + _path * _time;
                yield return null;
            }

            yield return null;
        }


        public void FadeOut(float _delay)
        {
            StartCoroutine(CoroutineFadeOut(_delay));
        }

        /// <summary>
        /// Mirrors the fade-in: after the delay it moves from the current position by the same
        /// leftward offset over about 0.2 seconds and stays there, recomputing the offset from the
        /// current screen size.
        /// </summary>
        private System.Collections.IEnumerator CoroutineFadeOut(float _delay)
        {
            float pagesSpacing = 800;
            float screenAspect = (float)Screen.height / (float)(Screen.width * 2);
            Vector2 _initialPosition = rectTransform.anchoredPosition;
            Vector2 _shiftedPosition = _initialPosition - ((new Vector2(pagesSpacing / screenAspect, 0)));
            Vector2 _path = _shiftedPosition - _initialPosition;
            float _time = 0;
            yield return new WaitForSeconds(_delay);
            while (_time < 1)
            {
                _time += Time.deltaTime * 5f;
                if (_time > 1)
                {
                    _time = 1;
                }
                rectTransform.anchoredPosition = _initialPosition + _path * _time;
                yield return null;
            }

            yield return null;
        }



        /// <summary>
        /// The locked look swaps in the dotted sprite in sliced mode, while the unlocked and
        /// complete looks only change the colour and do not restore the solid sprite.
        /// </summary>
        void PaintBaseLocked()
        {
            baseImage.color = baseColorLocked;
            baseImage.sprite = dottedBaseSprite;
            baseImage.type = Image.Type.Sliced;
        }


        void PaintBaseUnlocked()
        {
            baseImage.color = baseColorUnlocked;
        }


        void PaintBaseCompleted()
        {
            baseImage.color = baseColorComplete;
        }
    }
}
