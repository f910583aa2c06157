/*
 * Builds the arcade level's scene from code. Register hands BuildScene to Player under the level's
 * scene name. BuildScene lays out four things in order: the round, the tutorials, a looping run of
 * patterns and the GameplayInstantiator. The shared prefabs and game events live in static fields
 * that MakeAssets fills on the first build. Each maker there only reads what an earlier step made,
 * and MakeTutorialAssets runs last to add to the finished prefabs. Later builds reuse those
 * prefabs and only make fresh scene objects.
 */
using System.Collections.Generic;
using Characters;
using CylaLin;
using CylaLin.Achievements;
using CylaLin.Containers;
using CylaLin.Containers.Internal;
using CylaLin.GameEvents;
using EverydayCollecting;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    // The arcade level's scene: the playable chicken on the ground, the endless patterns with their coins,
    // a saw, the camera, and the GameplayInstantiator with every prefab it makes. Art and sound are blank.
    public static partial class ArcadeLevel
    {
        /// <summary>
        /// The scene name comes from the first entry of the endless levels sequence, so this level
        /// registers under whatever that list puts first; it is read once, when the class is first
        /// used.
        /// </summary>
        public static readonly string Name = LevelsSequence.GetEndlessLevelsSequence()[0].sceneName;

        /// <summary>
        /// Register itself builds nothing; BuildScene runs only when Player invokes it under Name.
        /// </summary>
        public static void Register() => Player.RegisterScene(Name, BuildScene);

        // the assets the scene's objects share, made once
        static GameEvent onPlayerJump, onPlayerDie, onPlayerSlowdown;
        /// <summary>
        /// These are filled by MakeAssets and kept across builds; instantiatorPrefab is the field
        /// BuildRound checks to decide whether they exist yet.
        /// </summary>
        static GameObject instantiatorPrefab, modulesPrefab, characterPrefab, patternPrefab;

        /// <summary>
        /// BuildRound must run first: on the first build it makes the assets, and it creates the
        /// Ground and Saw Mesh objects that BuildTutorials finds by name. BuildTutorials also reads
        /// modulesPrefab, which exists only after that.
        /// </summary>
        static void BuildScene()
        {
            BuildRound();
            BuildTutorials();

            // The loop's pivot is the Patterns object itself. It is given the prefab to place and
            // a 30-unit x spacing, and its trigger offset of 15 is half that spacing.
            var patterns = Object("Patterns");
            var loop = patterns.AddComponent<PatternLoop>();
            loop.patternsPivot = patterns.transform;
            loop.prefabOfPattern = patternPrefab;
            loop.patternsOffset = new Vector3(30, 0, 0);
            loop.xTriggerOffset = 15;
            // current is a live instance parented under the pivot, not the prefab, so the loop
            // starts with one pattern already in the scene.
            loop.current = UnityEngine.Object.Instantiate(patternPrefab, patterns.transform).GetComponent<EndlessPattern>();
            loop.current.name = "Pattern";

            // The instantiator is added only after the round, tutorials and patterns are in place.
            AddInstantiator();
        }

        // what every level holds: the start of the program, the chicken on the ground, the camera, a saw
        internal static void BuildRound()
        {
            // On the first build the static fields are still null, so MakeAssets fills them; every
            // later build skips this and shares the same prefabs.
            if (instantiatorPrefab == null) MakeAssets();

            Object("MonoInitializator").AddComponent<MonoInitializator>();

            // The chicken starts one unit up at x 0. The saw at x 20 and the pattern pieces lie
            // ahead of it along x.
            var chicken = UnityEngine.Object.Instantiate(characterPrefab, new Vector3(0, 1, 0), Quaternion.identity);
            chicken.name = "Chicken";

            var cameraTransform = Object("CameraTransform");
            var follow = cameraTransform.AddComponent<FollowToObject>();
            follow.targetObj = chicken.transform;
            // The rig follows the chicken's transform, kept 3 along x, 1 up and 10 back on z from
            // it.
            follow.offset = new Vector3(3, 1, -10);
            // A single statement adds both CameraControl and the Animator it is given, both on the
            // rig, not on the camera child.
            cameraTransform.AddComponent<CameraControl>().animatorComponent = cameraTransform.AddComponent<Animator>();
            var camera = Add<Camera>("Main Camera", cameraTransform);
            // This is the tag that Unity's Camera.main looks up.
            camera.gameObject.tag = "MainCamera";

            Object("Ground").AddComponent<BoxCollider>();

            // The saw stands at x 20, half a unit up, on layer 17, the same layer Obstacle gives
            // the patterns' obstacles.
            var saw = Object("Saw", null, new Vector3(20, 0.5f, 0));
            saw.layer = 17;
            saw.AddComponent<BoxCollider>();
            var sawComponent = saw.AddComponent<Saw>();
            // Only the z component is set, so the spin stays in the x-y plane the chicken moves
            // in.
            sawComponent.angularVelocity = new Vector3(0, 0, -360);
            sawComponent.meshTransform = Object("Saw Mesh", saw).transform;
        }

        /// <summary>
        /// Each call clones instantiatorPrefab into the scene and returns its GameplayInstantiator.
        /// It needs MakeAssets to have run first, as BuildRound ensures.
        /// </summary>
        internal static GameplayInstantiator AddInstantiator()
        {
            var instantiator = UnityEngine.Object.Instantiate(instantiatorPrefab);
            instantiator.name = "Gameplay Instantiator";
            return instantiator.GetComponent<GameplayInstantiator>();
        }

        static void MakeAssets()
        {
            // The three events come first because both MakeCharacter and MakeModules hand them
            // out.
            onPlayerJump = Asset<GameEvent>("On Player Jump");
            onPlayerDie = Asset<GameEvent>("On Player Die");
            onPlayerSlowdown = Asset<GameEvent>("On Player Slowdown");

            // One avatar serves three users: the character's default, the Classic store entry in
            // MakeModules, and the AvatarOptimizer that MakeTutorialAssets adds through the
            // character prefab.
            var avatar = MakeAvatar();
            characterPrefab = MakeCharacter(avatar);
            patternPrefab = MakePattern();
            modulesPrefab = MakeModules(avatar);
            // MakeModules must finish before this line, because MakeInstantiator stores
            // modulesPrefab in the instantiator.
            instantiatorPrefab = MakeInstantiator();
            // This runs last because it reads and adds to the instantiator, modules, character and
            // pattern prefabs made above.
            MakeTutorialAssets();
        }

        static GameObject MakeCharacter(AbstractAvatar avatar)
        {
            var go = Prefab("Chicken");
            go.AddComponent<MeshRenderer>();
            go.AddComponent<BoxCollider>();
            var character = go.AddComponent<PlayableCharacter>();
            character.rigidBodyComponent = go.AddComponent<Rigidbody>();
            character.triggerCollider = Add<BoxCollider>("Trigger", go);
            character.parkourAnimation = Add<Animation>("Parkour", go);
            // Each of the four names is both the clip's name and its key in the Animation, and
            // every clip is 0.4 long.
            foreach (var clip in new[] { "half_twist", "half_twist2", "twist", "twist opposite" })
                character.parkourAnimation.AddClip(new AnimationClip { name = clip, length = 0.4f }, clip);
            // parkourTransform is the Parkour child's transform, the object that holds these
            // clips.
            character.parkourTransform = character.parkourAnimation.transform;
            character.defaultAvatar = avatar;
            // The double jump values are Float parameter assets rather than plain numbers: torque
            // -150, force 1500, and a vertical speed cap of 5.
            character.doubleJumpTorque = Float("Double Jump Torque", -150);
            character.doubleJumpForce = Float("Double Jump Force", 1500);
            character.doubleJumpMaxVerticalSpeed = Float("Double Jump Max Vertical Speed", 5);
            character.eventOnPlayerJump = onPlayerJump;
            character.eventOnPlayerDie = onPlayerDie;
            character.eventOnPlayerSlowdown = onPlayerSlowdown;
            return go;
        }

        /// <summary>
        /// The default name belongs to the shared avatar. MakeModules calls this again with
        /// "&lt;character&gt; Avatar" for each non-Classic character, so each of those gets its own
        /// copy of this layout.
        /// </summary>
        static ChickenAvatar MakeAvatar(string name = "Chicken Avatar")
        {
            var avatar = Prefab<ChickenAvatar>(name);
            avatar.body = Object("Body", avatar.gameObject);
            avatar.defaultFace = Object("Default Face", avatar.body);
            avatar.actionFace = Object("Action Face", avatar.body);
            // Only the default face shows at first; the action face starts inactive.
            avatar.actionFace.SetActive(false);

            avatar.parts = Add<Parts>("Parts", avatar.gameObject);
            // Head is named first, so index 0 below is the head's body.
            var rigidbodies = KinematicBodies(avatar.parts.gameObject, "Head", "Wing L", "Wing R", "Leg L", "Leg R");
            avatar.parts.parts = rigidbodies.ToArray();
            avatar.head = rigidbodies[0].transform;
            avatar.headRigidbody = rigidbodies[0];
            // The loose parts start hidden. The same list of bodies still goes to the bomb below.
            avatar.parts.gameObject.SetActive(false);

            avatar.bomb = Bomb("Bomb", avatar.gameObject, rigidbodies);
            return avatar;
        }

        // pieces held still, one a child object, until a bomb blasts them apart
        static List<Rigidbody> KinematicBodies(GameObject parent, params string[] names)
        {
            // Bodies come back in the order of names, one child each under parent; with no names
            // the list is empty.
            var rigidbodies = new List<Rigidbody>();
            foreach (var name in names)
            {
                var body = Add<Rigidbody>(name, parent);
                body.isKinematic = true;
                rigidbodies.Add(body);
            }
            return rigidbodies;
        }

        /// <summary>
        /// Every bomb gets power 300 and angular_force 50. It keeps the caller's list object
        /// itself, while the avatar's parts array is a separate copy made by ToArray.
        /// </summary>
        static PhysicsBomb Bomb(string name, GameObject parent, List<Rigidbody> rigidbodies)
        {
            var bomb = Add<PhysicsBomb>(name, parent);
            bomb.rigidbodies = rigidbodies;
            bomb.power = 300;
            bomb.angular_force = 50;
            return bomb;
        }

        // three coins, a trampoline, the day's collectable item and a bomb that blasts the crate it lies in
        static GameObject MakePattern()
        {
            var pattern = Prefab<EndlessPattern>("Pattern").gameObject;
            // i runs 1 to 3, placing coins at x 5, 10 and 15, each 2 up, all with sleepForReinit
            // set.
            for (int i = 1; i <= 3; i++)
                Coin("Coin " + i, pattern, new Vector3(5 * i, 2, 0)).sleepForReinit = true;

            // The trampoline sits at x 7, between the first two coins, on layer 18.
            var trampoline = Object("Trampoline", pattern, new Vector3(7, 0, 0));
            trampoline.layer = 18;
            trampoline.AddComponent<BoxCollider>();
            var bounce = trampoline.AddComponent<Trampoline>();
            // A vertical acceleration of 2500 and an angular one of -200 are the bounce's tuning.
            bounce.verticalAcceleration = 2500;
            bounce.angularAcceleration = -200;
            bounce.animatorComponent = trampoline.AddComponent<Animator>();
            // The "jump" trigger maps to a 0.3-long clip.
            bounce.animatorComponent.triggers["jump"] = new AnimationClip { name = "Trampoline Jump", length = 0.3f };

            // The day's item floats at (12, 3) on layer 24.
            var item = Object("Everyday Item", pattern, new Vector3(12, 3, 0));
            item.layer = 24;
            item.AddComponent<BoxCollider>();
            item.AddComponent<EverydayCollectableItem>();

            // The crate stands at x 27, inside the 30-unit spacing BuildScene gives patterns.
            var crate = Object("Crate", pattern, new Vector3(27, 0.5f, 0));
            var bomb = Bomb("Crate Bomb", crate, KinematicBodies(crate, "Board 1", "Board 2", "Board 3"));
            // Layer 15 and the collider go on the Crate Bomb child, not on Crate itself; the three
            // boards are the bomb's kinematic bodies.
            bomb.gameObject.layer = 15;
            bomb.gameObject.AddComponent<BoxCollider>();
            return pattern;
        }

        internal static CollectableCoin Coin(string name, GameObject parent, Vector3 position)
        {
            // Every coin gets layer 14. MakeTutorialAssets later finds coins by their
            // CollectableCoin component and adds mesh and quality optimizers to them.
            var coinObject = Object(name, parent, position);
            coinObject.layer = 14;
            var coin = coinObject.AddComponent<CollectableCoin>();
            coin.coinCollider = coinObject.AddComponent<BoxCollider>();
            // objToDestroy is the coin's own object, so the whole coin, collider included, is the
            // thing to remove.
            coin.objToDestroy = coinObject;
            coin.animationComponent = coinObject.AddComponent<Animation>();
            return coin;
        }

        static GameObject MakeModules(AbstractAvatar avatar)
        {
            var modules = Prefab<Modules>("Modules");

            var lose = Prefab<ArcadeLoseScenario>("Arcade Lose Scenario");
            // Scores To Experience is 10, and Player Experience and Last Round Score start at 0.
            // The same Player Experience parameter is later handed to ArcadePatternDifficulty and
            // PlayerExperience, so all three hold one object.
            lose.scoresToExperience = Int("Scores To Experience", 10);
            lose.playerExperience = Int("Player Experience", 0);
            lose.lastRoundScore = Int("Last Round Score", 0);
            lose.eventOnExperienceGet = Asset<GameEvent>("On Experience Get");
            lose.onArcadeLose = Asset<GameEvent>("On Arcade Lose");
            var achievement = Asset<Achievement>("Score 10");
            achievement.id = "achievement_score_10";
            // There is one achievement, with a fixed id, tied to a score of 10.
            lose.achievements = new List<ScoreAchievement> { new ScoreAchievement { achievement = achievement, score = 10 } };
            modules.arcadeLoseScenario = lose.gameObject;
            modules.adventureLoseScenario = Prefab<AdventureLoseScenario>("Adventure Lose Scenario").gameObject;

            modules.titleScenario = Prefab<TitleScenario>("Title Scenario").gameObject;
            // The title scenario shares the onPlayerJump event asset that the character raises.
            modules.titleScenario.GetComponent<TitleScenario>().onPlayerJump = onPlayerJump;
            modules.debriefHighscore = MakeDebriefHighscore();
            modules.rateApp = MakeRateApp();

            var navigation = Prefab<NavigationPopup>("Navigation Menu");
            navigation.animatorComponent = navigation.gameObject.AddComponent<Animator>();
            navigation.animatorComponent.triggers["close"] = Clip("Navigation Close", (0.3f, "OnPopdown"));
            navigation.settingsCanvasRibbon = Prefab<SettingsRibbon>("Settings Ribbon").gameObject;
            modules.arcadeNavMenu = navigation.gameObject;

            var coinsForVideo = Prefab<CoinsForVideoPopup>("Coins For Video Popup");
            coinsForVideo.onFadedIn = Asset<GameEvent>("On Coins For Video Faded In");
            coinsForVideo.onRewarded = Asset<GameEvent>("On Coins For Video Rewarded");
            coinsForVideo.onCoinsChanged = Asset<GameEvent>("On Coins Changed");
            coinsForVideo.onClosed = Asset<GameEvent>("On Coins For Video Closed");
            // This entry clip carries three timed names, at 0.5, 1.5 and 2.5.
            coinsForVideo.gameObject.AddComponent<Animator>().entry =
                Clip("Coins For Video", (0.5f, "OnFadedIn"), (1.5f, "OnRewarded"), (2.5f, "OnFadedOut"));
            modules.coinsForVideoPopup = coinsForVideo.gameObject;

            // its close button calls OnCloseButton
            modules.collectingChallengePopup = Prefab<CollectingChallengePopup>("Collecting Challenge Popup");
            modules.collectingChallengePopup.gameObject.AddComponent<Canvas>();
            Add<Button>("Close Button", modules.collectingChallengePopup.gameObject);
            modules.everydayReward = Prefab("Everyday Reward");

            var highscoreLabel = Prefab<TitleHighscoreLabel>("Title Highscore");
            highscoreLabel.label = Text("Best", highscoreLabel.gameObject);
            modules.titleHighscoreLabel = highscoreLabel.gameObject;

            var levelName = Prefab<LevelNameLabel>("Level Name");
            var levelIndex = Add<LevelNameLabelIndex>("Label", levelName.gameObject);
            levelIndex.textComponent = levelIndex.gameObject.AddComponent<Text>();
            levelName.gameObject.AddComponent<Animator>().entry = Clip("Level Name", (2f, "OnFadedOut"));
            modules.levelNameLabel = levelName.gameObject;

            modules.logoTransitionOut = Prefab<TransitionLogoOut>("Logo Transition");
            modules.logoTransitionOut.animatorComponent = modules.logoTransitionOut.gameObject.AddComponent<Animator>();
            modules.logoTransitionOut.animatorComponent.triggers["out"] = Clip("Logo Out", (0.5f, "OnSlidedOut"));
            modules.transitionBackToArcade = Prefab<Animator>("Transition Back To Arcade").gameObject;
            modules.transitionToAdventure = Prefab<Animator>("Transition To Adventure").gameObject;
            modules.transitionBackToArcadeOut = Prefab<Animator>("Transition Back To Arcade Out").gameObject;

            var storage = Prefab<Storage>("Characters");
            // rarities is indexed by each UniqueCharacter's integer value, so every value must lie
            // from 0 to 5. That gives three Regular, then two Rare, then one Epic.
            var rarities = new[] { CharacterRarity.Regular, CharacterRarity.Regular, CharacterRarity.Regular, CharacterRarity.Rare, CharacterRarity.Rare, CharacterRarity.Epic };
            foreach (UniqueCharacter character in System.Enum.GetValues(typeof(UniqueCharacter)))
            {
                // each chicken has its own model (stores) and avatar (rounds); the chick is won by following the game
                // on Facebook, the pirate by following it on Instagram
                var model = Prefab<ChickenModel>(character + " Model");
                model.meshRenderer = Add<MeshRenderer>("Mesh", model.gameObject);
                model.materialDefault = new Material { name = "Default" };
                model.materialHighlight = new Material { name = "Highlight" };
                model.materialGreyscale = new Material { name = "Greyscale" };
                // Only Pirate gets Instagram; every other character, social or not, is set to
                // Facebook.
                storage.characters.Add(new CharactersStoreKit
                {
                    uniqCharacter = character,
                    characterRarity = rarities[(int)character],
                    modelPrefab = model.gameObject,
                    avatarPrefab = character == UniqueCharacter.Classic ? avatar : MakeAvatar(character + " Avatar"),
                    isSocial = character == UniqueCharacter.Chick || character == UniqueCharacter.Pirate,
                    socialNetwork = character == UniqueCharacter.Pirate ? CharacterSocialNetwork.Instagram : CharacterSocialNetwork.Facebook
                });
            }
            // The store lives on its own Characters prefab, which the modules reference.
            modules.characters = storage.gameObject;
            return modules.gameObject;
        }

        static GameObject MakeDebriefHighscore()
        {
            var debrief = Prefab<DebriefHighscore>("Debrief Highscore");
            debrief.gameObject.AddComponent<Canvas>();
            debrief.highscoreAnimation = Add<Animation>("Highscore Animation", debrief.gameObject);
            // The highscore text and the ribbon both sit under the animated child, so that
            // animation moves them together.
            debrief.highscoreText = Add<TextMesh>("Highscore", debrief.highscoreAnimation.gameObject);
            debrief.scoreRibbonObject = Object("Score Ribbon", debrief.highscoreAnimation.gameObject);
            var align = debrief.gameObject.AddComponent<AlignWithTextMeshTwoPoint>();
            align.textMesh = debrief.highscoreText;
            align.leftTransform = Object("Ribbon Left", debrief.scoreRibbonObject).transform;
            align.rightTransform = Object("Ribbon Right", debrief.scoreRibbonObject).transform;
            // The aligner places the ribbon's two ends from the text mesh, with a character width
            // of 0.5 and an offset of 0.3.
            align.characterWidth = 0.5f;
            align.offset = 0.3f;
            debrief.scoreAlignComponent = align;
            debrief.spriteOfRedTape = Add<SpriteRenderer>("Red Tape", debrief.gameObject);
            // The red tape sprite is sized 6.35 by 1.2.
            debrief.spriteOfRedTape.size = new Vector2(6.35f, 1.2f);
            debrief.newRecordLabel = Object("New Record", debrief.gameObject);
            return debrief.gameObject;
        }

        static GameObject MakeRateApp()
        {
            var rate = Prefab<RateUsCanvasPopup>("Rate App");
            rate.eventSystemObject = Add<EventSystem>("EventSystem", rate.gameObject).gameObject;
            rate.animatedIconObject = Object("Icon", rate.gameObject);
            rate.messageLabelObject = Object("Message", rate.gameObject);
            rate.rateButtonObject = Object("Rate Button", rate.gameObject);
            rate.closeButtonObject = Object("Close Button", rate.gameObject);
            // The array has five slots, filled as children named Star 1 to Star 5.
            rate.stars = new GameObject[5];
            for (int i = 0; i < rate.stars.Length; i++) rate.stars[i] = Object("Star " + (i + 1), rate.gameObject);
            return rate.gameObject;
        }

        static GameObject MakeInstantiator()
        {
            var instantiator = Prefab<GameplayInstantiator>("Gameplay Instantiator");
            instantiator.modules = modulesPrefab;
            // The level start event is a fresh asset held only by the instantiator here.
            instantiator.onLevelStart = Asset<GameEvent>("On Level Start");

            var firstLoad = Asset<InstantiationSet>("First Load Set");
            // The set lists three managers in order: services, billing, then ads.
            firstLoad.items = new List<InstantiatedObject>
            {
                new InstantiatedObject { name = "Services Manager", gameObject = Prefab<ServicesManager>("Services Manager").gameObject },
                new InstantiatedObject { name = "Billing Manager", gameObject = Prefab<BillingManager>("Billing Manager").gameObject },
                new InstantiatedObject { name = "Ads Manager", gameObject = Prefab<AdsManager>("Ads Manager").gameObject }
            };
            instantiator.firstLoadSet = firstLoad;
            instantiator.analytics = Asset<InstantiationSet>("Analytics");
            // Analytics gets an empty list, not null.
            instantiator.analytics.items = new List<InstantiatedObject>();

            var title = Prefab("Game Title");
            title.AddComponent<RectTransform>();
            var gameTitle = title.AddComponent<GameTitle>();
            // GameTitle's parent is its own object, the one carrying the RectTransform and the
            // Animator.
            gameTitle.parent = title;
            gameTitle.animatorComponent = title.AddComponent<Animator>();
            gameTitle.animatorComponent.triggers["hide"] = Clip("Title Hide", (0.5f, "OnHide"));
            instantiator.gameTitleObject = title;

            instantiator.transitionController = Prefab<TransitionController>("Transition Controller").gameObject;
            instantiator.mobileUserControl = Prefab<MobileUserInput>("Mobile User Control").gameObject;
            instantiator.standaloneUserControl = Prefab<StandaloneUserInput>("Standalone User Control").gameObject;

            var procedures = Prefab<Procedures>("Procedures");
            // Procedures holds the level complete event and an editor slow-motion flag;
            // MakeTutorialAssets later wires its quality tweak to the arcade lose event.
            procedures.editorAlwaysSlomoAvailable = Asset<BoolParameter>("Editor Always Slomo Available");
            procedures.onLevelComplete = Asset<GameEvent>("On Level Complete");
            instantiator.procedures = procedures.gameObject;

            var handles = Prefab<Handles>("Handles");
            // Both slow-motion switches start enabled.
            handles.isCoinSlomoEnabled = Bool("Is Coin Slomo Enabled", true);
            handles.isDeathSlomoEnabled = Bool("Is Death Slomo Enabled", true);
            instantiator.handles = handles.gameObject;

            var particles = Prefab<Particles>("Particles");
            Children<ParticleSystem>(particles);
            instantiator.particles = particles.gameObject;

            instantiator.gameplayData = Prefab<GameplayData>("Gameplay Data").gameObject;
            instantiator.sceneController = Prefab("Scene Controller");
            instantiator.colorSwitcher = Prefab<ColorSwither>("Color Switcher").gameObject;
            instantiator.qualityController = Prefab<QualityController>("Quality Controller").gameObject;

            var coinsUI = Prefab<CoinsUIGameplay>("Coins UI");
            coinsUI.animatorComponent = coinsUI.gameObject.AddComponent<Animator>();
            // The coin counter starts showing "0".
            coinsUI.coinsText = Text("Coins", coinsUI.gameObject, "0");
            instantiator.coinsUIObject = coinsUI.gameObject;

            instantiator.audioController = MakeAudioController();

            var scores = Prefab<ScoresUI>("Scores UI");
            scores.scoreLabel = Text("Score", scores.gameObject, "0");
            scores.animatorComponent = scores.gameObject.AddComponent<Animator>();
            // The summary is a separate prefab with its own Score and Best labels, distinct from
            // the live score label above.
            scores.summaryPrefab = Prefab("Scores Summary");
            Text("Score", scores.summaryPrefab);
            Text("Best", scores.summaryPrefab);
            instantiator.scoresUIObject = scores.gameObject;

            instantiator.tapAdviceObject = Prefab("Tap Advice");

            var hud = Prefab<GameplayHUDCanvas>("HUD Canvas");
            hud.gameObject.AddComponent<Canvas>();
            // The HUD exposes five named anchor points as children of its canvas.
            hud.leftTopPoint = Object("Left Top", hud.gameObject).transform;
            hud.middleTopPoint = Object("Middle Top", hud.gameObject).transform;
            hud.rightTopPoint = Object("Right Top", hud.gameObject).transform;
            hud.centerPoint = Object("Center", hud.gameObject).transform;
            hud.staticTopMiddle = Object("Static Top Middle", hud.gameObject).transform;
            instantiator.HudCanvas = hud.gameObject;

            instantiator.characterSlowdownCircle = Prefab<CharacterSlowdownAnimation>("Slowdown Circle").gameObject;
            // The slowdown circle's entry clip names OnAnimationFinished at 0.5.
            instantiator.characterSlowdownCircle.AddComponent<Animator>().entry = Clip("Slowdown Circle", (0.5f, "OnAnimationFinished"));
            instantiator.gameplayMenuButton = Prefab<GameplayMenuButton>("Menu Button").gameObject;
            instantiator.everydayCollectingChallenge = Prefab<CollectingChallenge>("Everyday Challenge").gameObject;
            return instantiator.gameObject;
        }

        static GameObject MakeAudioController()
        {
            var audio = Prefab<AudioController>("AudioController");
            audio._mainListener = audio.gameObject.AddComponent<AudioListener>();
            // Children and Clips must come before the next two lines, which set clips on
            // gameplayAmbientSource and gameplayTrampolineSource.
            Children<AudioSource>(audio);
            Clips(audio);
            audio.gameplayAmbientSource.clip = new AudioClip { name = "Ambient" };
            audio.gameplayTrampolineSource.clip = new AudioClip { name = "Trampoline" };
            var sounds = new List<Sound>();
            // Each of the three music names becomes a looping Music sound at volume 1 and pitch 1,
            // with one clip of the same name.
            foreach (var music in new[] { "MusicTitle", "MusicDynamic", "MusicGameplay" })
                sounds.Add(new Sound { name = music, clip = new[] { new AudioClip { name = music } }, soundType = SoundType.Music, volume = 1, pitch = 1, loop = true });
            audio.sounds = sounds.ToArray();
            return audio.gameObject;
        }

        /// <summary>
        /// Float, Int and Bool wrap a value in a named parameter asset. Components share such an
        /// asset by reference rather than each holding the number.
        /// </summary>
        internal static FloatParameter Float(string name, float value)
        {
            var parameter = Asset<FloatParameter>(name);
            parameter.value = value;
            return parameter;
        }

        internal static IntParameter Int(string name, int value)
        {
            var parameter = Asset<IntParameter>(name);
            parameter.value = value;
            return parameter;
        }

        internal static BoolParameter Bool(string name, bool value)
        {
            var parameter = Asset<BoolParameter>(name);
            parameter.value = value;
            return parameter;
        }
    }
}
