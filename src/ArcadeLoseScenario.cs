/*
 * Runs the end-of-round sequence for the arcade mode as soon as the component wakes. It records
 * the collision count, checks and stores the score, and raises the experience and lose events. It
 * then leads the player through a chain of popups. The chain moves on through delayed coroutines
 * and through callbacks from the gameplay event manager, and each step starts the next: highscore
 * debrief or regular score summary, then an optional rate-app prompt, then the daily collecting
 * challenge popup, and finally the arcade navigation menu. A private flag set during score
 * processing picks the first branch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CylaLin.Achievements;
using GameplayEvents;
using PlatformEngine;
using CylaLin.GameEvents;



/// <summary>
/// Pairs an achievement with the round score that unlocks it; it is serializable so the list can be
/// filled in the inspector.
/// </summary>
[Serializable]
public class ScoreAchievement
{
    public Achievement achievement;
    public int score;
}


public class ArcadeLoseScenario : MonoBehaviour,IEventListener
{
    /// <summary>
    /// Set only by ProcessScores when the round beats the stored highscore; ShowScoresMenu reads it
    /// later to choose the debrief branch.
    /// </summary>
    private bool _isHighscoreAchieved;
    public IntParameter scoresToExperience;
    public IntParameter playerExperience;
    public GameEvent eventOnExperienceGet;
    public GameEvent onArcadeLose;
    public IntParameter lastRoundScore;
    public List<ScoreAchievement> achievements;


    /// <summary>
    /// Order matters: listeners must be registered before any popup can close, and ProcessScores
    /// must run before Scenario because ShowScoresMenu reads the highscore flag it sets.
    /// </summary>
    private void Awake()
    {
        RegisterInEventManager();
        SendCollisionCountToGameData();
        PauseAdsTimers();
        ProcessScores();
        Scenario();
        CallArcadeLoseEvent();   
    }

    private void RegisterInEventManager()
    {
        // Without an event manager none of the three callbacks arrive, so the highscore and
        // rate-app branches stop before reaching the navigation menu.
        if (EventManager.Instance != null)
        {
            EventManager.Instance.AddListener(EVENT_TYPE.OnInterstitialClosed, this);
            EventManager.Instance.AddListener(EVENT_TYPE.OnHighscoreDebriefShown, this);
            EventManager.Instance.AddListener(EVENT_TYPE.OnRateAppClosed, this);
        }
    }

    private void SendCollisionCountToGameData()
    {
        GameplayData.instance.SetCollisionCount(AbstractPlayableCharacter.instance.GetCollisionCount());
    }



    private void PauseAdsTimers()
    {
    }


    #region scores
    private void ProcessScores()
    {
        // A round judged hacked stores 0 as the last round score and skips highscore saving,
        // posting and achievements.
        if (!IsHacked())
        {
            var _currentScore = GameplayData.instance.GetScore();
            lastRoundScore.value = _currentScore;
            // Strictly greater, so tying the old highscore counts as a normal round. Both branches
            // post the highscore, so the service receives the stored best even when it was not
            // beaten.
            if (_currentScore > GameplayData.instance.GetHighScore())
            {
                _isHighscoreAchieved = true;
                GameplayData.instance.SetHighScore(_currentScore);
                SaveHighscore();
                PostHighscore();
                ScoreAchievements(_currentScore);
            }
            else
            {
                PostHighscore();
            }
        }
        else
        {
            lastRoundScore.value = 0;
        }
    }

    /// <summary>
    /// Treats the absolute value of the negative tap counter as the most score the taps could have
    /// earned; with taps -12 and score 15, 12 &lt; 15 flags the round, while score 12 passes.
    /// </summary>
    private bool IsHacked()
    {
        int _minimalAmountOfScores = Mathf.Abs(GameplayData.instance.GetNegativeAmountOfTaps());

        if (_minimalAmountOfScores < GameplayData.instance.GetScore())
        {
            Debug.Log("HACKED");
            return true;
        }
        return false;
    }



    /// <summary>
    /// Rewrites the highscore into the per-level save file named by the level summary; nothing is
    /// saved when no summary message exists.
    /// </summary>
    private void SaveHighscore()
    {
        if (LevelSummaryMessage.instance != null)
        {
            var _data = EndlessLevelSerializableData.Load(LevelSummaryMessage.instance.summary.filename);
            _data.highscore = GameplayData.instance.GetHighScore().ToString();
            EndlessLevelSerializableData.Save(_data,LevelSummaryMessage.instance.summary.filename);
        }
    }

    private void PostHighscore()
    {
        if (ServicesManager.instance != null)
        {
            ServicesManager.instance.PostHighscore(GameplayData.instance.GetHighScore());
        }
    }

    /// <summary>
    /// Unlocks every listed achievement whose threshold the score reaches; score 120 unlocks
    /// entries set to 50 and 100 but not 150. All are skipped when the game service is absent.
    /// </summary>
    private void ScoreAchievements(int _score)
    {
        if (GameService.instance == null)
        {
            return;
        }
        foreach (var item in achievements)
        {
            if (_score >= item.score)
            {
                item.achievement.UnlockAndSave();
            }
        }
   }

    #endregion



    private void Scenario()
    {
        ProcessExperience();
        ShowScoresMenu();
    }

    private void CallArcadeLoseEvent()
    {
        onArcadeLose.OnEvent();
    }





    #region scores menus
    /// <summary>
    /// A new highscore waits 1.5 seconds for the debrief; otherwise the flow goes through Ads,
    /// which falls back to the regular summary after one second.
    /// </summary>
    private void ShowScoresMenu()
    {
        if (IsNewHighscoreAchieved())
        {
            InvokeDelayedMethod(ShowHighscore,1.5f);
        }
        else
        {
            Ads();
        }
    }



    private bool IsNewHighscoreAchieved()
    {
        return _isHighscoreAchieved;
    }



    #region XP

    private void ProcessExperience()
    {
        int _score = GameplayData.instance.GetScore();
        // Experience is granted once the round score reaches the threshold parameter, inclusive;
        // the listener of that event does the counting.
        if(_score >= scoresToExperience.value)
        {
            eventOnExperienceGet.OnEvent();
        }
    }


    #endregion




    #region new highscore

    private void ShowHighscore()
    {
        GameplayHUDCanvas.instance.HideUI();
        Modules.instance.InstantiateDebriefHighscore();
    }


    /// <summary>
    /// Reached through the OnHighscoreDebriefShown event.
    /// </summary>
    private void OnHighscoreDebriefEnd()
    {
        if (IsRateAppConditions())
        {
            ShowRateApp();
            return;
        }
        EverydayCollectingChallenge();
    }

    #endregion




    #region rate app
    /// <summary>
    /// The prompt is shown only when statistics exist, the app is not rated yet and the launch
    /// count has passed the stored mark; 6 launches against a mark of 5 qualifies, 5 does not.
    /// </summary>
    private bool IsRateAppConditions()
    {
        var _data = PlayerStatistics.GetData();
        if (_data != null && !_data.IsAppRated && _data.GetAmountOfLaunches() > _data.RateAppShownAt)
        {
            return true;
        }
        return false;
    }


    private void ShowRateApp()
    {
        InvokeDelayedMethod(Modules.instance.InstantiateRateApp,1f);
    }

    private void OnRateAppEnd()
    {
        EverydayCollectingChallenge();
    }
    #endregion




    #region collecting challenge
    /// <summary>
    /// Both branches meet here: after the highscore or regular summary, either the challenge popup
    /// appears after one second or the navigation menu opens directly.
    /// </summary>
    private void EverydayCollectingChallenge()
    {
        if (IsCollectingChallengeComplete())
        {
            InvokeDelayedMethod(CreateCollectingChallengePopup,1f);
            return;
        }
        NavigationMenu();
    }

    private bool IsCollectingChallengeComplete()
    {
        if (EverydayCollecting.CollectingChallenge.instance != null)
        {
            if (EverydayCollecting.CollectingChallenge.instance.IsChallengeComplete())
            {
                return true;
            }
        }
        return false;
    }

    private void CreateCollectingChallengePopup()
    {
        GameplayHUDCanvas.instance.HideUI();
        var _popup = Modules.instance.InstantiateCollectingChallengePoppup();
        // The popup's destruction callback carries the chain on to the navigation menu.
        _popup.OnDestroyed = OnCollectingChallengeEnd;
    }

    private void OnCollectingChallengeEnd()
    {
        NavigationMenu();
    }
    #endregion

















    #region navigation menu
    private void NavigationMenu()
    {
        Modules.instance.InstantiateArcadeNavMenu();
    }
    #endregion






    #region Ads
    private void Ads()
    {
        if (AdsManager.instance != null && !AdsManager.instance.IsNoAdsPurchased() && IsAdsIntervalReached())
        {
            InvokeDelayedMethod(ShowInterstitialAds,1f);
            return;
        }
        ShowRegularScore(1f);
    }

    private bool IsAdsIntervalReached()
    {
        Debug.LogException(new System.Exception("not implemented"));
        return false;
    }

    private void ShowInterstitialAds()
    {
        Debug.LogException(new System.Exception("not implemented"));
    }


    private void OnInterstitialClosed()
    {
        ShowRegularScore(0f);
    }

    #endregion

    public void ShowRegularScore(float _delay)
    {
        StartCoroutine(CoroutineRegularScore(_delay));
    }



    /// <summary>
    /// Hides the HUD and the scores UI before building the summary from the current and best
    /// scores, then waits 0.2 seconds before moving on to the challenge check.
    /// </summary>
    private IEnumerator CoroutineRegularScore(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        GameplayHUDCanvas.instance.HideUI();
        ScoresUI.instance.Hide();
        ScoresUI.instance.InstantiateSummary(GameplayData.instance.GetScoreAsString(),GameplayData.instance.GetHighScoreAsString());
        yield return new WaitForSeconds(0.2f);
        OnRegularScoreEnd();
        yield return null;
    }




    private void OnRegularScoreEnd()
    {
        EverydayCollectingChallenge();
    }

    #endregion







    /// <summary>
    /// Maps the three registered event types to the next step of the chain; any other event type is
    /// ignored.
    /// </summary>
    void IEventListener.OnEvent(EVENT_TYPE _eventType, Component _sender, UnityEngine.Object Param)
    {
        switch (_eventType)
        {
            case EVENT_TYPE.OnHighscoreDebriefShown: OnHighscoreDebriefEnd();
                break;
            case EVENT_TYPE.OnInterstitialClosed: OnInterstitialClosed();
                break;
            case EVENT_TYPE.OnRateAppClosed: OnRateAppEnd();
                break;
        }
    }




    /// <summary>
    /// Wraps any ScenarioDelegate in a coroutine so steps can be scheduled with a delay in seconds;
    /// the step never runs if this object is deactivated or destroyed before the delay ends.
    /// </summary>
    private void InvokeDelayedMethod(ScenarioDelegate _delegate, float _delay)
    {
        StartCoroutine(InvokeMethodWithDelay(_delegate, _delay));
    }

    private IEnumerator InvokeMethodWithDelay(ScenarioDelegate _delegate, float _delay)
    {
        yield return new WaitForSeconds(_delay);
        _delegate();   
        yield return null;
    }
}
