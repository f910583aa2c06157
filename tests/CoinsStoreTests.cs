/*
 * Exercises the coins store's sliding kits, its 3D purchase buttons and the screen input that
 * tells taps from swipes. It also covers the ads ribbon's rewarded video and no-ads popup. Most
 * steps use Run commands, while Finger feeds single raw touches one frame at a time to check how a
 * button reacts to each touch phase. A touch at ButtonX, ButtonY reaches whichever kit is current.
 * Coin totals are compared before and after, and after Start(), to check what is granted and kept.
 */
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Tests
{
    public class CoinsStoreTests : Game
    {
        // the selected kit's purchase button, under the kit, as the store's camera sees it
        const float ButtonX = 540, ButtonY = 576;

        static SlidingStore Store => SlidingStore.instance;
        /// <summary>
        /// Passing true includes inactive kits, so each index names the same kit whether or not its
        /// parts are shown.
        /// </summary>
        static CoinsStoreKit Kit(int index) => Store.GetComponentsInChildren<CoinsStoreKit>(true)[index];
        /// <summary>
        /// The UI click sound playing is taken as the sign that a button fired.
        /// </summary>
        static bool UiClickPlayed => AudioController.instance.uiButtonsSource.isPlaying;

        /// <summary>
        /// Sets exactly one touch and advances a single frame, so each phase is handled in its own
        /// frame.
        /// </summary>
        void Finger(float x, float y, TouchPhase phase)
        {
            Input.SetTouches(new Touch { position = new Vector2(x, y), phase = phase });
            session.Frame();
        }

        [Fact]
        public void StoreIsSwipedBothWaysAndStaysAtItsEnds()
        {
            // At the first kit, a right swipe keeps index 0.
            Run("load Coins Store", "swipe right");
            Assert.Equal(0, Store.GetCurrentIndex());

            // After a left swipe and 1.5 s, only kit 1 shows its button and description, the
            // camera pivot sits on it and the chicken stands at target 1.
            Run("swipe left", "wait 1.5");
            Assert.Equal(1, Store.GetCurrentIndex());
            Assert.True(Kit(1).objOfPurchaseButton.activeSelf);
            Assert.True(Kit(1).animatedDescriptionObject.activeSelf);
            Assert.False(Kit(0).objOfPurchaseButton.activeSelf);
            Assert.False(Kit(0).animatedDescriptionObject.activeSelf);
            Assert.Equal(Kit(1).transform.position, Store.cameraPivot.position);
            Assert.Equal(Find<CoinsStoreChickenTarget>().targets[1].position, Find<CoinsStoreChicken>().transform.position);

            // From 1, four left swipes would reach 5, but the index stops at 4; a right swipe then
            // goes back to 3.
            Run("swipe left", "swipe left", "swipe left", "swipe left");
            Assert.Equal(4, Store.GetCurrentIndex());
            Run("swipe right", "wait 2");
            Assert.Equal(3, Store.GetCurrentIndex());
            Assert.Equal(Kit(3).transform.position, Store.cameraPivot.position);
            Assert.Equal(Find<CoinsStoreChickenTarget>().targets[3].position, Find<CoinsStoreChicken>().transform.position);

            // started again on another kit, the store's camera goes to it
            Store.GoToIndex(1);
            Store.gameObject.SetActive(false);
            Store.gameObject.SetActive(true);
            Run("wait 2");
            Assert.Equal(1, Store.GetCurrentIndex());
            Assert.Equal(Kit(1).transform.position, Store.cameraPivot.position);
        }

        [Fact]
        public void KitsPurchaseButtonIsPressedThroughTheScene()
        {
            int coins = CoinsStorage.instance.GetCoins();
            // A tap away from the button plays no click.
            Run("load Coins Store", "wait 0.5", "tap");
            Assert.False(UiClickPlayed);

            // A touch on the button fires it: the click plays, kit 0's price label is empty and
            // the coins are unchanged.
            Run("touch 540 576");
            Assert.True(UiClickPlayed);
            Assert.Equal("", Kit(0).priceLabel.text);
            Assert.Equal(coins, CoinsStorage.instance.GetCoins());
        }

        [Fact]
        public void ButtonIsPressedLetGoWhenLeftAndFiresOnReleaseOverIt()
        {
            Run("load Coins Store", "wait 0.5");
            var button = (Button3DSwapObject)Kit(0).componentOfPurchaseButton;

            // Began over the button presses it and swaps in the pressed object.
            Finger(ButtonX, ButtonY, TouchPhase.Began);
            Assert.True(button.IsPressed);
            Assert.True(button.pressedObject.activeSelf);
            Assert.False(button.defaultObject.activeSelf);
            // Moving 300 pixels up leaves the button and lets it go, so ending the touch back over
            // it fires nothing.
            Finger(ButtonX, ButtonY + 300, TouchPhase.Moved);
            Assert.False(button.IsPressed);
            Assert.True(button.defaultObject.activeSelf);
            Finger(ButtonX, ButtonY, TouchPhase.Ended);
            Assert.False(UiClickPlayed);

            // A touch that begins, rests and ends over the button fires on release, not before.
            Finger(ButtonX, ButtonY, TouchPhase.Began);
            Finger(ButtonX, ButtonY, TouchPhase.Stationary);
            Assert.False(UiClickPlayed);
            Finger(ButtonX, ButtonY, TouchPhase.Ended);
            Assert.True(UiClickPlayed);
            Assert.False(button.IsPressed);

            // Kit 1's button swaps sprites instead of objects, showing its pressed sprite only
            // while touched.
            Run("swipe left", "wait 1.5");
            var sprite = (Button3DSwapSprite)Kit(1).componentOfPurchaseButton;
            Finger(ButtonX, ButtonY, TouchPhase.Began);
            Assert.Same(sprite.pressedSprite, sprite.spriteRenderer.sprite);
            Finger(ButtonX, ButtonY, TouchPhase.Ended);
            Assert.Same(sprite.defaultSprite, sprite.spriteRenderer.sprite);

            // a button with its event on touch fires as soon as it is touched
            Run("load AdsRibbon_TEST", "key Alpha1", "wait 0.5");
            Finger(ButtonX, ButtonY, TouchPhase.Began);
            Assert.NotNull(GameObject.Find("No Ads Offer Popup(Clone)"));
        }

        [Fact]
        public void ScreenInputTellsATapFromASwipeAndItsDirection()
        {
            Run("load Coins Store");
            var input = Find<ScreenInputManager>();
            string heard = "";
            // Each event appends its name and a space, so the string records the order of firing.
            void Listen(UnityEvent e, string name) => e.AddListener(() => heard += name + " ");
            Listen(input.touch, "touch");
            Listen(input.swipeLeft, "left");
            Listen(input.swipeRight, "right");
            Listen(input.swipeUp, "up");
            Listen(input.swipeDown, "down");
            Listen(input.OnSwipeEvent, "swipe");

            // Expected order: the tap gives "touch", left and right swipes each give their
            // direction then "swipe", up and down give only their direction, and the tap at y 1800
            // gives "touch" again.
            Run("tap", "swipe left", "swipe right", "swipe up", "swipe down");
            Finger(ButtonX, 1800, TouchPhase.Began);
            Finger(ButtonX, 1800, TouchPhase.Ended);
            Assert.Equal("touch left swipe right swipe up down touch ", heard);
        }

        [Fact]
        public void RewardedVideosEndGivesAHundredCoinsOnce()
        {
            Run("load AdsRibbon_TEST", "key Alpha2", "wait 0.5");
            var button = Find<RewardedVideoButton>();
            int asked = 0;
            var listener = new UnityEvent();
            listener.AddListener(() => asked++);
            button.onButtonEvent.RegisterListener(listener);

            // The second press is ignored; after OnVideoClosed, a press asks again, making 2.
            Run("send Rewarded Video Button OnButton", "send Rewarded Video Button OnButton");
            Assert.Equal(1, asked);
            Assert.False(AdsManager.instance.IsRewardedVideoLoaded());
            button.OnVideoClosed();
            Run("send Rewarded Video Button OnButton");
            Assert.Equal(2, asked);

            int coins = CoinsStorage.instance.GetCoins();
            // The video's end grants 100 coins, shows the coins popup and removes the button; the
            // coins survive Start().
            button.OnVideoEnd();
            Run("wait 0.1");
            Assert.Equal(coins + 100, CoinsStorage.instance.GetCoins());
            Assert.NotNull(GameObject.Find("Coins For Video Popup(Clone)"));
            Assert.Null(GameObject.Find("Rewarded Video Button"));

            Start();
            Assert.Equal(coins + 100, CoinsStorage.instance.GetCoins());
        }

        [Fact]
        public void NoAdsOfferShowsNoConnectionClosesAfterItsAnimationAndOpensAgain()
        {
            Run("load AdsRibbon_TEST", "key Alpha1", "wait 0.5", "touch 540 576");
            var popup = Find<NoAdsOfferPopup>();
            // Without a store connection, the popup's price reads "NO CONNECTION!".
            Assert.Equal("NO CONNECTION!", popup.priceLabel.text);

            var purchase = popup.buttonAnimation.GetComponent<ButtonAdvanced>();
            Run("send Purchase Button OnPointerDown");
            Assert.True(purchase._objSwapPressed.activeSelf);
            Run("send Purchase Button OnPointerUp");
            // With interactable off, pointer down no longer shows the pressed swap.
            purchase.interactable = false;
            Run("send Purchase Button OnPointerDown");
            Assert.False(purchase._objSwapPressed.activeSelf);

            // The purchase attempt leaves the spinner off.
            Run("send No Ads Offer Popup(Clone) OnPurchaseButton");
            Assert.False(popup.spinner.activeSelf);
            // Escape closes the popup only after its animation: it is still there 0.3 s later and
            // gone after 0.6 s, and touching the ribbon item reopens it.
            Run("key Escape", "wait 0.3");
            Assert.NotNull(GameObject.Find("No Ads Offer Popup(Clone)"));
            Run("wait 0.3");
            Assert.Null(GameObject.Find("No Ads Offer Popup(Clone)"));
            Run("touch 540 576");
            Assert.NotNull(GameObject.Find("No Ads Offer Popup(Clone)"));
        }
    }
}
