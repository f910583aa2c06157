/*
 * Drives the chickens store and the present machine, checking purchases, selection, social unlocks
 * and draws against the coins and each character's saved file. Ownership is read back from
 * CharacterSerializableData files rather than from the UI, so each assertion checks what was
 * saved. Listeners on GameEvent assets and on the gambling module's result event record what fired
 * and in what order. Random.InitState fixes the draw where the result must repeat.
 */
using System.Collections.Generic;
using System.Linq;
using Characters;
using Gambling;
using ItemsStore;
using ItemsStore.Chickens;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Tests
{
    public class ChickensStoreTests : Game
    {
        /// <summary>
        /// First throws when no page item for that character is loaded, so this works only once the
        /// store scene is up.
        /// </summary>
        static ChickenPageItem Item(UniqueCharacter character) =>
            Object.FindObjectsOfType<ChickenPageItem>().First(i => i.GetData().uniqCharacter == character);

        /// <summary>
        /// Because of the ?. and the comparison with true, a null load counts as not owned.
        /// </summary>
        static bool Owned(UniqueCharacter character) =>
            CharacterSerializableData.Load(Files.GetFilenameByConcreteResultType(character))?._isPurchased == true;

        /// <summary>
        /// GameObject.Find returns only active objects, so this is false both for hidden and for
        /// absent objects.
        /// </summary>
        static bool Active(string name) => GameObject.Find(name) != null;

        /// <summary>
        /// Appends the event's name to the log each time the event is raised; the return value is
        /// the log's count at registration, not later.
        /// </summary>
        static int Raised(CylaLin.GameEvents.GameEvent gameEvent, List<string> log)
        {
            var response = new UnityEvent();
            response.AddListener(() => log.Add(gameEvent.name));
            gameEvent.RegisterListener(response);
            return log.Count;
        }

        [Fact]
        public void ChickenIsBoughtWithEnoughCoinsOnlyAndTheNextRoundWearsIt()
        {
            CoinsStorage.instance.AddCoins(300);
            Run("load ItemsStore", "wait 0.5");
            var alerts = Object.FindObjectsOfType<ChickenPageItem>().Where(i => i.alertIcon.activeSelf).Select(i => i.GetData().uniqCharacter);
            // With 300 coins, only the Rooster's alert icon is shown.
            Assert.Equal(new[] { UniqueCharacter.Rooster }, alerts);
            var details = ChickenDetailsView.Instance;
            var events = new List<string>();
            Raised(details.onChickenPurchased, events);
            Raised(details.onNotEnoughtCoins, events);

            // Item #5 cannot be bought with 300: the coins and ownership stay unchanged, and only
            // the not-enough-coins event fires.
            Run("send Chicken Page Item(Clone)#5 OnButtonClick", "send Chicken Details OnPurchaseButton");
            Assert.Equal(300, CoinsStorage.instance.GetCoins());
            Assert.False(Owned(UniqueCharacter.Ninja));
            Assert.Equal(new[] { "On Not Enough Coins" }, events);

            Run("send Chicken Page Item(Clone)#2 OnButtonClick");
            // Rooster costs 250, so buying it from 300 leaves 50; it becomes the worn avatar, the
            // purchase button hides and its alert clears.
            Assert.Equal("250", details.priceLabel.text);
            Run("send Chicken Details OnPurchaseButton");
            Assert.Equal(50, CoinsStorage.instance.GetCoins());
            Assert.True(Owned(UniqueCharacter.Rooster));
            Assert.Equal(UniqueCharacter.Rooster, AvatarMessage.instance.character);
            Assert.False(Active("Purchase Button"));
            Assert.Equal(new[] { "On Not Enough Coins", "On Chicken Purchased" }, events);
            Assert.False(Item(UniqueCharacter.Rooster).alertIcon.activeSelf);

            // Back in the arcade, the Rooster avatar is spawned and plays a normal round.
            Run("send Chickens Store OnBackButton", "wait 0.5");
            Assert.True(Active("Rooster Avatar(Clone)"));
            Run("collide Ground", "tap");
            Assert.Equal(1, GameplayData.instance.GetScore());

            // After Start(), the 50 coins left are still saved.
            Start();
            Assert.Equal(50, CoinsStorage.instance.GetCoins());
        }

        [Fact]
        public void CatalogueOpensOnThePageOfTheChickenInUse()
        {
            Run("load ItemsStore", "wait 0.5");
            // Two pages with one bookmark each; the store opens with Classic selected, and an
            // owned, chosen chicken shows no purchase button.
            Assert.Equal(2, Catalogue.Instance.Pages.Count);
            Assert.Equal(2, Object.FindObjectsOfType<BookmarkItem>().Length);
            Assert.True(Item(UniqueCharacter.Classic).selectingObject.activeSelf);
            Assert.False(Active("Purchase Button"));

            // Once Robot is saved as bought, clicking its item makes it the avatar without
            // spending coins.
            CharacterSerializableData.Save(new CharacterSerializableData { _isPurchased = true }, Files.GetFilenameByConcreteResultType(UniqueCharacter.Robot));
            Run("load ItemsStore", "wait 0.5", "send Chicken Page Item(Clone)#6 OnButtonClick");
            Assert.Equal(UniqueCharacter.Robot, AvatarMessage.instance.character);

            // When reopened, the store lands on page index 1, where Robot sits, with the second
            // bookmark lit.
            Run("load ItemsStore", "wait 0.5");
            Assert.True(Item(UniqueCharacter.Robot).selectingObject.activeSelf);
            Assert.Equal(1, Catalogue.Instance.currentPageParameter.value);
            var bookmarks = Object.FindObjectsOfType<BookmarkItem>();
            Assert.Equal(new[] { false, true }, bookmarks.Select(b => b.selectedSprite.activeSelf));

            // A right swipe turns back to page 0 and swaps the lit bookmark.
            Run("swipe right", "wait 1");
            Assert.Equal(0, Catalogue.Instance.currentPageParameter.value);
            Assert.Equal(new[] { true, false }, bookmarks.Select(b => b.selectedSprite.activeSelf));
            Assert.False(Active("Rewarded Video Button"));
        }

        [Fact]
        public void SocialChickenIsUnlockedWhenThePlayerComesBackFromItsPage()
        {
            // The Chick item shows a follow button instead of a price and has no alert.
            Run("load ItemsStore", "wait 0.5", "send Chicken Page Item(Clone)#3 OnButtonClick");
            Assert.True(Active("Follow Facebook"));
            Assert.False(Active("Purchase Button"));
            Assert.False(Item(UniqueCharacter.Chick).alertIcon.activeSelf);

            // Following only opens the page's URL; ownership is granted when OnFacebookVisited
            // arrives, at no coin cost.
            Run("send Follow Facebook Follow");
            Assert.Contains(Application.openedURLs, url => url.Contains("facebook.com"));
            Assert.False(Owned(UniqueCharacter.Chick));

            Run("send Follow Facebook OnFacebookVisited");
            Assert.True(Owned(UniqueCharacter.Chick));
            Assert.Equal(UniqueCharacter.Chick, AvatarMessage.instance.character);
            Assert.False(Active("Follow Facebook"));
            Assert.Equal(0, CoinsStorage.instance.GetCoins());

            // With arcade disabled, going back leads to the adventure transition instead.
            Find<ChickensStore>().isArcadeEnabled.value = false;
            Run("send Chickens Store OnBackButton");
            Assert.True(Active("Transition To Adventure(Clone)"));
        }

        [Fact]
        public void PlayButtonDrawsAndTheResultOpensThePresent()
        {
            // Seeding Unity's random generator fixes which chicken is drawn.
            Random.InitState(1);
            CoinsStorage.instance.AddCoins(40);
            Run("load GambleMachine", "wait 0.5");
            Assert.Equal("40", Find<GamblingManager>().coinsLabel.text);
            var results = new List<(CommonResultType type, UniqueCharacter character)>();
            GamblingModule.instance.delegateGamblingResult.AddListener((type, character) => results.Add((type, character)));

            // One second after the tap, no result has arrived and Back is hidden; the result comes
            // within 5 s in total.
            Run("tap", "wait 1");
            Assert.Empty(results);
            Assert.False(Active("Back Button"));
            Run("wait 4");
            var (result, won) = Assert.Single(results);
            Assert.Equal(CommonResultType.NewChicken, result);
            Assert.True(Owned(won));
            Assert.Equal(won, GambleMessage.instance.lastWinnedCharacter);
            // After a draw that gave a new chicken, the saved probability reads 1.
            Assert.Equal(1, GamblingSerializableProbability.GetProbability());
            Assert.True(Active("Play Button"));
            Assert.True(Active("Back Button"));

            // Back from the machine returns to a scene that holds the chickens store.
            Run("send Gambling Manager OnBackButton", "wait 0.1");
            Assert.NotNull(Find<ChickensStore>());
        }

        [Fact]
        public void WithEveryChickenOwnedThePresentHasNothingToDraw()
        {
            // Saves every value of UniqueCharacter as bought, leaving nothing to draw.
            foreach (UniqueCharacter character in System.Enum.GetValues(typeof(UniqueCharacter)))
                CharacterSerializableData.Save(new CharacterSerializableData { _isPurchased = true }, Files.GetFilenameByConcreteResultType(character));
            Run("load GambleMachine", "wait 0.5");
            var results = new List<CommonResultType>();
            GamblingModule.instance.delegateGamblingResult.AddListener((type, character) => results.Add(type));

            // A tap then gives no result and no gamble message, the probability stays 0 and Back
            // stays hidden.
            Run("tap", "wait 5");
            Assert.Empty(results);
            Assert.True(GambleMessage.instance == null);
            Assert.Equal(0, GamblingSerializableProbability.GetProbability());
            Assert.False(Active("Back Button"));
        }
    }
}
