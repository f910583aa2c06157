/*
 * Maps each Scenes value to a build scene name and loads it by name through SceneManager.
 */
using UnityEngine;

// Scenes list. Gameplay scene name is taken from the level summary message.
public enum Scenes
{
    Gamble,
    GameMode,
    CharactersStore,
    CoinsStore,
    EndlessDebriefFullscreen,
    Gameplay,
    Gift,
    EasyLevelsStore,
    HardcoreLevelsStore,
    ArcadeLevelsStore,
    Intro,
    PassableDebriefFullscreen,
    Tutorial,
    CalmPhoneTutor,
    None
}

/// <summary>
/// The Gameplay name is resolved at call time from the current LevelSummaryMessage. Intro, None and
/// any unlisted value resolve to an empty string, which LoadScene treats as a failure: it logs a
/// message and loads nothing.
/// </summary>
public class SceneLoader 
{
    public static void LoadScene(Scenes _scene)
    {
        string _scene_name = GetSceneName(_scene);

        // An empty name means no scene is mapped, or no level summary is available for Gameplay.
        if(_scene_name != string.Empty)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(_scene_name);
        }
        else
        {
            Debug.Log("Scene Loader: scene loading failed");
        }
    }


    private static string GetSceneName(Scenes _scene)
    {
        switch (_scene)
        {
            case Scenes.Gamble:
                return "GambleMachine";
            case Scenes.GameMode:
                return "GameMode scene";
            case Scenes.CharactersStore:
                return "ItemsStore";
            case Scenes.CoinsStore:
                return "Coins Store";
            case Scenes.EndlessDebriefFullscreen:
                return "Debrief_Endless_Fullscreen";
            case Scenes.Gameplay:
                // The gameplay scene varies by level, so its name comes from the summary instead
                // of a constant.
                return GetSceneNameUsingSummaryMessage();
            case Scenes.Gift:
                return "Gift";
            case Scenes.EasyLevelsStore:
                return "PassableLevelsStore";
            case Scenes.HardcoreLevelsStore:
                return "HardcoreLevelsStore";
            case Scenes.ArcadeLevelsStore:
                return "ArcadeLevelsStore";
            case Scenes.Intro:
                // Intro has no mapped name, so it cannot be loaded through this method.
                return string.Empty;
            case Scenes.PassableDebriefFullscreen:
                return "Debrief_Passable_Fullscreen";
            case Scenes.Tutorial:
                return "Tutorial Screen";
            case Scenes.CalmPhoneTutor:
                return "CalmPhoneTutorial";
            case Scenes.None:
                return string.Empty;
            default:
                return string.Empty;
        }
    }

    private static string GetSceneNameUsingSummaryMessage()
    {
        // Only the instance is checked, so the summary it holds must already be set.
        if (LevelSummaryMessage.instance != null)
        {
            return LevelSummaryMessage.instance.summary.sceneName;
        }

        return string.Empty;
    }
}
