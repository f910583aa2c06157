/*
 * Persisted statistics that PlayerStatistics saves and loads: the launch count, the rating state
 * and the arcade unlock flag. Arcade eligibility is not stored; it is recounted on each call by
 * loading every passable level's save.
 */
using CylaLin;

[System.Serializable]
public class StatisticsSerializableData
{
    /// <summary>
    /// For example, stars in 3 or more passable levels give true, and stars in 2 give false.
    /// </summary>
    const int LEVELS_TO_UNLOCK_ARCADE_MODE = 3;

    private int amountOfLaunches;
    private bool isAppRated;
    private int rateAppShownAt;
    private bool isArcadeModeUnlocked;

    public bool IsAppRated
    {
        get { return isAppRated; }
        set { isAppRated = value; }
    }

    public int RateAppShownAt
    {
        get { return rateAppShownAt; }
        set { rateAppShownAt = value; }
    }

    public int GetAmountOfLaunches()
    {
        return amountOfLaunches;
    }

    public void IncreaseAmountOfLaunches()
    {
        amountOfLaunches++;
    }

    public bool IsArcadeModeUnlocked()
    {
        return isArcadeModeUnlocked;
    }

    /// <summary>
    /// A setter overload sharing the getter's name; nothing here sets the flag from the level
    /// count.
    /// </summary>
    public void IsArcadeModeUnlocked(bool _isUnlocked)
    {
        isArcadeModeUnlocked = _isUnlocked;
    }

    public bool IsFinishedLevelsEnoughtForArcadeMode()
    {
        int finishedLevels = 0;

        foreach (LevelSummary summary in LevelsSequence.GetPassableLevelsSequence())
        {
            AdventureLevelSerializableData data = AdventureLevelSerializableData.Load(summary.filename);
            // A level with no save or with zero stars is not counted.
            if (data != null && data.starsAchieved > 0)
            {
                finishedLevels++;
            }
        }

        return finishedLevels >= LEVELS_TO_UNLOCK_ARCADE_MODE;
    }
}
