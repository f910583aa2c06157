/*
 * Builds each adventure level's scene on top of the arcade round, and the full-screen debriefing
 * shown after a level is finished. Register binds every level name that the passable levels
 * registry lists to one BuildScene, so all levels get the same layout. BuildScene makes the shared
 * prefabs and the level-start event on a first build, then adds the level's coins, finish, HUD and
 * instantiator, which refer to those shared objects. DebriefButtons is shared by the small
 * debriefing prefab and by PassableDebriefing's full-screen debriefing.
 */
using CylaLin.GameEvents;
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    // The adventure levels PassableLevel01 to 05: what the arcade level holds (chicken, ground, saw, modules,
    // gameplay instantiator), with the level's coins, its finish, the HUD with the small passable debriefing,
    // and the level progression bar that the instantiator makes in this mode.
    public static class AdventureLevel
    {
        /// <summary>
        /// Indexes run from 0 to GetLevelsLength() - 1, and each level's scene name gets the same
        /// builder.
        /// </summary>
        public static void Register()
        {
            for (int i = 0; i < PassableLevelsRegistry.GetLevelsLength(); i++)
                Player.RegisterScene(PassableLevelsRegistry.GetLevelByIndex(i), BuildScene);
        }

        /// <summary>
        /// Shared by every level build; MakeAssets sets them and BuildScene hands them to the HUD
        /// and the instantiator.
        /// </summary>
        static GameObject progressionBarPrefab, debriefLitePrefab;
        static GameEvent onLevelStart;

        static void BuildScene()
        {
            // MakeAssets sets the bar prefab together with the debriefing prefab and the event, so
            // this one check covers all three.
            if (progressionBarPrefab == null) MakeAssets();

            ArcadeLevel.BuildRound();

            var parameters = Object("Level").AddComponent<PassableParametersObject>();
            parameters.amountOfCoins = 3;
            // With three coins they sit at x = 5, 10 and 15, at height 2, under the Level object;
            // changing amountOfCoins changes how many are placed.
            for (int i = 1; i <= parameters.amountOfCoins; i++)
                ArcadeLevel.Coin("Coin " + i, parameters.gameObject, new Vector3(5 * i, 2, 0));

            var finish = Object("Finish", null, new Vector3(60, 1, 0));
            // Layer 21 is also the layer of the arcade tutorials' trigger zones.
            finish.layer = 21;
            finish.AddComponent<BoxCollider>();
            finish.AddComponent<FinishTrigger>().confettiParticles = Add<ParticleSystem>("Confetti", finish);

            var hud = Object("HUD").AddComponent<HUD>();
            hud.debriefingLitePivot = Object("Debriefing Pivot", hud.gameObject).transform;
            hud.prefabObDebriefPassableLite = debriefLitePrefab;

            // The instantiator gets the same event asset and bar prefab on every level, so all
            // levels share them.
            var instantiator = ArcadeLevel.AddInstantiator();
            instantiator.onLevelStart = onLevelStart;
            instantiator.levelProgressionBar = progressionBarPrefab;
        }

        static void MakeAssets()
        {
            onLevelStart = Asset<GameEvent>("On Level Start");

            var bar = Prefab<LevelProgressionBar>("Level Progression Bar");
            bar.progressionImage = Add<Image>("Progression", bar.gameObject);
            bar.progressionImage.type = Image.Type.Filled;
            bar.progressionValue = ArcadeLevel.Float("Level Progression", 0);
            bar.levelNumberLabel = Text("Level Number", bar.gameObject);
            progressionBarPrefab = bar.gameObject;

            var lite = Prefab<DebriefPassableLite>("Debrief Passable Lite");
            lite.animatorComponent = lite.gameObject.AddComponent<Animator>();
            lite.animatorComponent.triggers["show"] = Clip("Debrief Lite Show");
            lite.buttonsManagerObject = DebriefButtons(lite.gameObject, "Replay Button", "Audio Button").gameObject;
            debriefLitePrefab = lite.gameObject;
        }

        // the debriefings' buttons, shown one after another; their clicks call DebriefingButtons (OnReplayButton...)
        internal static DebriefingButtons DebriefButtons(GameObject parent, params string[] names)
        {
            var buttons = Add<DebriefingButtons>("Debrief Buttons", parent);
            foreach (var name in names) buttons.buttons.Add(Object(name, buttons.gameObject));
            // The last name gets the audio sprite renderer, so callers list the audio button last;
            // with no names the index is -1 and this throws.
            buttons.audioButtonSpriteRenderer = buttons.buttons[names.Length - 1].AddComponent<SpriteRenderer>();
            buttons.intervalBetweenButtons = 0.1f;
            // The manager object is the buttons' own object.
            buttons.buttonsManagerObject = buttons.gameObject;
            return buttons;
        }
    }

    // The debriefing of a finished adventure level: its stars, replay, next level and sound buttons.
    public static class PassableDebriefing
    {
        public const string Name = "Debrief_Passable_Fullscreen";

        public static void Register() => Player.RegisterScene(Name, BuildScene);

        static void BuildScene()
        {
            Object("Transition Controller").AddComponent<TransitionController>();
            var debriefing = Object("Debriefing").AddComponent<DebriefPassableFullscreen>();
            debriefing.stars = new GameObject[3];
            // The stars are named "Star 1" to "Star 3".
            for (int i = 0; i < debriefing.stars.Length; i++) debriefing.stars[i] = Object("Star " + (i + 1), debriefing.gameObject);
            AdventureLevel.DebriefButtons(debriefing.gameObject, "Replay Button", "Next Button", "Audio Button");
        }
    }
}
