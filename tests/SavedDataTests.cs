/*
 * Checks the data that outlives a session: saved coins, chickens won by gambling, and the gambling
 * probability step. The gamble test seeds Random so its eight draws repeat, and it compares owned
 * chickens and the probability index before and after each draw.
 */
using System.Collections.Generic;
using Characters;
using Gambling;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SavedDataTests : Game
    {
        [Fact]
        public void CoinsAreKeptAcrossARestart()
        {
            CoinsStorage.instance.AddCoins(7);
            // The coins are saved explicitly before Start, so the new session reads them from the
            // data folder.
            CoinsStorage.instance.Save();
            Start();
            Assert.Equal(7, CoinsStorage.instance.GetCoins());
        }

        [Fact]
        public void GambleWinsNewChickensAndRepeatsOwnedOnes()
        {
            new GameObject("Init").AddComponent<GameInit>();
            Run("wait 0.1");
            var module = new GameObject("Gambling").AddComponent<GamblingModule>();
            var results = new List<(CommonResultType type, UniqueCharacter character)>();
            module.delegateGamblingResult = new GamblingResult();
            module.delegateGamblingResult.AddListener((type, character) => results.Add((type, character)));
            // The fixed seed makes the draws repeatable, so both outcome types checked at the end
            // really occur.
            Random.InitState(3);

            for (int draw = 0; draw < 8; draw++)
            {
                // The index and owned list are read before the draw so that each outcome can be
                // checked against them.
                int index = GamblingSerializableProbability.GetProbability();
                var owned = Owned();
                module.Process();
                var (type, character) = results[draw];
                if (type == CommonResultType.NewChicken)
                {
                    Assert.DoesNotContain(character, owned);
                    Assert.True(CharacterSerializableData.Load(Files.GetFilenameByConcreteResultType(character))._isPurchased);
                    // A new chicken is stored as purchased and advances the probability by one
                    // step.
                    Assert.Equal(index + 1, GamblingSerializableProbability.GetProbability());
                }
                else
                {
                    Assert.Contains(character, owned);
                    Assert.Equal(owned, Owned());
                    // A duplicate changes neither the owned chickens nor the probability step.
                    Assert.Equal(index, GamblingSerializableProbability.GetProbability());
                }
            }
            Assert.Contains(results, r => r.type == CommonResultType.NewChicken);
            Assert.Contains(results, r => r.type == CommonResultType.Duplicate);
        }

        static List<UniqueCharacter> Owned() =>
            CharactersList.instance.listOfCharacters.FindAll(c => c.isOwned).ConvertAll(c => c.concreteResultType);

        [Fact]
        public void GambleProbabilityStopsAtTheLastStep()
        {
            for (int i = 0; i < 10; i++) GamblingSerializableProbability.Evaluate();
            // Ten steps end at the last index of the probabilities, without going past it.
            Assert.Equal(GamblingProbabilitySequence.probabilities.Length - 1, GamblingSerializableProbability.GetProbability());
        }
    }
}
