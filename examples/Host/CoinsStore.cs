using System;
using UnityEngine;
using static Host.Build;

namespace Host
{
    // The coins store's scene: the coin packs' kits on a sliding store, the camera pivot that glides to the
    // selected one, the chicken walking to its kit, swipes from the screen input manager and the kits'
    // purchase buttons pressed through the Button3D manager. Art and sound are blank.
    public static class CoinsStore
    {
        public const string Name = "Coins Store";
        public const string ButtonManager = "Button3DManager";
        const float ItemsDistance = 6;

        public static void Register() => Player.RegisterScene(Name, BuildScene);

        static GameObject[] kits;

        static void BuildScene()
        {
            var packs = (CoinPack[])Enum.GetValues(typeof(CoinPack));
            if (kits == null || kits[0] == null) kits = Array.ConvertAll(packs, MakeKit);

            var cameraPivot = Object("Camera Pivot");
            var camera = MainCamera(cameraPivot);

            Object(ButtonManager).AddComponent<Button3DManager>().cameraForProjection = camera;

            var store = Object("Sliding Store").AddComponent<SlidingStore>();
            store.cameraPivot = cameraPivot.transform;
            store.items = new SlidingStoreItem[packs.Length];
            for (int i = 0; i < packs.Length; i++)
                store.items[i] = new SlidingStoreItem { name = packs[i].ToString(), prefab = kits[i] };
            store.ItemsDistance = ItemsDistance;
            store.ItemsSlidingSpeed = 5;
            store.movingSnapDistance = 0.05f;
            store.minSwipeLength = 0.1f;
            store.isLooped = false;

            // the chicken stands to the left of the selected kit
            var target = Object("Chicken Target").AddComponent<CoinsStoreChickenTarget>();
            target.store = store;
            target.targets = new Transform[packs.Length];
            for (int i = 0; i < packs.Length; i++)
                target.targets[i] = Object("Chicken Point " + (i + 1), null, new Vector3(ItemsDistance * (i + 1) - 2, 0, 0)).transform;
            target.transform.position = target.targets[0].position;

            var chicken = Object("Coins Store Chicken", null, target.targets[0].position).AddComponent<CoinsStoreChicken>();
            chicken.delay = 0.3f;
            chicken.target = target.transform;
            chicken.animatorComponent = chicken.gameObject.AddComponent<Animator>();

            var input = Object("Screen Input Manager").AddComponent<ScreenInputManager>();
            input.minSwipeLength = 0.1f;
            input.swipeLeft.AddListener(store.SwipeLeft);
            input.swipeRight.AddListener(store.SwipeRight);
            input.OnSwipeEvent.AddListener(target.ChangeTarget);
        }

        // a coin pack's kit: it grows when selected and shows its description and its purchase button
        static GameObject MakeKit(CoinPack pack)
        {
            var kit = Prefab<CoinsStoreKit>("Coins Kit " + pack);
            kit.coinpack = pack;
            kit.name = pack.ToString();
            kit.animatedGrowObject = Add<Animation>("Grow", kit.gameObject);
            foreach (var clip in new[] { "120_grow", "120_shrink" })
                kit.animatedGrowObject.AddClip(new AnimationClip { name = clip, length = 0.3f }, clip);
            kit.animatedPopupObject = Add<Animation>("Popup", kit.animatedGrowObject.gameObject);
            kit.animatedPopupObject.AddClip(new AnimationClip { name = "popup_long", length = 1 }, "popup_long");
            kit.animatedDescriptionObject = Add<TextMesh>("Description", kit.animatedGrowObject.gameObject).gameObject;
            kit.animatedDescriptionObject.GetComponent<TextMesh>().text = pack + " coin pack";

            // the purchase button under the kit, its price on it: swapped objects or sprites when pressed
            var button = (int)pack % 2 == 0 ? SwapObjectButton("Purchase Button", kit.gameObject) : (Button3D)SwapSpriteButton("Purchase Button", kit.gameObject);
            button.transform.localPosition = new Vector3(0, -2, 0);
            button.bounds = new Vector2(1, 0.5f);
            button.someEvent.AddListener(kit.OnPurchaseButton);
            kit.objOfPurchaseButton = button.gameObject;
            kit.componentOfPurchaseButton = button;
            var swap = button as Button3DSwapObject;
            kit.priceLabel = Add<TextMesh>("Price", swap != null ? swap.defaultObject : button.gameObject);
            kit.placeLabelPressed = Add<TextMesh>("Price Pressed", swap != null ? swap.pressedObject : button.gameObject);
            kit.priceLabel.text = kit.placeLabelPressed.text = "0.99";
            return kit.gameObject;
        }

        // a Button3D registered with the scene's Button3D manager: its normal object shows until it is pressed
        internal static Button3DSwapObject SwapObjectButton(string name, GameObject parent)
        {
            var button = Add<Button3DSwapObject>(name, parent);
            button.managerName = ButtonManager;
            button.isActive = true;
            button.defaultObject = Object("Normal", button.gameObject);
            button.pressedObject = Object("Pressed", button.gameObject);
            button.pressedObject.SetActive(false);
            return button;
        }

        // a Button3D registered with the scene's Button3D manager: its sprite swaps while it is pressed
        internal static Button3DSwapSprite SwapSpriteButton(string name, GameObject parent)
        {
            var button = Add<Button3DSwapSprite>(name, parent);
            button.managerName = ButtonManager;
            button.isActive = true;
            button.spriteRenderer = button.gameObject.AddComponent<SpriteRenderer>();
            button.defaultSprite = new Sprite { name = name + " Normal" };
            button.pressedSprite = new Sprite { name = name + " Pressed" };
            button.spriteRenderer.sprite = button.defaultSprite;
            return button;
        }
    }
}
