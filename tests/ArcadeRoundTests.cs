/*
 * Plays arcade rounds through scripted input commands and checks the score, coins, saved best,
 * slow motion, jump timing and the menus that follow a loss. Each test drives the game with Run
 * commands and a few direct calls such as WarpTime or AddScore. It then reads the results from
 * GameplayData, UI labels and the level's saved data. Start() is called partway through some tests
 * to check which values come back from saved data.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ArcadeRoundTests : Game
    {
        static int Score => GameplayData.instance.GetScore();
        /// <summary>
        /// Reads the first Text under the named object; GameObject.Find returns null for a missing
        /// or inactive object, so the lookup then throws instead of giving an empty string.
        /// </summary>
        static string Label(string name) => GameObject.Find(name).GetComponentsInChildren<UnityEngine.UI.Text>()[0].text;

        [Fact]
        public void RoundIsPlayedLostAndItsBestComesBack()
        {
            Assert.Equal(MonoEnumState.First, MonoInitializator.instance.statement);
            Assert.NotNull(GameObject.Find("Game Title(Clone)"));

            // Two taps half a second apart after touching the ground make two jumps, so the score
            // and its label both read 2.
            Run("collide Ground", "tap", "wait 0.5", "tap", "wait 0.5");
            Assert.Equal(2, Score);
            Assert.Equal("2", Label("Scores UI(Clone)"));

            Run("trigger Coin 1");
            Assert.Equal("1", Label("Coins UI(Clone)"));

            Run("collide Saw", "wait 6");
            Assert.False(GameplayData.instance.isHeroAlive);
            // The best of 2 is read back from the file named in the level summary, not from
            // memory.
            Assert.Equal("2", EndlessLevelSerializableData.Load(LevelSummaryMessage.instance.summary.filename).highscore);
            Assert.NotNull(GameObject.Find("Rate App(Clone)"));
            Assert.Null(GameObject.Find("Navigation Menu(Clone)"));
            Run("send Rate App(Clone) OnCloseButton");
            Assert.NotNull(GameObject.Find("Navigation Menu(Clone)"));
            // A tap while the navigation menu is up adds no jump, so the score stays 2.
            Run("tap");
            Assert.Equal(2, Score);

            Start();
            Assert.Equal("1", Label("Coins UI(Clone)"));
            Assert.Equal("2", Label("Title Highscore(Clone)"));
            // This round reaches only 1, below the saved 2, so no highscore debrief appears, but
            // the navigation menu still does.
            Run("collide Ground", "tap", "collide Saw", "wait 3");
            Assert.Equal("1", Label("Scores Summary(Clone)"));
            Assert.Null(GameObject.Find("Debrief Highscore(Clone)"));
            Assert.NotNull(GameObject.Find("Navigation Menu(Clone)"));

            // Restarting through Procedures moves the initializer's state from First to Next, and
            // the new round counts from zero again.
            Run("send Procedures Restart_Level", "wait 0.1");
            Assert.Equal(MonoEnumState.Next, MonoInitializator.instance.statement);
            Run("collide Ground", "tap");
            Assert.Equal(1, Score);
        }

        [Fact]
        public void ScoreAboveTheTapsCountsNothing()
        {
            Run("collide Ground", "tap");
            // The 5 is added directly, outside any jump, after one tap; the lose scenario still
            // records 0 for the round and the saved best is "0".
            Procedures.instance.AddScore(5);
            Run("collide Saw", "wait 3");
            Assert.Equal(0, Find<ArcadeLoseScenario>().lastRoundScore.value);
            Assert.Equal("0", EndlessLevelSerializableData.Load(LevelSummaryMessage.instance.summary.filename).highscore);
        }

        [Fact]
        public void SlowMotionComesOnlyTwentySecondsAfterTheLastOne()
        {
            // WarpTime(0.3f) brings the time scale to 0.2 within 0.3 s and back to 1 after 2 s
            // more.
            Procedures.instance.WarpTime(0.3f);
            Run("wait 0.3");
            Assert.Equal(0.2f, Time.timeScale);
            Run("wait 2");
            Assert.Equal(1f, Time.timeScale);

            // A second call right after the first slow motion is ignored.
            Procedures.instance.WarpTime(0.3f);
            Run("wait 0.3");
            Assert.Equal(1f, Time.timeScale);

            // After a further 20 s the same call slows time again.
            Run("wait 20");
            Procedures.instance.WarpTime(0.3f);
            Run("wait 0.3");
            Assert.Equal(0.2f, Time.timeScale);
        }

        [Fact]
        public void JumpAskedTooSoonWaitsAFifthOfASecond()
        {
            // Two taps in a row on the ground: the first jumps at once, and the second is held and
            // jumps 0.2 s later, making 2.
            Run("collide Ground", "tap", "tap");
            Assert.Equal(1, Score);
            Run("wait 0.2");
            Assert.Equal(2, Score);

            // An air tap 0.4 s before landing is dropped, so the landing adds no jump.
            Run("leave Ground", "wait 0.5", "tap", "wait 0.3", "collide Ground", "wait 0.1");
            Assert.Equal(2, Score);

            // A tap just before landing is kept and jumps within 0.2 s of touching the ground,
            // making 3.
            Run("leave Ground", "tap", "collide Ground", "wait 0.2");
            Assert.Equal(3, Score);

            // Even with the audio controller's object destroyed, a jump still scores, taking the
            // total to 4.
            Object.Destroy(AudioController.instance.gameObject);
            Run("wait 0.5", "tap");
            Assert.Equal(4, Score);
        }
    

        [Fact]
        public void TitleGoesAwayAfterTheFirstJumpsHideAnimation()
        {
            Run("collide Ground", "tap");
            Assert.NotNull(GameObject.Find("Game Title(Clone)"));
            Run("wait 0.6");
            Assert.Null(GameObject.Find("Game Title(Clone)"));
        }

        [Fact]
        public void EscapeClosesTheNavigationMenuAfterItsAnimation()
        {
            // After losing and closing the rate prompt, the navigation menu is up and the mobile
            // controls are absent.
            Run("collide Ground", "tap", "collide Saw", "wait 6", "send Rate App(Clone) OnCloseButton", "wait 0.1");
            Assert.NotNull(GameObject.Find("Navigation Menu(Clone)"));
            Assert.Null(GameObject.Find("Mobile User Control"));
            // Escape starts closing the menu, which stays until its animation ends; the mobile
            // controls then return.
            Run("key Escape");
            Assert.NotNull(GameObject.Find("Navigation Menu(Clone)"));
            Run("wait 0.5");
            Assert.Null(GameObject.Find("Navigation Menu(Clone)"));
            Assert.NotNull(GameObject.Find("Mobile User Control"));
        }
    

        [Fact]
        public void ChickenCarriedPastAPatternsTriggerBringsTheNextPatternAheadWithItsTakenCoinBack()
        {
            var first = GameObject.Find("Pattern");
            var coin = first.GetComponentsInChildren<CollectableCoin>()[0].gameObject;
            // Carrying the chicken past the trigger places a copy of the pattern at x 30, and the
            // taken coin stays off.
            Run("collide Ground", "tap", "trigger Coin 1", "move 20 1");
            Assert.Equal(30, GameObject.Find("Pattern(Clone)").transform.position.x);
            Assert.False(coin.activeSelf);
            // Moving on brings the first pattern ahead to x 60 with its coin active again.
            Run("move 50 1");
            Assert.Equal(60, first.transform.position.x);
            Assert.True(coin.activeSelf);
        }
    

        [Fact]
        public void TrampolineContactScoresAJump()
        {
            // One tap gives 1, and landing on the trampoline after leaving the ground counts as a
            // second jump.
            Run("collide Ground", "tap", "leave Ground", "wait 0.5", "collide Trampoline");
            Assert.Equal(2, Score);
        }

        [Fact]
        public void EverydayChallengeCompletedOverRoundsShowsItsPopupAndItsCloseReachesTheNavigationMenu()
        {
            // The rate prompt appears only after round 1. The navigation menu shows after rounds 1
            // and 2, but not after round 3, when the challenge popup is up.
            for (int round = 1; round <= 3; round++)
            {
                if (round > 1) Run("send Procedures Restart_Level", "wait 0.1");
                Run("collide Ground", "tap", "trigger Everyday Item", "collide Saw", "wait 6");
                if (round == 1) Run("send Rate App(Clone) OnCloseButton");
                Assert.Equal(round < 3, GameObject.Find("Navigation Menu(Clone)") != null);
            }
            Assert.NotNull(GameObject.Find("Collecting Challenge Popup(Clone)"));
            // Closing the challenge popup and waiting 1 s brings up the navigation menu.
            Run("send Collecting Challenge Popup(Clone) OnCloseButton", "wait 1");
            Assert.NotNull(GameObject.Find("Navigation Menu(Clone)"));
        }
    }
}
