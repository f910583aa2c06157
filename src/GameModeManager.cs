/*
 * Controls the game mode menu. Awake hides every button and shows the fader. Start fades the fader
 * out, picks a scenario from saved player statistics, clears persisted messages and bookmarks left
 * from earlier scenes, and reveals the matching buttons. Passable shows adventure with a locked
 * endless button, Both shows endless and adventure, and UnlockingEndless hands off to the
 * unlocking scenario component. Mode buttons create a persistent GameModeMessage carrying the
 * chosen mode before switching scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameModeManager : MonoBehaviour
{
    /// <summary>
    /// Chosen in Start from statistics; if none load, it keeps its serialized value.
    /// </summary>
    public GameModeScenario scenario;

    public SpriteRenderer faderSpriteRenderer;
    public GameObject googlePlayGamesButton;

    [Header("Objects")]
    public GameObject adventureButtonObject;
    public GameObject endlessLockedButton;
    public GameObject endlessButton;
    public GameObject titleObject;
    public GameObject offerObject;


    [Header("Unlocking Scenario Objects")]
    public GameObject unlockingScenarioObjects;
    public GameModeUnlockingScenario unlockingScenarioComponent;

    private bool isTimeForEverydayPresent = false;

    private void Log(string _description)
    {
        Debug.Log("GameModeManager: " + _description);
    }

    void Awake()
    {
        Log("Awake");
        HideAllObjects();
        ShowTransitionFader();
    }

    /// <summary>
    /// Runs in Awake so no button shows before Start decides which scenario's buttons to reveal.
    /// </summary>
    void HideAllObjects()
    {
        adventureButtonObject.SetActive(false);
        endlessLockedButton.SetActive(false);
        titleObject.SetActive(false);
        offerObject.SetActive(false);
        endlessButton.SetActive(false);
        unlockingScenarioObjects.SetActive(false);

        googlePlayGamesButton.SetActive(false);
    }

    void ShowTransitionFader()
    {
        faderSpriteRenderer.gameObject.SetActive(true);
    }

    void Start()
    {
        PlayMusic();
        FadeOutTransition();
        ChooseGameModeScenario();
        // Old mode and summary messages are removed before the scenario starts, so the next mode
        // button press registers a fresh message.
        DeleteExistingGameModeMessages();
        DeleteExistingSummaryMessages();
        DeleteExistingBookmarks();
        StartScenario();

        SendAnalytics();
        EveryplayStopRecording();
        ShowGooglePlayGamesButton();

        CollectGarbage();
    }

    /// <summary>
    /// Forces a managed collection and unloads unreferenced assets each time the menu loads.
    /// </summary>
    void CollectGarbage()
    {
        Debug.Log("Collecting garbage");
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }

    void SendAnalytics()
    {


    }

    void EveryplayStopRecording()
    {
       


    }

    void ShowGooglePlayGamesButton()
    {
        // The services button appears only when the services manager exists and reports it is not
        // connected.
        if (ServicesManager.instance != null)
        {
            Log("ServicesManager.instance != null");
            if (!ServicesManager.instance.IsConnected())
            {
                Log("!ServicesManager.instance.IsConnected()");
                googlePlayGamesButton.SetActive(true);
            }
        }
    }

    void DeleteExistingBookmarks()
    {
        if(PassableStoreBookmark.instance != null)
        {
            Destroy(PassableStoreBookmark.instance.gameObject);
        }

        if(ArcadeStoreBookmark.instance != null)
        {
            Destroy(ArcadeStoreBookmark.instance.gameObject);
        }
    }

    void PlayMusic()
    {
      
    }

    void FadeOutTransition()
    {
        StartCoroutine(Coroutine_FadeOutTransition());
    }

    /// <summary>
    /// Alpha drops by 5 per second, so a fully opaque fader clears in 0.2 s; the loop ends once
    /// alpha reaches 0 or below.
    /// </summary>
    IEnumerator Coroutine_FadeOutTransition()
    {  
        Color _color = faderSpriteRenderer.color;
        float speed = 5;
        while (_color.a > 0)
        {
            _color.a -= speed * Time.deltaTime;
            faderSpriteRenderer.color = _color;

            yield return null;
        }

        yield return null;
    }

    void ChooseGameModeScenario()
    {
        StatisticsSerializableData statistics = PlayerStatistics.GetData();

        if (statistics != null)
        {
            SelectScenario(statistics);
            SaveStatistics(statistics);
        }
        else
        {
            Debug.LogError("Statistics not found");
        }
    }

    /// <summary>
    /// Checked in order. An unlocked endless mode wins first. Enough finished levels marks endless
    /// unlocked now and runs the unlocking scenario once, and after the save in
    /// ChooseGameModeScenario later visits take the Both branch.
    /// </summary>
    void SelectScenario(StatisticsSerializableData _statistics)
    {
        if (_statistics.IsArcadeModeUnlocked())
        {
            scenario = GameModeScenario.Both;
        }
        else if (_statistics.IsFinishedLevelsEnoughtForArcadeMode())
        {
            scenario = GameModeScenario.UnlockingEndless;
            _statistics.IsArcadeModeUnlocked(true);
        }
        else
        {
            scenario = GameModeScenario.Passable;
        }
    }

    void SaveStatistics(StatisticsSerializableData _statistics)
    {	
        PlayerStatistics.Save(_statistics);
    }

    void DeleteExistingGameModeMessages()
    {
        if (GameModeMessage.instance != null)
        {
            // DestroyImmediate makes the instance compare as null at once, so a later Create in
            // this scene registers its new object.
            DestroyImmediate(GameModeMessage.instance.gameObject);
        }
    }

    void StartScenario()
    {
        switch(scenario)
        {
            case GameModeScenario.Passable:
            ShowOnlyPassableMode();
            break;

            case GameModeScenario.Both:
            ShowBothModes();            
            break;

            case GameModeScenario.UnlockingEndless:
            ShowUnlockingEndless();
            break;
        }
    }

    void DeleteExistingSummaryMessages()
    {
        if (LevelSummaryMessage.instance != null)
        {
            Debug.Log("Delete Existing SummaryMessage");
            LevelSummaryMessage.instance.DeleteInstance();
        }

        if (LevelSummaryMessage.instance != null)
        {
            Debug.Log("Delete Existing SummaryMessage");
            LevelSummaryMessage.instance.DeleteInstance();
        }
    }

    void ShowOnlyPassableMode()
    {
        StartCoroutine(Coroutine_ShowOnlyPassableMode());
    }

    /// <summary>
    /// Elements appear in 0.2 s steps: title and offer, then adventure, then the locked endless
    /// button.
    /// </summary>
    IEnumerator Coroutine_ShowOnlyPassableMode()
    {
        offerObject.SetActive(true);
        titleObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);

        adventureButtonObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);

        endlessLockedButton.SetActive(true);
        yield return null;
    }

    void ShowBothModes()
    {
        StartCoroutine(Coroutine_ShowBothModes());
    }

    /// <summary>
    /// Same pacing as the passable reveal, but endless comes before adventure.
    /// </summary>
    IEnumerator Coroutine_ShowBothModes()
    {
        offerObject.SetActive(true);
        titleObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);

        endlessButton.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        
        adventureButtonObject.SetActive(true);
        yield return null;
    }

    void ShowUnlockingEndless()
    {
        StartCoroutine(Coroutine_ShowUnlockingEndless());
    }

    IEnumerator Coroutine_ShowUnlockingEndless()
    {
        ShowFakeObjects();
        yield return null;
    }

    void ShowFakeObjects()
    {
        unlockingScenarioObjects.SetActive(true);
        unlockingScenarioComponent.StartUnlockingScenario();
    }

    void Update()
    {
        ExitByEscapeButton();
    }

    void ExitByEscapeButton()
    {
        // Unity also reports the Android back button as Escape, so it quits the app.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void OnAdventureButton()
    {
        PlayButtonSound();
        // The message is created before the scene switch so it survives the load and carries the
        // mode; the present scene takes priority over the store when the flag is set.
        GeneratePassableGameModeMessage();

        if(IsTimeForEverydayPresent())
        {
            OpenEverydayPresentScene();
        }
        else
        {
            TransitionController.Instance.SwitchScene(Scenes.EasyLevelsStore);
        }        
    }

    public void OnEndlessButton()
    {
        PlayButtonSound();
        GenerateEndlessGameModeMessage();

        if(IsTimeForEverydayPresent())
        {
            OpenEverydayPresentScene();
        }
        else
        {
            TransitionController.Instance.SwitchScene(Scenes.ArcadeLevelsStore);
        }        
    }

    private bool IsTimeForEverydayPresent()
    {   
        return isTimeForEverydayPresent;
    }

    private void OpenEverydayPresentScene()
    {
        TransitionController.Instance.SwitchScene(Scenes.Gift);
    }

    public void OnRushFightButton()
    {
    }

    public void OnFacebookButton()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio/?fref=ts");
    }

    public void OnGooglePlayGamesButton()
    {
    	// No null check here; the button is revealed only when ServicesManager.instance exists.
    	ServicesManager.instance.Connect();
    }

    void PlayButtonSound()
    {
        // Silent when no AudioController exists.
        if(AudioController.instance != null)
        {
            AudioController.instance.PlayUIButtonClick();
        }
    }

    void GeneratePassableGameModeMessage()
    {
        GameModeMessage.Create(GameMode.Passable);
    }

    void GenerateEndlessGameModeMessage()
    {
        GameModeMessage.Create(GameMode.Endless);
    }
}
