/*
 * Covers the endless debriefing: the new-best banner, when the rate prompt is scheduled, the
 * buttons and coins label, the cup progress bar, and the rewarding-cup and rate popups. It also
 * covers the audio controller's named sounds. Some tests play arcade rounds through Round, while
 * others load the debrief scene directly and instantiate its popups from EndlessDebrief. Saved
 * player statistics and the audio choice are read after Start() to check what persists.
 */
using System.Collections.Generic;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class DebriefingTests : Game
    {
        static bool Active(string name) => GameObject.Find(name) != null;
        /// <summary>
        /// The sprite's name is "Audio On" or "Audio Off".
        /// </summary>
        static string AudioSprite => Find<DebriefingButtons>().audioButtonSpriteRenderer.sprite.name;
        /// <summary>
        /// GetData runs on each access rather than being cached here.
        /// </summary>
        static StatisticsSerializableData Statistics => PlayerStatistics.GetData();

        // a round of that many jumps, a new best each time it is one more than before, lost on the saw
        void Round(int jumps)
        {
            Run("collide Ground");
            for (int i = 0; i < jumps; i++) Run("tap", "wait 0.3");
            Run("collide Saw", "wait 6", "send Rate App(Clone) OnCloseButton");
        }

        [Fact]
        public void HighscoreDebriefingShowsTheBestThenTheScenarioGoesOn()
        {
            Round(1);
            var debrief = Find<DebriefHighscore>();
            Assert.Equal("1", debrief.highscoreText.text);
            // A one-digit best gives a red tape 6.35 wide.
            Assert.Equal(6.35f, debrief.spriteOfRedTape.size.x);
            Assert.True(debrief.newRecordLabel.activeSelf);
            Assert.True(Active("Navigation Menu(Clone)"));

            // Three characters widen it to 8.21, 1.86 more for two extra characters.
            debrief.ConfigureAndAlignLabels("123");
            Assert.Equal(8.21f, debrief.spriteOfRedTape.size.x);
        }

        [Fact]
        public void RateUsIsAskedAfterANewBestOnlyWhenItsLaunchHasComeAndTheAppIsNotRated()
        {
            // Counting launches as the first one plus each Start(), the first best on launch 1
            // schedules the prompt at 1 + 2 = 3.
            Round(1);
            Assert.Equal(1 + 2, Statistics.RateAppShownAt);

            Start();
            // On launch 2 a new best, before launch 3, leaves the schedule at 3 and goes straight
            // to the menu.
            Round(2);
            Assert.Equal(3, Statistics.RateAppShownAt);
            Assert.True(Active("Navigation Menu(Clone)"));

            Start();
            Start();
            var rated = Statistics;
            // On launch 4 the app is marked rated, so a new best changes nothing.
            rated.IsAppRated = true;
            PlayerStatistics.Save(rated);
            Round(3);
            Assert.Equal(3, Statistics.RateAppShownAt);

            Start();
            rated = Statistics;
            // On launch 5, unrated again, the new best moves the schedule to 5 + 2 = 7.
            rated.IsAppRated = false;
            PlayerStatistics.Save(rated);
            Round(4);
            Assert.Equal(5 + 2, Statistics.RateAppShownAt);
        }

        [Fact]
        public void DebriefingButtonsAppearInTurnAndTheAudioChoiceIsKeptAcrossARestart()
        {
            // The buttons appear in turn: Replay by 0.1 s, Audio not yet, and the leaderboard
            // button by 0.5 s.
            Run("load " + EndlessDebrief.Name, "wait 0.1");
            Assert.True(Active("Replay Button"));
            Assert.False(Active("Audio Button"));
            Run("wait 0.4");
            Assert.True(Active("Leaderboard Button"));
            Assert.Equal("Audio On", AudioSprite);

            // The touch at 540, 384 hits the audio button, turning sound effects off and swapping
            // the sprite.
            Run("touch 540 384");
            Assert.False(AudioController.instance.IsSfxEnabled());
            Assert.Equal("Audio Off", AudioSprite);

            // After Start(), the UI buttons stay muted while the title music does not, so the
            // choice covers effects only.
            Start();
            Assert.True(AudioController.instance.uiButtonsSource.mute);
            Assert.False(AudioController.instance.FindSoundByName("MusicTitle").Source.mute);
            Run("load " + EndlessDebrief.Name, "wait 0.5");
            Assert.Equal("Audio Off", AudioSprite);
            Run("touch 540 384");
            Assert.True(AudioController.instance.IsSfxEnabled());
            Assert.False(AudioController.instance.uiButtonsSource.mute);

            // A touch at 828, 384 keeps the debrief scene, while one at 252, 384 loads the arcade
            // level.
            Run("touch 828 384");
            Assert.Equal(EndlessDebrief.Name, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Run("touch 252 384", "wait 0.1");
            Assert.Equal(ArcadeLevel.Name, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void CoinsLabelShowsTheSavedCoinsAndCountsUpInSteps()
        {
            CoinsStorage.instance.AddCoins(5);
            Run("load " + EndlessDebrief.Name, "wait 0.1");
            var label = Find<DebriefingCoinsLabel>();
            Assert.Equal("5", label.coinsLabel.text);
            // From 5, the label jumps one step of 3 to 8 at once and reaches 11 within 0.15 s.
            label.AddAnimated(11, 3);
            Assert.Equal("8", label.coinsLabel.text);
            Run("wait 0.15");
            Assert.Equal("11", label.coinsLabel.text);
        }

        [Fact]
        public void CupProgressFillsToTheScoresShareAndRewardsOnlyAtTheNextCup()
        {
            // The bar's x is (score - start) / (end - start) times 4. Here (16 - 10) / 15 x 4 =
            // 1.6, short of the cup, and (50 - 25) / 25 x 4 = 4, reaching it, which calls the
            // achievement callback instead of the plain one.
            foreach (var (start, end, score, x, achieved) in new[] { (10, 25, 16, 1.6f, false), (25, 50, 50, 4f, true) })
            {
                Run("load " + EndlessDebrief.Name);
                var bar = Find<DebriefingArcadeCupProgressbar>();
                var calls = new List<string>();
                bar.onProgressComplete = () => calls.Add("complete");
                bar.onProgressCompleteWithAchievement = () => calls.Add("achievement");
                bar.Initialize(start, end, score);
                Assert.Equal(start.ToString(), bar.currentCupLabel.text);
                Assert.Equal(end.ToString(), bar.nextCupLabel.text);
                // The next cup's index comes from the end score, and the current cup's sprite is
                // the one before it.
                int next = ArcadeCupSequence.GetCupForHighscore(end);
                Assert.Equal(next, bar.GetIndexOfNextCupSprite());
                Assert.Equal("Cup " + (next - 1), bar.currentCup.sprite.name);
                Assert.Equal("Cup " + next, bar.nextCup.sprite.name);

                Run("wait 2.5");
                // Compared to three decimal places.
                Assert.Equal(x, bar.progressTransform.localPosition.x, 3);
                Assert.Equal(new[] { achieved ? "achievement" : "complete" }, calls);
            }
        }

        [Fact]
        public void RewardingCupPopupShowsItsCupAndClosesOnce()
        {
            Run("load " + EndlessDebrief.Name);
            var popup = Object.Instantiate(EndlessDebrief.rewardingCupPopup);
            popup.SetCupSprite(3);
            Assert.Equal("Cup 3", popup.cupSprite.sprite.name);
            int closed = 0;
            popup.onDestroy = () => closed++;
            // At 0.4 s the icon shows without its message, and the close button appears by 1 s.
            Run("wait 0.4");
            Assert.True(popup.animatedIconObject.activeSelf);
            Assert.False(popup.messageLabelObject.activeSelf);
            Run("wait 0.6");
            Assert.True(popup.closeButtonObject.activeSelf);

            // A close followed by Escape counts one close, and the popup stays until its closing
            // animation ends.
            popup.OnCloseButton();
            Run("key Escape");
            Assert.Equal(1, closed);
            Assert.True(Active("Rewarding Cup Popup(Clone)"));
            Run("wait 0.5");
            Assert.False(Active("Rewarding Cup Popup(Clone)"));
        }

        [Fact]
        public void RateUsPopupShowsItsElementsInTurnAndClosesOnRate()
        {
            Run("load " + EndlessDebrief.Name);
            var popup = Object.Instantiate(EndlessDebrief.rateUsPopup);
            // The offer text shows by 0.1 s, the description later, and the cancel button by 1.3
            // s.
            Run("wait 0.1");
            Assert.True(popup.objOfOfferText.activeSelf);
            Assert.False(popup.objOfDescriptionText.activeSelf);
            Run("wait 1.2");
            Assert.True(popup.objOfCancelButton.activeSelf);

            // The touch at 252, 576 hits the rate button, which hides; the popup closes within 0.7
            // s.
            Run("touch 252 576");
            Assert.False(popup.objOfRateButton.activeSelf);
            Assert.True(Active("Rate Us Popup(Clone)"));
            Run("wait 0.7");
            Assert.False(Active("Rate Us Popup(Clone)"));
        }

        [Fact]
        public void NamedSoundsPlayStopAndFadeOutAndAMissingNameIsOnlyReported()
        {
            var audio = AudioController.instance;
            audio.Play("MusicTitle");
            Assert.True(audio.IsPlaying("MusicTitle"));
            // A fade-out stops the music within 2.1 s, while Stop ends a sound at once.
            audio.FadeOutSound("MusicTitle");
            Run("wait 2.1");
            Assert.False(audio.IsPlaying("MusicTitle"));

            audio.Play("MusicGameplay");
            audio.Stop("MusicGameplay");
            Assert.False(audio.IsPlaying("MusicGameplay"));

            // An unknown name makes Play, Stop and FadeOutSound throw nothing, and it is never
            // playing.
            audio.Play("Missing");
            audio.Stop("Missing");
            audio.FadeOutSound("Missing");
            Assert.False(audio.IsPlaying("Missing"));

            // Turning music off mutes the music after Start() while UI sounds stay on.
            audio.ConfigureMusic(false);
            Start();
            Assert.True(AudioController.instance.FindSoundByName("MusicTitle").Source.mute);
            Assert.False(AudioController.instance.uiButtonsSource.mute);
        }
    }
}
