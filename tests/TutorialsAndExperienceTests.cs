/*
 * Checks tutorials and player experience across rounds. Rounds are driven by landing, taps a fixed
 * time apart, and a saw collision. Experience is read back from its save file after each round,
 * and the obstacles of the next round are checked by name. The other tests follow when time slows
 * down and when hints, the spam message, and the phone tutorial's Next button show or hide.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class TutorialsAndExperienceTests : Game
    {
        static bool Shown(string name) => GameObject.Find(name) != null;

        // a round of ten jumps, lost on the saw, then the next round
        void RoundOfTenJumps()
        {
            Run("collide Ground");
            // Taps 0.25 s apart make ten separate jumps.
            for (int i = 0; i < 10; i++) Run("tap", "wait 0.25");
            Run("collide Saw", "wait 6", "send Procedures Restart_Level", "wait 0.1");
        }

        [Fact]
        public void ExperienceOfARoundSetsTheNextRoundsDifficulty()
        {
            // Experience 3 is saved before Start, so the new session begins from it.
            PlayerExperienceData.Save(new PlayerExperienceData { experience = 3 });
            Start();
            RoundOfTenJumps();
            Assert.Equal(4, PlayerExperienceData.Load().experience);
            // One round takes 3 to 4, which still gives an easy obstacle. A second round reaches 5
            // and gives a normal one.
            Assert.True(Shown("Easy Obstacle"));
            Assert.False(Shown("Normal Obstacle"));

            RoundOfTenJumps();
            Assert.Equal(5, PlayerExperienceData.Load().experience);
            Assert.False(Shown("Easy Obstacle"));
            Assert.True(Shown("Normal Obstacle"));

            Run("collide Ground", "tap", "collide Saw", "wait 6");
            // A round of a single jump adds nothing and leaves experience at 5.
            Assert.Equal(5, PlayerExperienceData.Load().experience);
        }

        [Fact]
        public void ExperienceIsGivenOncePerRound()
        {
            Run("collide Ground");
            for (int i = 0; i < 10; i++) Run("tap", "wait 0.25");
            Run("collide Saw", "wait 1");
            // Raising the experience event again after the lose scenario has given experience
            // still leaves 1.
            Find<ArcadeLoseScenario>().eventOnExperienceGet.OnEvent();
            Assert.Equal(1, PlayerExperienceData.Load().experience);
        }

        [Fact]
        public void SlowdownTutorialSlowsTimeUntilASlowdownAfterTheFirstJump()
        {
            Run("collide Ground", "trigger Slowdown Tutorial", "wait 0.3");
            Assert.Equal(0.2f, Time.timeScale);
            Assert.True(Shown("Slowdown Advice"));
            Run("touch 100 960");
            // A touch before the first jump keeps time slowed at 0.2.
            Assert.Equal(0.2f, Time.timeScale);

            Run("tap", "wait 0.1", "touch 100 960");
            // Only after a jump does the slowdown touch return time to normal speed.
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void JumpSpamMessageShowsOnceInItsZoneAndHidesAfterTheCountedJumps()
        {
            Run("collide Ground", "tap", "wait 0.25");
            // A tap outside the zone does not show the message.
            Assert.False(Shown("Jump Spam Message"));
            Run("trigger Jump Spam Zone", "tap", "wait 0.25");
            Assert.True(Shown("Jump Spam Message"));
            Run("tap", "wait 0.25");
            Assert.True(Shown("Jump Spam Message"));
            Run("tap", "wait 0.4");
            // It stays for the second tap in the zone and is gone 0.4 s after the third.
            Assert.False(Shown("Jump Spam Message"));
            Run("tap", "wait 0.25");
            // Once hidden, it does not come back in the same round.
            Assert.False(Shown("Jump Spam Message"));
        }

        [Fact]
        public void LearningChickenHidesAtTheTitleAndComesBackAfterAJump()
        {
            Run("wait 0.1");
            Assert.False(Shown("Learning Chicken"));
            Run("collide Ground", "tap", "wait 0.3");
            // The chicken stays hidden 0.3 s after the first jump and shows by 0.5 s.
            Assert.False(Shown("Learning Chicken"));
            Run("wait 0.2");
            Assert.True(Shown("Learning Chicken"));

            Run("collide Saw", "wait 6", "send Procedures Restart_Level", "wait 0.1");
            // After a restart the chicken is shown at once.
            Assert.True(Shown("Learning Chicken"));
        }

        [Fact]
        public void PhoneTutorialShowsNextWhenTimeIsOutThenTheAnswerThenTheLevel()
        {
            Run("load CalmPhoneTutorial", "wait 2.5");
            Assert.False(Shown("Next Button"));
            Run("wait 1");
            // Next shows only between 2.5 s and 3.5 s after loading.
            Assert.True(Shown("Next Button"));

            Run("send Phone Tutorial OnNextButton");
            Assert.False(Shown("Next Button"));
            Run("wait 2.1");
            // After the first Next it comes back within 2.1 s. The second Next loads the arcade
            // level.
            Assert.True(Shown("Next Button"));

            Run("send Phone Tutorial OnNextButton", "wait 0.1");
            Assert.Equal(Host.ArcadeLevel.Name, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }
    }
}
