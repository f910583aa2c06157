/*
 * Builds the gambling machine scene and runs its round as a chain of events rather than direct
 * calls. A press fans out to three listeners on the play button. The machine's clip events raise
 * onPresentDroped, onPresentFlied and onGiftShowed. The module's result feeds back into the
 * machine to start the flight. Each stage listens to the end of the stage before it, so the
 * listener wiring at the end of BuildScene is the round's sequence.
 */
using Gambling;
using UnityEngine;
using static Host.Build;

namespace Host
{
    // The gambling machine's scene: the coins label, the machine with its present, the 3D play button in the
    // middle of the screen (a tap presses it), the back button (send Gambling Manager OnBackButton), GameInit.
    // The play button pops down and starts the machine; its clips' events drop the present, which draws;
    // the result makes the present fly and open, then the play and back buttons come back.
    public static class GambleMachineScene
    {
        public const string Name = "GambleMachine";

        public static void Register() => Player.RegisterScene(Name, BuildScene);

        static void BuildScene()
        {
            MainCamera();
            Object("Transition Controller").AddComponent<TransitionController>();
            Object("GameInit").AddComponent<GameInit>();

            var manager = Object("Gambling Manager").AddComponent<GamblingManager>();
            manager.coinsLabel = Text("Coins", manager.gameObject);

            var module = Object("Gambling Module").AddComponent<GamblingModule>();

            var machine = Object("Gambling Machine", null, new Vector3(0, 2, 0)).AddComponent<GamblingMachine>();
            machine.pivotOfPresent = Object("Present", machine.gameObject).transform;
            machine.animatorComponent = machine.gameObject.AddComponent<Animator>();
            var triggers = machine.animatorComponent.triggers;
            // The present drops at 1.5 s, after the shaking (0.1 s to 1 s) and the door opening
            // (1.2 s). The module's Process therefore starts only once the door is open.
            triggers["action"] = Clip("Machine Action", (0.1f, "OnStartShaking"), (1f, "OnShakingComplete"),
                (1.2f, "OnOpeningDoor"), (1.3f, "OnMachineScreamWhenOpens"), (1.5f, "OnPresentDroped"));
            triggers["present"] = Clip("Present Flight", (0f, "OnPresentFlight"), (1f, "OnPresentFlied"));
            triggers["opening"] = Clip("Present Opening", (0f, "OnPresentOpen"), (0.8f, "OnGiftShowed"));

            var ui = Object("Gambling UI");
            var animation = ui.AddComponent<GamblingAnimation>();
            animation.uiAnimator = ui.AddComponent<Animator>();
            animation.buttonBack = Object("Back Button", ui);
            animation.punchHelper = Object("Punch Helper", ui);
            // The punch helper starts hidden.
            animation.punchHelper.SetActive(false);
            animation.presentParticles = Add<ParticleSystem>("Present Particles", machine.gameObject);
            animation.coinRespawnPoint = Object("Coin Respawn Point", machine.gameObject).transform;
            animation.refundedCoinPrefab = Prefab("Refunded Coin");

            var buttons = Object("Button3D Manager").AddComponent<Button3DManager>();
            // The button has no parent and sits at the world origin. Button adds ButtonPlayPopdown
            // as its first listener, so the popdown runs before the back button hides and the
            // machine starts.
            var play = EndlessDebrief.Button("Play Button", null, Vector3.zero, buttons, animation.ButtonPlayPopdown);
            play.bounds = new Vector2(1.5f, 0.75f);
            animation.buttonPlayAnimation = play.gameObject.AddComponent<Animation>();
            animation.buttonPlayAnimation.AddClip(Clip("Play Popdown"), "popdown");
            animation.buttonPlayAnimation.AddClip(Clip("Play Popup Long"), "popup_long");

            play.someEvent.AddListener(animation.ButtonBackHide);
            play.someEvent.AddListener(machine.PlayAction);
            machine.onPresentDroped.AddListener(animation.ButtonPlayHide);
            machine.onPresentDroped.AddListener(module.Process);
            // The lambda ignores the result's type and character and only starts the present's
            // flight.
            module.delegateGamblingResult.AddListener((type, character) => machine.PlayPresentFlight());
            machine.onPresentFlied.AddListener(machine.PlayPresentOpen);
            machine.onGiftShowed.AddListener(animation.BurstParticles);
            machine.onGiftShowed.AddListener(animation.ButtonPlayPopup);
            machine.onGiftShowed.AddListener(animation.ButtonBackShow);
            // PlayIdle is added last, so the machine returns to idle after the particles and both
            // buttons are restored.
            machine.onGiftShowed.AddListener(machine.PlayIdle);
        }
    }
}
