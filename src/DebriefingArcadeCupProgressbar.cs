/*
 * Animates a progress bar between two cup thresholds on the debrief screen. Initialize sets the
 * labels and the bar's final x from the score's share of the range. It marks an achievement when
 * the score reaches the end value, resets the bar and picks cup sprites through ArcadeCupSequence.
 * OnFadedIn then slides the bar out over about one second. On achievement it emits particles,
 * triggers the cup animation and plays a sound. After 0.5 s it calls either
 * onProgressCompleteWithAchievement or onProgressComplete.
 */
using UnityEngine;
using System.Collections;

public class DebriefingArcadeCupProgressbar : MonoBehaviour
{
    public Animator animatorComponent;
    public TextMesh currentCupLabel;
    public TextMesh nextCupLabel;
    public Transform progressTransform;
    public Transform endPointTransform;
    public ParticleSystem particles;

    // references to sprite renderers
    public Sprite[] cupSprites;
    public SpriteRenderer currentCup;
    public SpriteRenderer nextCup;


    bool achievement;
    float targetx;
    /// <summary>
    /// Set in SetupCupSprites and exposed by GetIndexOfNextCupSprite for whoever shows the reward.
    /// </summary>
    int indexOfNextCup;

    public CupProgressbarDelegate onProgressComplete { get; set; }
    public CupProgressbarDelegate onProgressCompleteWithAchievement { get; set; }

    public int GetIndexOfNextCupSprite()
    {
        return indexOfNextCup;
    }

    public void Initialize(int _start, int _end, int _score)
    {
        currentCupLabel.text = _start.ToString();
        nextCupLabel.text = _end.ToString();

        targetx = GetXonProgressLine(_start, _end, _score);
        // A score equal to or above end counts, so start 100, end 200 and score 200 gives true.
        achievement = _score < _end ? false : true;

        progressTransform.localPosition = Vector3.zero;

        SetupCupSprites(_start, _end);
    }

    void SetupCupSprites(int _start, int _end)
    {
        // Both indices are used directly into cupSprites, so that array needs an entry for every
        // index ArcadeCupSequence can return.
        int _fromIndex = ArcadeCupSequence.GetCupForHighscore(_start);
        int _toIndex = ArcadeCupSequence.GetCupForHighscore(_end);

        indexOfNextCup = _toIndex;

        currentCup.sprite = cupSprites[_fromIndex];
        nextCup.sprite = cupSprites[_toIndex];
    }

    // ----------
    // Animations
    // ----------
    public void OnFadedIn()
    {
        StartCoroutine(CoroutineFillingProgressBar(targetx, achievement));
    }

    int GetCurrentCupScore(int _score)
    {
        int _index = ArcadeCupSequence.GetCupForHighscore(_score);
        return ArcadeCupSequence.cups[_index];
    }

    int GetNextCupScore(int _score)
    {
        int _index = ArcadeCupSequence.GetCupForHighscore(_score);

        // Returns the next threshold in ArcadeCupSequence.cups, or -1 when the score already maps
        // to the last cup.
        if (_index < ArcadeCupSequence.cups.Length - 1)
        {
            return ArcadeCupSequence.cups[_index + 1];
        }
        else
        {
            return -1;
        }
    }

    float GetXonProgressLine(int start, int end, int score)
    {
        // Example: start 100, end 200, score 150 and end point x 4 give 50/100 = 0.5, so the bar
        // stops at x 2. A score above end gives a share above 1, placing the bar past the end
        // point.
        int _wholelength = end - start;
        int _currentrealprogress = score - start;

        float _percentage = ((float)_currentrealprogress) / ((float)_wholelength);
        
        return endPointTransform.localPosition.x * _percentage;
    }


    IEnumerator CoroutineFillingProgressBar(float _x, bool _achievement)
    {
        AudioController.instance.PlayFlagProgressTransition();
        // Resets to zero so replaying OnFadedIn always starts the fill from the left.
        progressTransform.localPosition = Vector3.zero;

        float t = 0.0f;

        // t adds real frame time and is clamped at 1, so the fill lasts about one second and the
        // last frame lands exactly on _x.
        while(t < 1.0f)
        {
            t += Time.deltaTime;
            if (t > 1.0f) t = 1.0f;

            progressTransform.localPosition = Vector3.right * (_x * t);
            yield return null;
        }

        if (_achievement)
        {
            SpawnParticles();
            AnimateNextCup();
            AudioController.instance.PlayCupRewarding();
            // Both branches go through the 0.5 s delay, so callbacks fire after the particles and
            // sound have started.
            StartCoroutine(CoroutineCallbackHandles(true));
        }
        else
        {
            StartCoroutine(CoroutineCallbackHandles(false));
        }

        yield return null;
        
    }

    void SpawnParticles()
    {
        particles.Emit(15);
    }

    void AnimateNextCup()
    {
        animatorComponent.SetTrigger("achievement");
    }

    IEnumerator CoroutineCallbackHandles(bool _withAchievement)
    {
        yield return new WaitForSeconds(0.5f);

        if (_withAchievement)
        {
            CallHandleOnAchievement();
        }
        else
        {
            CallHandleOnComplete();
        }

        yield return null;
    }

    void CallHandleOnAchievement()
    {
        // Both callbacks are checked for null, so either can be left unassigned.
        if (onProgressCompleteWithAchievement != null)
            onProgressCompleteWithAchievement();
    }

    void CallHandleOnComplete()
    {
        if (onProgressComplete != null)
            onProgressComplete();
    }
}
