/*
 * Builds the endless debriefing scene each time it is registered and loaded, and builds the
 * scene's shared prefabs only on the first build. BuildScene creates the camera, the transition
 * controller and one Button3DManager first, then the debriefing buttons, the cup progress bar and
 * the coins label, each with the child objects, sprites and animator clips it needs. Button is the
 * helper that ties a Button3DEmpty to a manager by name; the gambling machine scene also uses it.
 * The cup sprite array is sized from ArcadeCupSequence.cups, and the progress bar and the
 * rewarding cup popup share the same array.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using static Host.Build;

namespace Host
{
    // The arcade mode's fullscreen debriefing: the replay, audio and leaderboard buttons (3D buttons under their
    // manager), the cup progress bar, the coins label with its button, and the prefabs of the rewarding cup popup
    // and the 3D rate-us popup. Art and sound are blank.
    public static class EndlessDebrief
    {
        public const string Name = "Debrief_Endless_Fullscreen";

        public static void Register() => Player.RegisterScene(Name, BuildScene);

        // the prefabs the scene holds, made once
        public static RewardingCupPopup rewardingCupPopup;
        public static RateUsPopup rateUsPopup;
        static Sprite[] cupSprites;

        static void BuildScene()
        {
            // MakeAssets sets both popups and cupSprites together, so checking one of them is
            // enough. Later builds reuse the same prefabs and sprite array.
            if (rewardingCupPopup == null) MakeAssets();

            var camera = MainCamera();

            Object("Transition Controller").AddComponent<TransitionController>();

            // The manager must exist before any Button call, because each button stores
            // manager.name.
            var manager = Add<Button3DManager>("Buttons Manager", null);
            manager.cameraForProjection = camera;

            var debriefing = Add<DebriefingButtons>("Debriefing Buttons", null);
            debriefing.buttonsManagerObject = manager.gameObject;
            debriefing.intervalBetweenButtons = 0.2f;
            // The audio button is made on its own because its SpriteRenderer is also needed for
            // the on/off sprites. It is placed in the middle of the list below.
            var audio = Button("Audio Button", debriefing.gameObject, new Vector3(0, -3, 0), manager, debriefing.OnAudioButton);
            debriefing.audioButtonSpriteRenderer = audio.gameObject.AddComponent<SpriteRenderer>();
            debriefing.audioEnabledSprite = new Sprite { name = "Audio On" };
            debriefing.audioDisabledSprite = new Sprite { name = "Audio Off" };
            // The list runs left to right along y = -3, at x = -1.5, 0 and 1.5.
            debriefing.buttons = new List<GameObject>
            {
                Button("Replay Button", debriefing.gameObject, new Vector3(-1.5f, -3, 0), manager, debriefing.OnReplayButton).gameObject,
                audio.gameObject,
                Button("Leaderboard Button", debriefing.gameObject, new Vector3(1.5f, -3, 0), manager, debriefing.OnLeaderboardButton).gameObject
            };

            var bar = Add<DebriefingArcadeCupProgressbar>("Cup Progressbar", null);
            bar.transform.position = new Vector3(-2, 1, 0);
            bar.animatorComponent = bar.gameObject.AddComponent<Animator>();
            // The entry clip fires OnFadedIn at 0.5 s. The "achievement" trigger clip has no
            // events.
            bar.animatorComponent.entry = Clip("Cup Progressbar Fade In", (0.5f, "OnFadedIn"));
            bar.animatorComponent.triggers["achievement"] = Clip("Cup Achievement");
            bar.currentCupLabel = Add<TextMesh>("Current Cup Score", bar.gameObject);
            bar.nextCupLabel = Add<TextMesh>("Next Cup Score", bar.gameObject);
            bar.progressTransform = Object("Progress", bar.gameObject).transform;
            // The bar spans from Progress at the local origin to End Point at local x = 4.
            bar.endPointTransform = Object("End Point", bar.gameObject, new Vector3(4, 0, 0)).transform;
            bar.particles = Add<ParticleSystem>("Cup Particles", bar.gameObject);
            // This is the same array the rewarding cup popup gets, so a cup index means the same
            // sprite in both.
            bar.cupSprites = cupSprites;
            bar.currentCup = Add<SpriteRenderer>("Current Cup", bar.gameObject);
            bar.nextCup = Add<SpriteRenderer>("Next Cup", bar.gameObject);

            var coins = Add<DebriefingCoinsLabel>("Coins Label", null);
            coins.transform.position = new Vector3(1.5f, 4, 0);
            coins.coinsLabel = Add<TextMesh>("Coins", coins.gameObject);
            // The returned button is not kept. It sits at the coins label's origin and calls
            // OnCoinsButton.
            Button("Coins Button", coins.gameObject, Vector3.zero, manager, coins.OnCoinsButton);
        }

        // a 3D button that its manager finds by name and that calls the action when released on it
        internal static Button3D Button(string name, GameObject parent, Vector3 position, Button3DManager manager, UnityAction action)
        {
            var button = Add<Button3DEmpty>(name, parent);
            button.transform.localPosition = position;
            // 0.6 x 0.6 is the default hit area. Callers can widen it afterwards, as the play
            // button does (1.5 x 0.75).
            button.bounds = new Vector2(0.6f, 0.6f);
            button.isActive = true;
            // The button is linked to its manager by name, not by reference, so a renamed manager
            // loses its buttons.
            button.managerName = manager.name;
            button.someEvent.AddListener(action);
            return button;
        }

        static void MakeAssets()
        {
            // One sprite per cup threshold gives six sprites, "Cup 0" to "Cup 5". Every index that
            // GetCupForHighscore returns therefore has a sprite.
            cupSprites = new Sprite[ArcadeCupSequence.cups.Length];
            for (int i = 0; i < cupSprites.Length; i++) cupSprites[i] = new Sprite { name = "Cup " + i };

            rewardingCupPopup = Prefab<RewardingCupPopup>("Rewarding Cup Popup");
            rewardingCupPopup.cupSprites = cupSprites;
            rewardingCupPopup.cupAnimationComponent = rewardingCupPopup.gameObject.AddComponent<Animation>();
            // The clip is registered under its own name and fires OnFadedOut at 0.5 s.
            rewardingCupPopup.cupAnimationComponent.AddClip(Clip("RewardingCupFadeout", (0.5f, "OnFadedOut")), "RewardingCupFadeout");
            rewardingCupPopup.animatedIconObject = Object("Icon", rewardingCupPopup.gameObject);
            rewardingCupPopup.messageLabelObject = Object("Message", rewardingCupPopup.gameObject);
            rewardingCupPopup.closeButtonObject = Object("Close Button", rewardingCupPopup.gameObject);
            rewardingCupPopup.cupSprite = Add<UnityEngine.UI.Image>("Cup", rewardingCupPopup.animatedIconObject);

            rateUsPopup = Prefab<RateUsPopup>("Rate Us Popup");
            var popup = rateUsPopup.gameObject;
            // The popup carries its own manager as a child. Its rate and cancel buttons register
            // with that manager, not with the scene's.
            var manager = Add<Button3DManager>("Rate Us Buttons Manager", popup);
            rateUsPopup.buttonInputManager = manager;
            rateUsPopup.objOfStar = new GameObject[5];
            // Star i is placed at x = i - 2, so the five stars sit at -2, -1, 0, 1 and 2, at y =
            // 1.
            for (int i = 0; i < 5; i++) rateUsPopup.objOfStar[i] = Object("Star " + (i + 1), popup, new Vector3(i - 2, 1, 0));
            rateUsPopup.objOfRateButton = Button("Rate Button", popup, new Vector3(-1.5f, -2, 0), manager, rateUsPopup.OnRatePressed).gameObject;
            rateUsPopup.objOfCancelButton = Button("Cancel Button", popup, new Vector3(1.5f, -2, 0), manager, rateUsPopup.OnCancelPressed).gameObject;
            rateUsPopup.faderAnimatorController = Add<Animator>("Fader", popup);
            rateUsPopup.characterAnimatorController = Add<Animator>("Character", popup);
            rateUsPopup._offerScaleAnimation = Add<Animation>("Offer", popup);
            rateUsPopup._descriptionScaleAnimation = Add<Animation>("Description", popup);
            // The offer and description text objects are the same objects that carry the scale
            // animations.
            rateUsPopup.objOfOfferText = rateUsPopup._offerScaleAnimation.gameObject;
            rateUsPopup.objOfDescriptionText = rateUsPopup._descriptionScaleAnimation.gameObject;
        }
    }
}
