/*
 * Builds the gameplay scene at load time by spawning prefabs and singletons, then removes itself.
 * Awake first picks the game mode from whether a FinishTrigger is in the scene. It then runs the
 * per-load setup and, if a MonoInitializator exists, a branch chosen by its statement: first load,
 * next-as-new or next. Several steps reuse an existing singleton instead of spawning a second one.
 * HUD pieces are parented to anchor points read from GameplayHUDCanvas.instance, so that instance
 * must exist before those steps run. Start then runs the analytics hook and destroys this object.
 */
using UnityEngine;
using CylaLin.Containers;
using CylaLin.GameEvents;
using GameplayEvents;

public class GameplayInstantiator : MonoBehaviour
{
    /// <summary>
    /// Set in Awake before any spawning: Passable when the scene holds a FinishTrigger, Endless
    /// otherwise. OnEachLoad branches on it, and InstantiateHandles passes it to the spawned
    /// Handles.
    /// </summary>
    private GameMode gamemode;
    
    /// <summary>
    /// Prefab set spawned only on the first load, through its own Instantiate method.
    /// </summary>
    public InstantiationSet firstLoadSet;
    
    public GameObject gameTitleObject;
    public GameObject introCanvas;
    public GameObject transitionController;
    public GameObject standaloneUserControl;
    public GameObject mobileUserControl;
    public GameObject procedures;
    public GameObject handles;
    public GameObject particles;
    public GameObject gameplayData;
    public GameObject sceneController;
    public GameObject colorSwitcher;
    public GameObject qualityController;
    public GameObject coinsUIObject;
    public GameObject audioController;
    public GameObject scoresUIObject;
    public GameObject pauseButtonObject;
    public GameObject tapAdviceObject;
    public GameObject HudCanvas;
    public GameObject characterSlowdownCircle;
    public GameObject transparentFoggyGradient;
    public GameObject gameplayMenuButton;
    public GameObject everydayCollectingChallenge;
    public GameObject levelProgressionBar;
    
    /// <summary>
    /// Spawned only if no Modules instance exists. The title, character and transition steps call
    /// Modules.instance directly and need it to be present.
    /// </summary>
    public GameObject modules;

    /// <summary>
    /// Spawned only on the first load.
    /// </summary>
    public InstantiationSet analytics;
    
    [Header("Events")]
    public GameEvent onLevelStart;

    void Awake()
    {
        // The mode must be known before the load scenario runs, because OnEachLoad and
        // InstantiateHandles read it.
        IdentifyGameMode();
        IdentifyInstantiationScenario();
    }

    void IdentifyGameMode()
    {
        // FindObjectOfType finds only active objects, so a finish trigger on an inactive object
        // leaves the mode as Endless.
        FinishTrigger finishTrigger = FindObjectOfType<FinishTrigger>();
        if (finishTrigger != null)
        {
            gamemode = GameMode.Passable;
        }
        else
        {
            gamemode = GameMode.Endless;
        }
    }

    void IdentifyInstantiationScenario()
    {
        // Runs on every load before the branch, so the HUD and core scene objects exist before the
        // title and transition steps. Without a MonoInitializator, only this part runs.
        OnEachLoad();

        if (MonoInitializator.instance != null)
        {
            // First does the full first-load setup and then the title. NextAsNew shows the title
            // and then the transition back to arcade. Next only spawns the logo transition out.
            // Any other value adds nothing.
            switch (MonoInitializator.instance.statement)
            {
                case MonoEnumState.First:
                    // OnFirstLoad spawns Modules before OnEachTitle calls into Modules.instance.
                    OnFirstLoad();
                    OnEachTitle();
                    break;

                case MonoEnumState.NextAsNew:
                    // This path skips OnFirstLoad, so it relies on Modules.instance already
                    // existing.
                    OnEachTitle();
                    OnNextAsNew();
                    break;

                case MonoEnumState.Next:
                    OnNextLoad();
                    break;
            }
        }
    }

    void OnFirstLoad()
    {
        // Modules, the audio controller and music each check for an existing instance before
        // spawning.
        InstantiateFirstLoadSet();
        InstantiateModules();
        InstantiateAudioController();
        InstantiateMusic();
        InstantiateCharacters();
        InstantiateCoinsStorage();
        InstantiateAnalytics();
        InstantiateArcadeTransitionOut();
    }

    void OnEachTitle()
    {
        InstantiateGameTitle();
        InstantiateTitleHighscoreLabel();
        InstantiateTitleScenario();
    }

    void OnEachLoad()
    {
        // The event manager is created fresh on every load with no check for an existing one. The
        // HUD canvas is spawned second, so the HUD-anchored steps that follow can parent into it.
        InstantiateEventManager();
        InstantiateHudCanvas();
        InstantiateSceneController();
        InstantiateTransitionController();
        InstantiateUserControl();
        InstantiateProcedures();
        InstantiateHandles();
        InstantiateParticles();
        InstantiateGameplayData();
        InstantiateColorSwitcher();
        InstantiateQualityController();
        InstantiateCoinsUI();
        InstantiateTapAdvice();
        InstantiateCharacterSlowdownCircle();
        
        // Endless adds the daily collecting challenge and the score UI. Passable adds the menu
        // button, progression bar and start scenario, then raises onLevelStart.
        if (gamemode == GameMode.Endless)
        {
            InstantiateEverydayCollectingChallenge();
            InstantiateScoresUI();
        }
        else if (gamemode == GameMode.Passable)
        {
            // When no MonoInitializator exists, the whoosh plays only if an AudioController is
            // present, and a logo transition out is spawned.
            if (MonoInitializator.instance == null)
            {
                if (AudioController.instance != null)
                {
                    AudioController.instance.PlayUITransitionWhoosh();
                }
                InstantiateLogoTransitionOut();
            }
            
            InstantiateGameplayMenuButton();
            InstantiateLevelProgressionBar();
            InstantiatePassableStartScenario();
            onLevelStart.OnEvent();
        }
    }

    void OnNextAsNew()
    {
        InstantiateArcadeTransitionOut();
    }

    void OnNextLoad()
    {
        InstantiateLogoTransitionOut();
    }

    /// <summary>
    /// Runs once after Awake has finished all spawning. Destroying here removes the instantiator
    /// after its single setup pass.
    /// </summary>
    void Start()
    {
        SendAnalytics();
        DestroyInstantiator();
    }

    void SendAnalytics()
    {
        if (LevelSummaryMessage.instance != null)
        {
        }
    }

    void DestroyInstantiator()
    {
        // Destroy takes effect at the end of the frame. None of the spawned objects are children
        // of this one, so they remain.
        Destroy(gameObject);
    }

    void InstantiateFirstLoadSet()
    {
        firstLoadSet.Instantiate();
    }
    
    void InstantiateLevelProgressionBar()
    {
        // Parented to the HUD's middle-top anchor, so GameplayHUDCanvas.instance must already be
        // set.
        Transform middleTopPoint = GameplayHUDCanvas.instance.middleTopPoint;
        GameObject bar = Instantiate(levelProgressionBar, middleTopPoint);
    }

    void InstantiateAnalytics()
    {
        analytics.Instantiate();
    }

    void InstantiateEventManager()
    {
        GameObject eventManagerObject = new GameObject("Event Manager");
        EventManager eventManager = eventManagerObject.AddComponent<EventManager>();
    }
    
    void InstantiateModules()
    {
        // A second Modules object is never spawned while one exists.
        if (Modules.instance == null)
        {
            GameObject modulesObject = Instantiate(modules);
        }
    }

    void InstantiateMusic()
    {
        if (Music.Instance != null)
        {
            return;
        }

        GameObject musicObject = new GameObject("Music");
        Music music = musicObject.AddComponent<Music>();
    }

    void InstantiatePassableStartScenario()
    {
        // An unnamed object whose only job is to carry the PassableStartScenario component.
        GameObject passableStart = new GameObject();
        PassableStartScenario passableStartScenario = passableStart.AddComponent<PassableStartScenario>();
    }

    void InstantiateTitleScenario()
    {
        Modules.instance.InstantiateTitleScenario();
    }

    void InstantiateEverydayReward()
    {
        Modules.instance.InstantiateEverydayReward();
    }

    void InstantiateCharacters()
    {
        Modules.instance.InstantiateCharacters();
    }
    
    void InstantiateEverydayCollectingChallenge()
    {
        GameObject everydayChallenge = Instantiate(everydayCollectingChallenge);
    }

    void InstantiateTitleHighscoreLabel()
    {
        Modules.instance.InstantiateTitleHighscoreLabel();
    }

    void InstantiateLogoTransitionOut()
    {
        Modules.instance.InstantiateLogoTransitionOut();
    }

    void InstantiateArcadeTransitionOut()
    {
        Modules.instance.InstantiateTransitionBackToArcadeOut();
    }

    void InstantiateLevelNameLabel()
    {
        // This is the one Modules wrapper that checks Modules.instance before calling it.
        if (Modules.instance)
        {
            Modules.instance.InstantiateLevelNameLabel();
        }
    }

    void InstantiateGameplayMenuButton()
    {
        Transform leftTopPoint = GameplayHUDCanvas.instance.leftTopPoint;
        GameObject btn = Instantiate(gameplayMenuButton, leftTopPoint);
    }

    void InstantiateArcadeNavMenu()
    {
        Modules.instance.InstantiateArcadeNavMenu();
    }

    void InstantiateTransparentFoggyGradient()
    {
        Transform centerPoint = GameplayHUDCanvas.instance.centerPoint;
        GameObject gradient = Instantiate(transparentFoggyGradient, centerPoint);
    }

    void InstantiateCharacterSlowdownCircle()
    {
        // Spawned at the world origin with no parent.
        Instantiate(characterSlowdownCircle, Vector3.zero, Quaternion.identity);
    }

    void InstantiateTransitionController()
    {
        GameObject transitionControllerObject = Instantiate(transitionController, Vector3.zero, Quaternion.identity);
        transitionControllerObject.name = "Transition Controller";
    }

    void InstantiateUserControl()
    {
        // Spawns the mobile control prefab whatever the platform.
        Debug.Log("mobile user control");
        GameObject userControlObject = Instantiate(mobileUserControl, Vector3.zero, Quaternion.identity);
        userControlObject.name = "Mobile User Control";
    }

    void InstantiateProcedures()
    {
        GameObject proceduresObject = Instantiate(procedures, Vector3.zero, Quaternion.identity);
        proceduresObject.name = "Procedures";
    }

    void InstantiateHandles()
    {
        GameObject handlesObject = Instantiate(handles, Vector3.zero, Quaternion.identity);
        handlesObject.name = "Handles";

        // The prefab must carry a CylaLin.Handles component, or this throws. It receives the mode
        // chosen in Awake.
        CylaLin.Handles handlesInstance = handlesObject.GetComponent<CylaLin.Handles>();
        handlesInstance.gamemode = gamemode;
    }

    void InstantiateParticles()
    {
        GameObject particlesObject = Instantiate(particles, Vector3.zero, Quaternion.identity);
        particlesObject.name = "Particles";
    }

    void InstantiateGameplayData()
    {
        // Spawned only if no GameplayData exists yet.
        if (GameplayData.instance == null)
        {
            GameObject gplObject = Instantiate(gameplayData, Vector3.zero, Quaternion.identity);
            gplObject.name = "Gameplay Data";
        }
    }

    void InstantiateSceneController()
    {
        GameObject sceneControllerObject = Instantiate(sceneController, Vector3.zero, Quaternion.identity);
        sceneControllerObject.name = "Scene Controller";
    }

    void InstantiateColorSwitcher()
    {
        // An existing switcher is reused and told OnLoad; otherwise a new one is spawned.
        if (ColorSwither.instance != null)
        {
            ColorSwither.instance.OnLoad();
        }
        else
        {
            GameObject switcherObject = Instantiate(colorSwitcher, Vector3.zero, Quaternion.identity);
            switcherObject.name = "Color Switcher";
        }
    }

    void InstantiateQualityController()
    {
        // A controller is spawned when none exists. An existing controller gets OnRoundStart
        // instead.
        if (QualityController.instance == null)
        {
            GameObject controllerObject = Instantiate(qualityController, Vector3.zero, Quaternion.identity);
            controllerObject.name = "Quality Controller";
        }
        else
        {
            QualityController.instance.OnRoundStart();
        }
    }

    void InstantiateCoinsStorage()
    {
        CoinsStorage.Create();
    }

    void InstantiateGameTitle()
    {
        // Local rotation, position and anchored position are all zeroed so the title sits exactly
        // on the static top-middle anchor.
        Transform staticTopMiddle = GameplayHUDCanvas.instance.staticTopMiddle;
        GameObject tileObject = Instantiate(gameTitleObject, staticTopMiddle);
        tileObject.transform.localEulerAngles = Vector3.zero;
        tileObject.transform.localPosition    = Vector3.zero;
        tileObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
    }

    void InstantiateCoinsUI()
    {
        Transform rightTopPoint = GameplayHUDCanvas.instance.rightTopPoint;
        GameObject coinsObject = Instantiate(coinsUIObject, rightTopPoint);
        coinsObject.transform.localEulerAngles = Vector3.zero;
        coinsObject.transform.localPosition    = Vector3.zero;
        // The same scale of 100 on each axis is applied to the pause button and the score UI
        // placed into HUD anchors.
        coinsObject.transform.localScale       = new Vector3(100f, 100f, 100f);
    }

    void InstantiatePauseButton()
    {
        Transform leftTopPoint = GameplayHUDCanvas.instance.leftTopPoint;
        GameObject pauseObject = Instantiate(pauseButtonObject, leftTopPoint);
        pauseObject.transform.localEulerAngles = Vector3.zero;
        pauseObject.transform.localPosition    = Vector3.zero;
        pauseObject.transform.localScale       = new Vector3(100f, 100f, 100f);
    }

    void InstantiateScoresUI()
    {
        Transform middleTopPoint = GameplayHUDCanvas.instance.middleTopPoint;
        GameObject scoresObject = Instantiate(scoresUIObject, middleTopPoint);
        scoresObject.transform.localPosition    = Vector3.zero;
        scoresObject.transform.localEulerAngles = Vector3.zero;
        scoresObject.transform.localScale = new Vector3(100f, 100f, 100f);
    }

    void InstantiateAudioController()
    {
        if (AudioController.instance == null)
        {
            GameObject aCont = Instantiate(audioController, Vector3.zero, Quaternion.identity);
            aCont.name = "AudioController";
        }
    }

    void InstantiateTapAdvice()
    {
        // Camera.main needs a camera tagged MainCamera, or this throws. The hint is parented to it
        // and placed 5 units along its local z, so it moves with the view.
        Transform camTransform = Camera.main.gameObject.transform;
        GameObject tapAdviceInstance = Instantiate(tapAdviceObject, camTransform);
        tapAdviceInstance.transform.localEulerAngles = Vector3.zero;
        tapAdviceInstance.transform.localPosition    = new Vector3(0, 0, 5);
    }

    void InstantiateHudCanvas()
    {
        GameObject canvasObject = Instantiate(HudCanvas, Vector3.zero, Quaternion.identity);
        Canvas canvasComponent = canvasObject.GetComponent<Canvas>();
        // The HUD canvas renders through the main camera, which must exist at this point.
        canvasComponent.worldCamera = Camera.main;
    }
}
