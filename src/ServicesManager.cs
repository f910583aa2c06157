/*
 * Persistent singleton around GameService: the first instance creates the service and survives
 * scene loads, and later copies are destroyed. Connect checks IsConnected right after the call and
 * raises exactly one of onConnected or onConnectionFailed, if that event has listeners. Scores
 * reach the single leaderboard only while connected.
 */
using UnityEngine;

// The game service is not there on this build: GameService never connects, so nothing is posted or shown.
public class ServicesManager : MonoBehaviour
{
    public static ServicesManager instance;

    const string LEADERBOARD_ID = "leaderboard_arcade_highscore";

    public event Callback onConnected;
    public event Callback onConnectionFailed;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);

            // Only the instance that survives creates the service; destroyed duplicates never do.
            GameService.Create();
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    public bool IsConnected()
    {
        return GameService.instance.IsConnected();
    }

    public void Connect()
    {
        GameService.instance.Connect();

        if (IsConnected())
        {
            if (onConnected != null)
            {
                onConnected();
            }
        }
        else
        {
            if (onConnectionFailed != null)
            {
                onConnectionFailed();
            }
        }
    }

    public void ShowLeaderboards()
    {
        GameService.instance.OpenLeaderboardByID(LEADERBOARD_ID);
    }

    public void PostHighscore(int _score)
    {
        if (IsConnected())
        {
            GameService.instance.PostScores(LEADERBOARD_ID, _score);
        }
        else
        {
            // An unposted score is only logged, not kept for later.
            Debug.Log("ServicesManager: not connected, highscore " + _score + " not posted");
        }
    }
}
