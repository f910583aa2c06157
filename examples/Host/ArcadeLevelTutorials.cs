using CylaLin;
using CylaLin.GameEvents;
using CylaLin.GameEvents.Internal;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    // The arcade level's labels in the region language, its quality optimizers, the player's experience and
    // the patterns' difficulty, the arcade tutorials and the highscore debriefing's store ribbon.
    public static partial class ArcadeLevel
    {
        // the font of the Chinese, Japanese and Korean texts, made again after the engine forgets its assets
        static Font font;
        static Font cjkFont => font != null ? font : font = new Font { name = "CJK Font", material = new Material { name = "CJK Font Material" } };

        // a label whose text, size and font follow the region language; the first text is what it holds before that
        internal static TextBasedOnRegion RegionLabel(Component label, params (RegionLanguage language, string text)[] texts)
        {
            var region = label.gameObject.AddComponent<TextBasedOnRegion>();
            region.text = label as Text;
            region.textmesh = label as TextMesh;
            region.localizedText = new LocalizedText[texts.Length];
            for (int i = 0; i < texts.Length; i++)
            {
                var item = new LocalizedText(texts[i].language, 1) { text = texts[i].text };
                if (texts[i].language == RegionLanguage.EasyChinese || texts[i].language == RegionLanguage.ChineseTraditional) item.font = cjkFont;
                region.localizedText[i] = item;
            }
            string shown = texts[0].text.Replace("newline", "\n");
            if (label is Text text) text.text = shown;
            if (label is TextMesh mesh) mesh.text = shown;
            return region;
        }

        // a GameEvent listener on the owner, as a scene wires one
        internal static EventListener Listener(GameObject owner, GameEvent gameEvent, UnityAction response)
        {
            var listener = owner.AddComponent<EventListener>();
            listener.gameEvent = gameEvent;
            listener.responce.AddListener(response);
            return listener;
        }

        // prefabs: what the level's prefabs hold for languages, quality, experience and the store link
        static void MakeTutorialAssets()
        {
            var instantiator = instantiatorPrefab.GetComponent<GameplayInstantiator>();
            var lose = modulesPrefab.GetComponent<Modules>().arcadeLoseScenario.GetComponent<ArcadeLoseScenario>();

            onExperienceCached = Asset<GameEvent>("On Experience Cached");

            // the round's end tweaks the quality level
            var procedures = instantiator.procedures.GetComponent<Procedures>();
            Listener(procedures.gameObject, lose.onArcadeLose, procedures.TweakQualityLevel);

            // the tap advice speaks the region language, its finger after the text
            var advice = instantiator.tapAdviceObject;
            var adviceText = Add<TextMesh>("Tap Advice Text", advice);
            adviceText.gameObject.AddComponent<MeshRenderer>();
            var align = advice.AddComponent<AlignObjectWithTextMesh>();
            align.textMesh = adviceText;
            align.objectTransform = Object("Finger", advice).transform;
            align.characterWidth = 0.3f;
            align.offset = 0.5f;
            RegionLabel(adviceText,
                (RegionLanguage.English, "TAP newline TO JUMP"),
                (RegionLanguage.Russian, "НАЖМИ newline ДЛЯ ПРЫЖКА"),
                (RegionLanguage.ChineseTraditional, "點擊 newline 跳躍"),
                (RegionLanguage.EasyChinese, "点击 newline 跳跃")).postprocess.AddListener(align.Align);

            // the title's logo of each language
            var title = instantiator.gameTitleObject;
            var logos = title.AddComponent<RegionBasedGameObject>();
            var languages = (RegionLanguage[])System.Enum.GetValues(typeof(RegionLanguage));
            logos.objects = new RegionGameObject[languages.Length];
            for (int i = 0; i < languages.Length; i++)
                logos.objects[i] = new RegionGameObject { name = languages[i].ToString(), language = languages[i], gameObject = Object("Logo " + languages[i], title) };

            // the chicken's avatar and the coins as the quality level allows
            var avatar = characterPrefab.GetComponent<PlayableCharacter>().defaultAvatar;
            var avatarOptimizer = avatar.gameObject.AddComponent<AvatarOptimizer>();
            avatarOptimizer.avatarElements = new[] { avatar.GetComponent<ChickenAvatar>().body.AddComponent<MeshRenderer>() };
            avatarOptimizer.skinnedElements = new SkinnedMeshRenderer[0];
            avatarOptimizer.shadowBox = Object("Shadow Box", avatar.gameObject);
            var coinHigh = new Material { name = "Coin High" };
            var coinLow = new Material { name = "Coin Low" };
            foreach (var coin in patternPrefab.GetComponentsInChildren<CollectableCoin>(true))
            {
                var optimizer = coin.gameObject.AddComponent<CoinOptimizer>();
                optimizer.coin = coin.gameObject.AddComponent<MeshRenderer>();
                optimizer.materialHigh = coinHigh;
                optimizer.materialLow = coinLow;
            }

            // the pattern's obstacles for the player's experience
            var difficulty = patternPrefab.AddComponent<ArcadePatternDifficulty>();
            difficulty.playerExperience = lose.playerExperience;
            difficulty.isArcadeDecoratorEnabled = Bool("Is Arcade Decorator Enabled", false);
            var easy = Obstacle("Easy Obstacle");
            var normal = Obstacle("Normal Obstacle");
            var hard = Obstacle("Hard Obstacle");
            difficulty.easy = new DifficultySet { showList = new() { easy }, hideList = new() { normal, hard } };
            difficulty.normal = new DifficultySet { showList = new() { normal }, hideList = new() { easy, hard } };
            difficulty.hard = new DifficultySet { showList = new() { hard }, hideList = new() { easy, normal } };

            // the highscore debriefing's ribbon leads to the app's store page
            Add<HighscoreDebriefAdsRibbon>("Ads Ribbon", modulesPrefab.GetComponent<Modules>().debriefHighscore);
        }

        static GameObject Obstacle(string name)
        {
            var obstacle = Object(name, patternPrefab, new Vector3(15, 0.5f, 0));
            obstacle.layer = 17;
            obstacle.AddComponent<BoxCollider>();
            obstacle.SetActive(false);
            return obstacle;
        }

        // scene objects: the player's experience, the tutorials, the level's meshes as the quality level allows
        static void BuildTutorials()
        {
            var lose = modulesPrefab.GetComponent<Modules>().arcadeLoseScenario.GetComponent<ArcadeLoseScenario>();
            var experience = Object("Player Experience").AddComponent<PlayerExperience>();
            experience.playerExperience = lose.playerExperience;
            experience.onExperienceCached = onExperienceCached;
            Listener(experience.gameObject, lose.eventOnExperienceGet, experience.OnGettingExperience);

            var ground = GameObject.Find("Ground");
            ground.AddComponent<LevelMeshOptimizer>().meshRenders = new[] { ground.AddComponent<MeshRenderer>() };
            var sawMesh = GameObject.Find("Saw Mesh");
            var sawOptimizer = sawMesh.AddComponent<MaterialAndShadowsOptimizer>();
            sawOptimizer.meshRenderer = new[] { sawMesh.AddComponent<MeshRenderer>() };
            var sawLow = new RendererQualityLevel { material = new Material { name = "Saw Low" } };
            var sawHigh = new RendererQualityLevel { material = new Material { name = "Saw High" }, castShadows = true, recieveShadows = true };
            sawOptimizer.fastest = sawOptimizer.fast = sawOptimizer.simple = sawLow;
            sawOptimizer.good = sawOptimizer.beautiful = sawOptimizer.fantastic = sawHigh;

            // time slows down where the chicken enters, with an advice; a slowdown after the first jump ends it
            var slowdown = Object("Slowdown Tutorial", null, new Vector3(8, 2, 0));
            slowdown.layer = 21;
            slowdown.AddComponent<BoxCollider>();
            var tutorial = slowdown.AddComponent<ArcadeSlowdownTutorial>();
            var adviceLabel = Text("Slowdown Advice", slowdown);
            RegionLabel(adviceLabel,
                (RegionLanguage.English, "TAP THE LEFT SIDE newline TO SLOW DOWN"),
                (RegionLanguage.Russian, "НАЖМИ СЛЕВА, newline ЧТОБЫ ЗАМЕДЛИТЬСЯ"),
                (RegionLanguage.ChineseTraditional, "點擊左側 newline 減速"),
                (RegionLanguage.EasyChinese, "点击左侧 newline 减速"));
            tutorial.adviceLabel = adviceLabel.gameObject;
            tutorial.adviceLabel.SetActive(false);
            var events = slowdown.AddComponent<MultiEventListener>();
            events.events = new System.Collections.Generic.List<CylaLin.GameEvents.Internal.Event>
            {
                Response(onPlayerJump, tutorial.OnPlayerFirstJump),
                Response(onPlayerSlowdown, tutorial.OnPlayerSlowdown)
            };

            // jumps made one after another inside its zone bring a message, which hides after the jumps it counts
            var spam = Object("Jump Spam Zone", null, new Vector3(12, 2, 0));
            spam.layer = 21;
            spam.AddComponent<BoxCollider>();
            var detector = spam.AddComponent<JumpSpamingDetector>();
            detector.animator = spam.AddComponent<Animator>();
            detector.animator.triggers["hide"] = Clip("Jump Spam Message Hide", (0.3f, "HideMessage"));
            var message = Text("Jump Spam Message", spam);
            RegionLabel(message,
                (RegionLanguage.English, "NO NEED TO TAP SO OFTEN"),
                (RegionLanguage.Russian, "НЕ НУЖНО НАЖИМАТЬ ТАК ЧАСТО"));
            var fonts = message.gameObject.AddComponent<TextFontException>();
            fonts.textComponent = message;
            fonts.exceptions = new[]
            {
                new FontException { language = RegionLanguage.Japanese, font = cjkFont },
                new FontException { language = RegionLanguage.Korean, font = cjkFont }
            };
            detector.message = message.gameObject;
            detector.message.SetActive(false);
            Listener(spam, onPlayerJump, detector.OnPlayerJump);

            // the learning chicken: away while the title shows, back a moment after a jump
            var learning = Object("Arcade Learning Chicken").AddComponent<ArcadeLearningChicken>();
            learning.chickenObject = Object("Learning Chicken", learning.gameObject);
            learning.chickenObject.AddComponent<MeshRenderer>();
            Listener(learning.gameObject, onPlayerJump, learning.ShowChicken);
        }

        static GameEvent onExperienceCached;

        static CylaLin.GameEvents.Internal.Event Response(GameEvent gameEvent, UnityAction response)
        {
            var item = new CylaLin.GameEvents.Internal.Event { name = gameEvent.name, gameEvent = gameEvent, responce = new UnityEvent() };
            item.responce.AddListener(response);
            return item;
        }
    }
}
