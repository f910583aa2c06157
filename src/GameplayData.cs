/*
 * Holds one round's score, highscore, tap and collision counts, game speed and slow-motion timing
 * on the last-awakened instance; ResetValues restores the defaults and reloads the current level's
 * highscore.
 */
using System;
using UnityEngine;

// The values of one round.
public class GameplayData : MonoBehaviour
{
    public static GameplayData instance;

    public bool isHeroAlive;

    private int score;
    private int highScore;
    /// <summary>
    /// Counts down from zero, so after three decreases it reads -3.
    /// </summary>
    private int negativeAmountOfTaps;
    private int collisionCount;
    private float gameSpeed = 1;
    /// <summary>
    /// A negative value means never used; real time since startup ignores the time scale, so slow
    /// motion doesn't stretch the measured gap.
    /// </summary>
    private float slomoLastUseTime = -1;

    void Awake()
    {
        instance = this;
        ResetValues();
    }

    public void ResetValues()
    {
        isHeroAlive = true;
        score = 0;
        negativeAmountOfTaps = 0;
        collisionCount = 0;
        ResetGameSpeed();
        LoadHighScore();
    }

    void LoadHighScore()
    {
        // Starts at zero, so it stays zero when the load below is skipped.
        highScore = 0;
        // an adventure level keeps its stars under its filename, not a highscore
        if (LevelSummaryMessage.instance != null && CylaLin.LevelsSequence.GetPassableLevelIndex(LevelSummaryMessage.instance.summary) < 0)
        {
            // Load never returns null, and an unparsable stored highscore leaves 0.
            var _data = EndlessLevelSerializableData.Load(LevelSummaryMessage.instance.summary.filename);
            int.TryParse(_data.highscore, out highScore);
        }
    }

    public int GetScore()
    {
        return score;
    }

    public void SetScore(int _value)
    {
        // Plain setter; nothing here compares the score with the highscore or saves either.
        score = _value;
    }

    public string GetScoreAsString()
    {
        return score.ToString();
    }

    public int GetHighScore()
    {
        return highScore;
    }

    public void SetHighScore(int _value)
    {
        highScore = _value;
    }

    public string GetHighScoreAsString()
    {
        return highScore.ToString();
    }

    public void DecreaseAmountOfTaps()
    {
        negativeAmountOfTaps--;
    }

    public int GetNegativeAmountOfTaps()
    {
        return negativeAmountOfTaps;
    }

    public void SetCollisionCount(int _value)
    {
        collisionCount = _value;
    }

    public float GetGameSpeed()
    {
        return gameSpeed;
    }

    public void SetGameSpeed(float _value)
    {
        gameSpeed = _value;
    }

    public void ResetGameSpeed()
    {
        gameSpeed = 1;
    }

    public void SetSlomoLastUseTime()
    {
        slomoLastUseTime = Time.realtimeSinceStartup;
    }

    // Time since the last slow motion; never used yet counts as long ago.
    public TimeSpan GetSlomoTimeSpan()
    {
        if (slomoLastUseTime < 0)
        {
            return TimeSpan.MaxValue;
        }
        // For example, a use at 10 s with now at 12.5 s gives 2.5 seconds.
        return TimeSpan.FromSeconds(Time.realtimeSinceStartup - slomoLastUseTime);
    }
}
