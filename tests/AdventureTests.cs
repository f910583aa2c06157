/*
 * Plays adventure levels end to end and checks the scenes, labels, stars and coins that result.
 * Each test opens a level from the store with Play. It then feeds collisions, triggers, taps and
 * waits through Run, inherited from Game. Finally it asserts on the singleton instances the level
 * scripts expose. Saved progress is read back through AdventureLevelSerializableData under the key
 * "level_" plus the level's scene name.
 */
using System.Linq;
using LevelsSelectingMenu;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class AdventureTests : Game
    {
        static string Scene => SceneManager.GetActiveScene().name;
        static bool Shown(string name) => GameObject.Find(name) != null;
        static string Label(string name) => GameObject.Find(name).GetComponentsInChildren<UnityEngine.UI.Text>()[0].text;
        static int SavedStars(string level) => AdventureLevelSerializableData.Load("level_" + level).starsAchieved;
        /// <summary>
        /// Counts how many of the objects "Star 1" to "Star 3" exist; with only Star 1 and Star 2
        /// present it gives 2.
        /// </summary>
        static int StarsShown => Enumerable.Range(1, 3).Count(i => Shown("Star " + i));

        // a level's button in the passable levels store
        void Play(int level)
        {
            // Frames run for 0.6 s after the store scene loads, before its buttons are searched.
            Run("load PassableLevelsStore", "wait 0.6");
            // The store's item buttons are sorted by label text and the level-th one is pressed,
            // so Play(5) presses the fifth in that order.
            Object.FindObjectsOfType<ItemRepresentation>().OrderBy(i => i.label.text).ElementAt(level - 1).OnButton();
            Run("wait 0.1");
        }

        [Fact]
        public void LevelOneIsPlayedFromTheStoreToItsFinishAndLeadsToLevelTwo()
        {
            Play(1);
            Assert.Equal("PassableLevel01", Scene);
            Assert.Equal(MonoEnumState.Next, MonoInitializator.instance.statement);
            Assert.Equal("LEVEL 1", Label("Level Name(Clone)"));
            Assert.Equal("1", Label("Level Progression Bar(Clone)"));
            Run("move 30 1");
            // The fill amount is compared to three decimal places.
            Assert.Equal(0.5f, Find<LevelProgressionBar>().progressionImage.fillAmount, 3);

            Run("collide Ground", "tap", "trigger Coin 1", "trigger Coin 2");
            Assert.Equal(0, GameplayData.instance.GetScore());
            // Levels start with three coins (see the replay test), so two coin triggers leave one.
            Assert.Equal(1, PassableParametersObject.instance.CoinsLeft);

            Run("trigger Finish", "move 90 1", "wait 3");
            Assert.Equal("Debrief_Passable_Fullscreen", Scene);
            Assert.Equal(PassableLevelResult.Regular, PassableDebriefingMessage.instance.coinsResult);
            // One coin left gives the Regular result and two stars, both shown and saved.
            Assert.Equal(2, StarsShown);
            Assert.Equal(2, SavedStars("PassableLevel01"));

            Run("send Debriefing OnNextButton", "wait 0.1");
            Assert.Equal("PassableLevel02", Scene);
            Assert.Equal("LEVEL 2", Label("Level Name(Clone)"));

            Start();
            // After Start the coin store holds the two coins picked up in level 1.
            Assert.Equal(2, CoinsStorage.instance.GetCoins());
        }

        [Fact]
        public void LostLevelShowsTheSmallDebriefingAndIsReplayed()
        {
            Play(1);
            Run("collide Ground", "trigger Coin 1", "collide Saw", "wait 3");
            Assert.False(GameplayData.instance.isHeroAlive);
            Assert.True(Shown("Debrief Passable Lite(Clone)"));
            Assert.False(Shown("Menu Button(Clone)"));

            Run("trigger Finish", "wait 3");
            Assert.Equal("PassableLevel01", Scene);
            // Uses == so that, for a UnityEngine.Object, the engine's null rule applies, under
            // which a destroyed instance also counts as null.
            Assert.True(PassableDebriefingMessage.instance == null);

            Run("send Debrief Buttons OnReplayButton", "wait 0.1");
            Assert.Equal("PassableLevel01", Scene);
            Assert.True(GameplayData.instance.isHeroAlive);
            Assert.Equal(3, PassableParametersObject.instance.CoinsLeft);
            // The replay restores three coins in the level, while the one coin taken before dying
            // stays in the store.
            Assert.Equal(1, CoinsStorage.instance.GetCoins());
        }

        [Fact]
        public void CoinsLeftGiveTheStarsAndTheBestStarsAreKept()
        {
            Play(5);
            Run("trigger Coin 1", "trigger Coin 2", "trigger Coin 3", "trigger Finish", "wait 3");
            Assert.Equal(PassableLevelResult.Best, PassableDebriefingMessage.instance.coinsResult);
            Assert.Equal(3, StarsShown);

            Run("send Debrief Buttons OnReplayButton", "wait 0.1", "trigger Finish", "wait 3");
            Assert.Equal(PassableLevelResult.Bad, PassableDebriefingMessage.instance.coinsResult);
            Assert.Equal(1, StarsShown);
            // The replay shows one star, but the saved count stays at the earlier three.
            Assert.Equal(3, SavedStars("PassableLevel05"));

            Run("send Debriefing OnNextButton", "wait 0.1");
            Assert.Equal("PassableLevelsStore", Scene);
        }
    }
}
