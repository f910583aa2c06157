/*
 * Keeps one persistent game-service object, reached through a static instance and created on
 * demand by Create. The connection, leaderboard and achievement methods have empty bodies here,
 * and IsConnected always returns false.
 */
using UnityEngine;

public class GameService : MonoBehaviour
{
    public static GameService instance;

    #region SINGLETON

    void Awake(){
        Singleton();
        InitializeClient();
    }

    void Singleton(){
        if (instance == null){
            instance = this;
            DontDestroyOnLoad(gameObject);
        }else{
            DestroyImmediate(gameObject);
        }
    }

    void InitializeClient(){
    }

    /// <summary>
    /// AddComponent runs the new component's Awake at once, and Awake claims the static instance,
    /// so repeated Create calls make only one object.
    /// </summary>
    public static void Create(){
        if (instance == null){
            GameObject _serviceObject = new GameObject();
            _serviceObject.AddComponent<GameService>();
            _serviceObject.name = "GameService";
        }
    }

    #endregion

    public void Connect()
    {
    }

    public bool IsConnected()
    {
        return false;
    }

    public void Disconnect()
    {
    }

    public void OpenLeaderboardByID(string _id)
    {
    }

    public void PostScores(string _leaderboardId, int _value)
    {
    }

    public void OpenAchievements()
    {
    }

    public void UnlockAchievement(string _achievementId)
    {
    }

    public void ResetAchievements()
    {
    }
}
