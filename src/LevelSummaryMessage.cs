using UnityEngine;

public class LevelSummaryMessage : MonoBehaviour
{
    public static LevelSummaryMessage instance;

    public LevelSummary summary;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    public static void GenerateLevelSummaryMessage(LevelSummary _summary)
    {
        GameObject go = new GameObject("LevelSummaryMessage");
        go.AddComponent<LevelSummaryMessage>();
        instance.summary = _summary;
    }

    // Callers check instance right after this call, so it is cleared here, not left to the engine.
    public void DeleteInstance()
    {
        instance = null;
        DestroyImmediate(gameObject);
    }
}
