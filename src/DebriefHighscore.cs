/*
 * Shows a new-highscore panel. Awake attaches the Canvas to the main camera at 5 units and hides
 * the animation and the record label. Start writes the score text, sizes the red tape to the
 * number of digits and realigns the labels. A coroutine then reveals the animation with a sound,
 * then the record label, and finally raises OnHighscoreDebriefShown on the event manager. The
 * score comes from GameplayData, or from debugNewScore when that is absent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DebriefHighscore : MonoBehaviour
{
    // reference to textmesh which represents new score
    public TextMesh highscoreText;
    public AlignWithTextMeshTwoPoint scoreAlignComponent;
    // main animation
    public Animation highscoreAnimation;
    // sprite of tape - to scale
    public SpriteRenderer spriteOfRedTape;

    bool isBackButtonEnabled;

    [Header("Alignment Objects")]
    public GameObject scoreRibbonObject;
    public GameObject newRecordLabel;

    [Header("Debugging")]
    public int debugNewScore;

    void Awake()
    {
        ConfigureCanvas();
        HideAll();
    }

    void ConfigureCanvas()
    {
        // A Canvas component on the same object is required; Awake uses it directly.
        Canvas _canvas = GetComponent<Canvas>();
        _canvas.worldCamera = Camera.main;
        _canvas.planeDistance = 5f;
    }

    void HideAll()
    {
        highscoreAnimation.gameObject.SetActive(false);
        newRecordLabel.SetActive(false);
    }

    // Use this for initialization
    void Start ()
    {
        string _score = string.Empty;// highscore animated text mesh

        if (GameplayData.instance != null)
        {
            // can be nonexist in prefeb demo
            _score = GameplayData.instance.GetHighScoreAsString();
        }
        else
        {
            // Lets the prefab play on its own by showing the inspector value instead of live
            // gameplay data.
            _score = debugNewScore.ToString();
        }

        ConfigureAndAlignLabels(_score);

        StartCoroutine(ShowHighscore_Coroutine());
    }

    public void ConfigureAndAlignLabels(string value)
    {
        // The tape width is chosen from this text's length, so it must be set before fitting and
        // aligning.
        highscoreText.text = value;

        // scale tape for current time score
        FitTapeToScoreLength(highscoreText.text.Length);

        // alignment
        scoreAlignComponent.Align();
    }

    private void FitTapeToScoreLength(int _length)
    {
        // Only lengths 1 to 4 have widths; an empty string or five or more digits leave the tape
        // at its current size. For example, "250" has length 3 and gets a width of 8.21.
        switch(_length)
        {
            case 1: SetRedTapeLength(6.35f); break;
            case 2: SetRedTapeLength(7.39f); break;
            case 3: SetRedTapeLength(8.21f); break;
            case 4: SetRedTapeLength(9.36f); break;
        }
    }

    private void SetRedTapeLength(float _length)
    {
        // Only the width changes; the sprite's existing height is kept.
        spriteOfRedTape.size = new Vector2(_length, spriteOfRedTape.size.y);
    }

    private IEnumerator ShowHighscore_Coroutine()
    {
        // The delays add up: the animation appears at about 0.1 s, the label at 0.3 s and the
        // event fires at 0.5 s after Start.
        yield return new WaitForSeconds(0.1f);
        highscoreAnimation.gameObject.SetActive(true);
        PlayNewHighscoreSound();

        yield return new WaitForSeconds(0.2f);
        newRecordLabel.SetActive(true);

        yield return new WaitForSeconds(0.2f);
        NotifyEventManager();

        yield return null;
    }

    void NotifyEventManager()
    {
        // Returns early when no event manager instance exists, so the panel still works in scenes
        // without one.
        if (!GameplayEvents.EventManager.Instance) return;

        GameplayEvents.EventManager.Instance.OnEvent(
              GameplayEvents.EVENT_TYPE.OnHighscoreDebriefShown, this, null);
    }

    void PlayTransitionSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayUITransitionWhoosh();
        }
    }

    void PlayButtonSound()
    {
        AudioController.instance.PlayUIButtonClick();
    }

    void PlayButtonsPopupSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayDebriefingPassableLitePopup();
        }
    }

    void PlayNewHighscoreSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayNewHighscore();
        }
    }
}
