/*
 * Checks the menu scenes: when endless mode unlocks, what the levels store shows, and where each
 * button leads. Finished writes a level's save file directly, and Start then restarts the session
 * so the menus read that save. LoseArcadeRound leaves an arcade level on its lose screen with the
 * rate popup closed, so the Navigation Menu clone can take messages.
 */
using System.Linq;
using CylaLin;
using LevelsSelectingMenu;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class MenusTests : Game
    {
        static bool Shown(string name) => GameObject.Find(name) != null;
        static string Scene => SceneManager.GetActiveScene().name;

        /// <summary>
        /// The index is into the passable levels sequence, so Finished(1, 2) saves two stars for
        /// "LEVEL 2".
        /// </summary>
        static void Finished(int level, int stars) => AdventureLevelSerializableData.Save(
            new AdventureLevelSerializableData { starsAchieved = stars }, LevelsSequence.GetPassableLevelsSequence()[level].filename);

        /// <summary>
        /// Sorting by label text puts "LEVEL 1" to "LEVEL 5" in order, so an index matches a level
        /// number.
        /// </summary>
        static ItemRepresentation[] Items => Object.FindObjectsOfType<ItemRepresentation>().OrderBy(i => i.label.text).ToArray();

        /// <summary>
        /// The rate popup is closed at the end because the navigation messages below go to the menu
        /// behind it.
        /// </summary>
        void LoseArcadeRound() => Run("collide Ground", "tap", "collide Saw", "wait 6", "send Rate App(Clone) OnCloseButton");

        [Fact]
        public void GameModeMenuUnlocksEndlessOnceWhenEnoughLevelsAreFinished()
        {
            Run("load GameMode scene", "wait 0.5");
            Assert.True(Shown("Adventure Button"));
            Assert.True(Shown("Endless Locked Button"));
            Assert.False(Shown("Endless Button"));

            Finished(0, 1);
            Finished(1, 3);
            Start();
            Run("load GameMode scene", "wait 0.5");
            // Two finished levels with four stars do not unlock endless mode.
            Assert.False(Shown("Unlocking Scenario"));

            Finished(4, 2);
            Start();
            Run("load GameMode scene", "wait 0.5");
            // With a third finished level, six stars in all, the unlocking scenario plays and the
            // locked button is gone.
            Assert.True(Shown("Unlocking Scenario"));
            Assert.False(Shown("Endless Locked Button"));
            Assert.True(PlayerStatistics.GetData().IsArcadeModeUnlocked());

            Start();
            Run("load GameMode scene", "wait 0.5");
            // The scenario plays once: the next start shows the Endless button directly.
            Assert.False(Shown("Unlocking Scenario"));
            Assert.True(Shown("Endless Button"));
            Assert.True(Shown("Adventure Button"));

            // Each mode button loads its own store and records its mode in GameModeMessage.
            Run("send GameModeManager OnEndlessButton", "wait 0.1");
            Assert.Equal("ArcadeLevelsStore", Scene);
            Assert.Equal(GameMode.Endless, GameModeMessage.instance.currentGameMode);
            Run("load GameMode scene", "wait 0.5", "send GameModeManager OnAdventureButton", "wait 0.1");
            Assert.Equal("PassableLevelsStore", Scene);
            Assert.Equal(GameMode.Passable, GameModeMessage.instance.currentGameMode);
        }

        [Fact]
        public void LevelsStoreShowsSavedStarsAndTakesNoClickBeforeItsFadeIn()
        {
            Finished(1, 2);
            // The first close comes before the fade-in ends and is ignored, so the menu is still
            // shown after 0.6 s.
            Run("load PassableLevelsStore", "send Levels Menu OnCloseButton", "wait 0.6");
            Assert.True(Shown("Levels Menu"));

            var items = Items;
            Assert.Equal(new[] { "LEVEL 1", "LEVEL 2", "LEVEL 3", "LEVEL 4", "LEVEL 5" }, items.Select(i => i.label.text));
            Assert.False(items[0].starsPivot.activeSelf);
            Assert.True(items[1].starsPivot.activeSelf);
            Assert.Equal(new[] { true, true, false }, items[1].stars.Select(s => s.color == items[1].starColorFilled));
            // five levels fit one page, and only pages after the first are locked
            Assert.All(items, i => Assert.False(i.lockSprite.activeSelf));
            // Two stars out of five levels × 3 = 15.
            Assert.Equal("2/15", GameObject.Find("Total Stars").GetComponent<UnityEngine.UI.Text>().text);
            Assert.False(Shown("Next Button"));
            Assert.False(Shown("Previous Button"));

            Run("send Levels Menu OnCloseButton", "wait 0.6");
            Assert.False(Shown("Levels Menu"));
        }

        [Fact]
        public void LevelButtonMakesItsMessagesAndLoadsTheLevel()
        {
            Run("load GameMode scene", "wait 0.5", "send GameModeManager OnEndlessButton", "wait 0.6");
            // The store was opened from Endless, yet a level item sets Passable mode and a summary
            // for that level's scene.
            Items[0].OnButton();
            Run("wait 0.1");
            Assert.Equal(GameMode.Passable, GameModeMessage.instance.currentGameMode);
            Assert.Equal("PassableLevel01", LevelSummaryMessage.instance.summary.sceneName);
            Assert.Equal(MonoEnumState.Next, MonoInitializator.instance.statement);
            Assert.Equal("PassableLevel01", Scene);
        }

        [Fact]
        public void ClosingTheArcadeStoreAfterALossGoesBackToTheArcadeLevel()
        {
            LoseArcadeRound();
            Run("send Navigation Menu(Clone) MainMenu", "wait 0.5", "send GameModeManager OnEndlessButton", "wait 0.6");
            Run("send Levels Menu OnCloseButton", "wait 0.1");
            // Closing a store reached after an arcade loss reloads the arcade level as a new run,
            // not the store's own level.
            Assert.Equal("ArcadeLevel", Scene);
            Assert.Equal(MonoEnumState.NextAsNew, MonoInitializator.instance.statement);
        }

        [Fact]
        public void NavigationMenuLevelsOpensTheStoreOfTheGameModeInForce()
        {
            LoseArcadeRound();
            Run("send Navigation Menu(Clone) Levels", "wait 0.1");
            // With no mode message, Levels goes back to the mode choice scene.
            Assert.Equal("GameMode scene", Scene);

            Start();
            GameModeMessage.Create(GameMode.Endless);
            LoseArcadeRound();
            Run("send Navigation Menu(Clone) Levels", "wait 0.1");
            Assert.Equal("ArcadeLevelsStore", Scene);

            Start();
            Run("load HardcoreLevelsStore", "load ArcadeLevel");
            GameModeMessage.Create(GameMode.Passable);
            LoseArcadeRound();
            Run("send Navigation Menu(Clone) Levels", "wait 0.1");
            // The Passable mode message is created after HardcoreLevelsStore was loaded, and
            // Levels goes to HardcoreLevelsStore, not PassableLevelsStore.
            Assert.Equal("HardcoreLevelsStore", Scene);
        }

        [Fact]
        public void SettingsRibbonMutesMusicForGoodAndHandsControlBack()
        {
            LoseArcadeRound();
            // Escape with Settings and then MainMenu sent keeps the arcade scene and its
            // navigation menu.
            Run("send Navigation Menu(Clone) Settings", "send Navigation Menu(Clone) MainMenu", "key Escape", "wait 0.5");
            Assert.Equal("ArcadeLevel", Scene);
            Assert.True(Shown("Navigation Menu(Clone)"));

            // After the ribbon is closed, Escape hides the navigation menu and gives control back
            // to the player.
            Run("send Settings Ribbon(Clone) OnMusicButton", "send Settings Ribbon(Clone) OnCloseButton", "key Escape", "wait 0.5");
            Assert.False(Shown("Settings Ribbon(Clone)"));
            Assert.False(Shown("Navigation Menu(Clone)"));
            Assert.True(Shown("Mobile User Control"));

            Start();
            // Music muted by the ribbon stays muted after a restart, and the UI button source is
            // left unmuted.
            Assert.All(AudioController.instance.sources[SoundType.Music], s => Assert.True(s.mute));
            Assert.False(AudioController.instance.uiButtonsSource.mute);
        }
    }
}
