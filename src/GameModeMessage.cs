/*
 * Persists the chosen game mode across scene loads. A Create object keeps itself only if no
 * instance exists and otherwise destroys itself in Awake; the mode goes to the registered
 * instance.
 */
using UnityEngine;

public class GameModeMessage : MonoBehaviour
{
    public static GameModeMessage instance;

    public GameMode currentGameMode;

	void Awake()
	{
		Singleton();
	}

    void Singleton()
    {
    	if(instance == null)
    	{
    		instance = this;
    		DontDestroyOnLoad(gameObject);
    	}
    	else
    	{
    		DestroyImmediate(gameObject);
    	}
    }

    public static void Create(GameMode currentMode)
    {
        GameObject go = new GameObject();
        go.name = "GameModeMessage";
        go.AddComponent<GameModeMessage>();
        instance.currentGameMode = currentMode;
    }

    public void DestroyMessage()
    {
        DestroyImmediate(gameObject);
    }
}
