using CylaLin.GameEvents;
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    // The offers the scenes hold: the no-ads offer popup and the rewarded video button, and the ads ribbon's
    // own scene, where AdsRibbon_TEST's keys show its buttons: the no-ads button (a Button3D that opens the
    // offer when touched) and the rewarded video button.
    public static class Offers
    {
        public const string Name = "AdsRibbon_TEST";

        public static void Register() => Player.RegisterScene(Name, BuildScene);

        static GameObject noAdsOffer, noAdsOfferPopup, rewardedVideoButton;
        static GameEvent onRewardedVideoButton;

        // the no-ads offer: its price (or no connection), a purchase button with its spinner, a cancel button
        internal static GameObject NoAdsOfferPopup()
        {
            if (noAdsOfferPopup != null) return noAdsOfferPopup;
            var popup = Prefab<NoAdsOfferPopup>("No Ads Offer Popup");
            popup.gameObject.AddComponent<Canvas>();
            popup.noadsAnimatorComponent = popup.gameObject.AddComponent<Animator>();
            popup.noadsAnimatorComponent.triggers["close"] = new AnimationClip { name = "No Ads Offer Close", length = 0.5f };
            popup.noadsAnimatorComponent.triggers["purchased"] = new AnimationClip { name = "No Ads Offer Purchased", length = 1.8f };
            Text("Title", popup.gameObject, "NO ADS");

            var purchase = PressableButton("Purchase Button", popup.gameObject, "BUY");
            popup.buttonAnimation = purchase.gameObject.AddComponent<Animation>();
            popup.priceLabel = Text("Price", purchase.gameObject);
            popup.spinner = Object("Spinner", purchase.gameObject);
            popup.spinner.SetActive(false);
            PressableButton("Cancel Button", popup.gameObject, "CANCEL");
            return noAdsOfferPopup = popup.gameObject;
        }

        // the offer that a NoAdsOfferOpener copies: its SpawnPrefabAsParent makes the popup
        internal static GameObject NoAdsOffer()
        {
            if (noAdsOffer != null) return noAdsOffer;
            noAdsOffer = Prefab("No Ads Offer");
            noAdsOffer.AddComponent<SpawnPrefabAsParent>().prefab = NoAdsOfferPopup();
            return noAdsOffer;
        }

        // the button that asks for a rewarded video (its event goes to the ads service) and rewards its end
        internal static GameObject RewardedVideoButton()
        {
            if (rewardedVideoButton != null) return rewardedVideoButton;
            var button = PressableButton("Rewarded Video Button", null, "+100");
            onRewardedVideoButton = Asset<GameEvent>("On Rewarded Video Button");
            button.gameObject.AddComponent<RewardedVideoButton>().onButtonEvent = onRewardedVideoButton;
            return rewardedVideoButton = button.gameObject;
        }

        // a UI button that swaps its objects, image colour and scale while pressed
        static ButtonAdvanced PressableButton(string name, GameObject parent, string label)
        {
            var go = parent == null ? Prefab(name) : Object(name, parent);
            go.AddComponent<RectTransform>();
            var button = go.AddComponent<ButtonAdvanced>();
            button._swapImageColor = true;
            button._imageComponent = go.AddComponent<Image>();
            button._imageColorPressed = new Color(0.5f, 0.5f, 0.5f, 1);
            button._useScaling = true;
            button._scaling = 0.9f;
            button._swapObjects = true;
            button._objSwapNormal = Text("Normal", go, label).gameObject;
            button._objSwapPressed = Text("Pressed", go, label).gameObject;
            button._objSwapPressed.SetActive(false);
            return button;
        }

        static void BuildScene()
        {
            Object(CoinsStore.ButtonManager).AddComponent<Button3DManager>().cameraForProjection = MainCamera();

            var opener = Add<NoAdsOfferOpener>("No Ads Offer Opener", null);
            opener.offerPrefab = NoAdsOffer();

            var ribbon = Object("Ads Ribbon").AddComponent<AdsRibbon>();
            ribbon.objOfAdsPanel = Object("Ads Panel", ribbon.gameObject);
            ribbon.pointOfLeftAds = Object("Left Point", ribbon.gameObject, new Vector3(-1.5f, -2, 0)).transform;
            ribbon.pointOfMiddleAds = Object("Middle Point", ribbon.gameObject, new Vector3(0, -2, 0)).transform;
            ribbon.pointOfRightAds = Object("Right Point", ribbon.gameObject, new Vector3(1.5f, -2, 0)).transform;

            var noAds = CoinsStore.SwapObjectButton("No Ads Button", ribbon.gameObject);
            noAds.bounds = new Vector2(0.6f, 0.5f);
            noAds.eventOnTouch = true;
            Add<TextMesh>("Label", noAds.defaultObject).text = Add<TextMesh>("Label", noAds.pressedObject).text = "NO ADS";
            noAds.someEvent.AddListener(ribbon.OnNoAds);
            noAds.someEvent.AddListener(opener.Open);
            ribbon.objOfNoadsButton = noAds.gameObject;

            var video = UnityEngine.Object.Instantiate(RewardedVideoButton(), ribbon.transform);
            video.name = "Rewarded Video Button";
            ribbon.objOfVideoButtons = video;

            Object("Ads Ribbon Test").AddComponent<AdsRibbon_TEST>().adsRibbon = ribbon;
        }
    }
}
