using UnityEngine;

public enum PassableLevelResult { Best, Regular, Bad }

// Carries the result of an adventure level to its debriefing.
public class PassableDebriefingMessage : MonoBehaviour
{
    public static PassableDebriefingMessage instance;

    public PassableLevelResult coinsResult;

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
}
