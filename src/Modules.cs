/*
 * One scene-surviving instance holds prefab references set in the editor, and each Instantiate
 * method spawns one of them. The labels go under HUD anchors, so GameplayHUDCanvas must exist, and
 * the logo transition goes under the main camera. The transitions back to arcade and back to
 * adventure also switch scenes through TransitionController.
 */
using UnityEngine;
using EverydayCollecting;

// Holds the prefabs of the screens and scenarios that the game makes on the way, kept across scenes.
public class Modules : MonoBehaviour
{
    public static Modules instance;

    [Header("Scenarios")]
    public GameObject arcadeLoseScenario;
    public GameObject adventureLoseScenario;
    public GameObject titleScenario;

    [Header("Popups")]
    public GameObject debriefHighscore;
    public GameObject rateApp;
    public GameObject arcadeNavMenu;
    public GameObject coinsForVideoPopup;
    /// <summary>
    /// Typed as the popup component, so InstantiateCollectingChallengePoppup can return the spawned
    /// popup and the caller can set its OnDestroyed callback.
    /// </summary>
    public CollectingChallengePopup collectingChallengePopup;
    public GameObject everydayReward;

    [Header("Labels")]
    public GameObject titleHighscoreLabel;
    public GameObject levelNameLabel;

    [Header("Transitions")]
    public TransitionLogoOut logoTransitionOut;
    public GameObject transitionBackToArcade;
    public GameObject transitionToAdventure;
    public GameObject transitionBackToArcadeOut;

    [Header("Characters")]
    public GameObject characters;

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

    public void InstantiateArcadeLoseScenario()
    {
        Instantiate(arcadeLoseScenario);
    }

    public void InstantiateAdventureLoseScenario()
    {
        Instantiate(adventureLoseScenario);
    }

    public void InstantiateTitleScenario()
    {
        Instantiate(titleScenario);
    }

    public void InstantiateDebriefHighscore()
    {
        Instantiate(debriefHighscore);
    }

    public void InstantiateRateApp()
    {
        Instantiate(rateApp);
    }

    public void InstantiateArcadeNavMenu()
    {
        Instantiate(arcadeNavMenu);
    }

    public void InstantiateCoinsForVideoPopup()
    {
        Instantiate(coinsForVideoPopup);
    }

    public CollectingChallengePopup InstantiateCollectingChallengePoppup()
    {
        return Instantiate(collectingChallengePopup);
    }

    public void InstantiateEverydayReward()
    {
        Instantiate(everydayReward);
    }

    public void InstantiateTitleHighscoreLabel()
    {
        // Parented to the static top middle anchor, which HideUI leaves active.
        Instantiate(titleHighscoreLabel, GameplayHUDCanvas.instance.staticTopMiddle);
    }

    public void InstantiateLevelNameLabel()
    {
        // The center anchor also stays active through HideUI.
        Instantiate(levelNameLabel, GameplayHUDCanvas.instance.centerPoint);
    }

    public void InstantiateLogoTransitionOut()
    {
        // Parented to the camera so the logo follows the view, then it starts sliding out at once.
        TransitionLogoOut logo = Instantiate(logoTransitionOut, Camera.main.transform);
        logo.SlideOut();
    }

    public void InstantiateTransitionBackToArcade()
    {
        Instantiate(transitionBackToArcade);
        // the game mode menu drops the level's message: back to arcade is then the endless level
        if (LevelSummaryMessage.instance == null)
        {
            // Runs before the scene switch so the gameplay scene finds a summary; this one is the
            // arcade level with filename level_ArcadeLevel.
            LevelSummaryMessage.GenerateLevelSummaryMessage(CylaLin.LevelsSequence.GetEndlessLevelsSequence()[0]);
        }
        TransitionController.Instance.SwitchScene(Scenes.Gameplay);
    }

    public void InstantiateTransitionBackToAdventure()
    {
        Instantiate(transitionToAdventure);
        // Unlike the arcade path, this leaves the level message as it is.
        TransitionController.Instance.SwitchScene(Scenes.EasyLevelsStore);
    }

    public void InstantiateTransitionBackToArcadeOut()
    {
        Instantiate(transitionBackToArcadeOut);
    }

    public void InstantiateCharacters()
    {
        // Spawns the characters prefab only while no Storage exists; Storage's own Awake would
        // destroy any later copy anyway.
        if (Characters.Storage.Instance == null)
        {
            Instantiate(characters);
        }
    }
}
