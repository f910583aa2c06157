using UnityEngine;

public enum MonoEnumState { First, Next, NextAsNew }

// Start of the program: made by the first scene and kept across scenes;
// tells each gameplay load whether it is the first one, a next round or a new start.
public class MonoInitializator : MonoBehaviour
{
    public static MonoInitializator instance;

    public MonoEnumState statement = MonoEnumState.First;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            OnProgramStart();
        }
        else
        {
            DestroyImmediate(gameObject);
        }

        Debug.Log("MonoInitializator: " + instance.statement);
    }

    void OnProgramStart()
    {
        StatisticsSerializableData statistics = PlayerStatistics.GetData();
        statistics.IncreaseAmountOfLaunches();
        PlayerStatistics.Save(statistics);

        if (LevelSummaryMessage.instance == null)
        {
            LevelSummaryMessage.GenerateLevelSummaryMessage(CylaLin.LevelsSequence.GetEndlessLevelsSequence()[0]);
        }
    }
}
