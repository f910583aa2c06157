using CylaLin;
using UnityEngine;
using static Host.Build;

namespace Host
{
    // The calm phone tutorial: a question, the phone failing, then the answer with the phone succeeding;
    // the next button comes when the question's or the answer's time is out (events of the canvas's clips).
    public static class CalmPhoneTutorial
    {
        public const string Name = "CalmPhoneTutorial";

        public static void Register() => Player.RegisterScene(Name, BuildScene);

        static void BuildScene()
        {
            Object("Transition Controller").AddComponent<TransitionController>();

            var canvas = Object("Phone Tutorial");
            canvas.AddComponent<Canvas>();
            var master = canvas.AddComponent<PhoneTutorialMaster>();
            master.canvasAnimator = canvas.AddComponent<Animator>();
            master.canvasAnimator.entry = Clip("Question", (1.5f, "OnQuestionFadeout"), (3f, "OnQuestionTimeout"));
            master.canvasAnimator.triggers["answer"] = Clip("Answer", (2f, "OnAnswerTimeout"));
            master.phoneAnimator = Add<Animator>("Phone", canvas);
            master.phoneAnimator.triggers["fail"] = Clip("Phone Fail");
            master.phoneAnimator.triggers["success"] = Clip("Phone Success");

            master.nextButton = Object("Next Button", canvas);
            ArcadeLevel.RegionLabel(Text("Next", master.nextButton),
                (RegionLanguage.English, "NEXT"),
                (RegionLanguage.Russian, "ДАЛЕЕ"));
            master.nextButton.SetActive(false);
        }
    }
}
