/*
 * Registers scene builders for the game mode menu and the levels stores. GameModeMenu wires the
 * mode buttons, the fader, the unlocking scenario animator and an offer button that opens the
 * no-ads popup through a NoAdsOfferOpener. LevelsStores registers three scene names that share one
 * BuildScene. The builds differ only in the arcade flag passed in and the bookmark object created
 * first. The page, level item and page icon prefabs are made on the first store build, and all
 * three stores then share them.
 */
using LevelsSelectingMenu;
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    // The game mode menu's scene: the title, the offer, the adventure and endless buttons (and the locked one),
    // the fader, the Google Play Games and Facebook buttons, the objects of the endless mode's unlocking, GameInit;
    // the offer's button is a Button3D.
    // Its buttons call GameModeManager (send GameModeManager OnAdventureButton...).
    public static class GameModeMenu
    {
        public const string Name = "GameMode scene";

        public static void Register() => Player.RegisterScene(Name, BuildScene);

        static void BuildScene()
        {
            Object("Transition Controller").AddComponent<TransitionController>();
            Object("GameInit").AddComponent<GameInit>();

            var manager = Object("GameModeManager").AddComponent<GameModeManager>();
            manager.titleObject = Object("Title", manager.gameObject);
            manager.offerObject = Object("Offer", manager.gameObject, new Vector3(0, 3, 0));
            // the offer's button opens the no-ads offer popup
            Object(CoinsStore.ButtonManager).AddComponent<Button3DManager>().cameraForProjection = MainCamera();
            // Offers.NoAdsOffer caches its prefab, so every build of this scene gets the same
            // offer.
            var opener = Add<NoAdsOfferOpener>("No Ads Offer Opener", manager.offerObject);
            opener.offerPrefab = Offers.NoAdsOffer();
            var offerButton = CoinsStore.SwapObjectButton("Offer Button", manager.offerObject);
            // The offer button's hit area is 1 x 0.6. Pressing it calls opener.Open.
            offerButton.bounds = new Vector2(1, 0.6f);
            offerButton.someEvent.AddListener(opener.Open);
            manager.adventureButtonObject = Object("Adventure Button", manager.gameObject);
            manager.endlessButton = Object("Endless Button", manager.gameObject);
            manager.endlessLockedButton = Object("Endless Locked Button", manager.gameObject);
            manager.googlePlayGamesButton = Object("Google Play Games Button", manager.gameObject);
            // The Facebook button is created but not stored on the manager.
            Object("Facebook Button", manager.gameObject);

            manager.faderSpriteRenderer = Add<SpriteRenderer>("Fader", manager.gameObject);
            // The fader starts fully opaque black (alpha 1).
            manager.faderSpriteRenderer.color = new Color(0, 0, 0, 1);

            manager.unlockingScenarioObjects = Object("Unlocking Scenario", manager.gameObject);
            // These copies share names with the real buttons but are separate objects, children of
            // the unlocking scenario.
            Object("Adventure Button", manager.unlockingScenarioObjects);
            Object("Endless Button", manager.unlockingScenarioObjects);
            manager.unlockingScenarioComponent = manager.unlockingScenarioObjects.AddComponent<GameModeUnlockingScenario>();
            var animator = manager.unlockingScenarioObjects.AddComponent<Animator>();
            // The "unlock" trigger plays a clip with no events.
            animator.triggers["unlock"] = Clip("Unlock Endless");
            manager.unlockingScenarioComponent.animatorComponent = animator;
        }
    }

    // The three levels stores: the levels menu of the passable levels with its page, level item and page icon
    // prefabs, the scene controller and the store's bookmark. Item buttons call ItemRepresentation.OnButton,
    // the menu's buttons LevelsMenu (send Levels Menu OnNextButton...).
    public static class LevelsStores
    {
        public const string Passable = "PassableLevelsStore", Hardcore = "HardcoreLevelsStore", Arcade = "ArcadeLevelsStore";

        static GameObject pagePrefab, itemPrefab, iconPrefab, lockedIconPrefab;

        public static void Register()
        {
            // Passable and Hardcore both use a PassableStoreBookmark and differ only in isHardMode
            // (false, true). Only Arcade passes isArcadeEnabled as true and uses
            // ArcadeStoreBookmark instead.
            Player.RegisterScene(Passable, () => BuildScene(false, () => Bookmark(false)));
            Player.RegisterScene(Hardcore, () => BuildScene(false, () => Bookmark(true)));
            Player.RegisterScene(Arcade, () => BuildScene(true, () => Object("Arcade Store Bookmark").AddComponent<ArcadeStoreBookmark>()));
        }

        static void Bookmark(bool isHardMode) =>
            Object("Passable Store Bookmark").AddComponent<PassableStoreBookmark>().isHardMode = isHardMode;

        static void BuildScene(bool isArcadeEnabled, System.Action bookmark)
        {
            // MakePrefabs sets all four prefab fields, so checking pagePrefab covers them all.
            if (pagePrefab == null) MakePrefabs();

            // The bookmark is created before any other object of the scene.
            bookmark();
            Object("Transition Controller").AddComponent<TransitionController>();
            Object("Scene Controller").AddComponent<SceneControllerLevelsStore>();

            var menu = Object("Levels Menu").AddComponent<LevelsMenu>();
            // Level items are spaced 150 apart. Page icons are spaced 60 apart and sit 40 from the
            // bottom.
            menu.levelItemsSpacing = 150;
            menu.pageIconsSpacing = 60;
            menu.pageIconsBottomSpacing = 40;
            menu.isArcadeEnabled = ArcadeLevel.Bool("Is Arcade Enabled", isArcadeEnabled);
            menu.backgroundImage = Add<Image>("Background", menu.gameObject);
            menu.pageColorDefault = Color.white;
            // The locked page grey (0.5, 0.5, 0.5) matches the locked item colour below.
            menu.pageColorLocked = new Color(0.5f, 0.5f, 0.5f, 1);
            menu.animatorComponent = menu.gameObject.AddComponent<Animator>();
            menu.animatorComponent.entry = Clip("Levels Menu Fade In", (0.5f, "OnFadedIn"));
            menu.animatorComponent.triggers["hide"] = Clip("Levels Menu Fade Out", (0.5f, "OnFadedOut"));
            menu.pagesPivot = Object("Pages", menu.gameObject).AddComponent<RectTransform>();
            menu.iconsPivot = Object("Page Icons", menu.gameObject).AddComponent<RectTransform>();
            menu.pageItemPrefab = pagePrefab;
            menu.levelItemPrefab = itemPrefab;
            menu.pageIconPrefab = iconPrefab;
            menu.pageIconLockedPrefab = lockedIconPrefab;
            menu.buttonNext = Object("Next Button", menu.gameObject);
            menu.buttonPrevious = Object("Previous Button", menu.gameObject);
            menu.labelOfStarsStatistics = Text("Total Stars", menu.gameObject);
            Object("Close Button", menu.gameObject);
        }

        static void MakePrefabs()
        {
            pagePrefab = Prefab("Page");
            pagePrefab.AddComponent<RectTransform>();
            var page = pagePrefab.AddComponent<PageRepresentation>();
            page.label = Text("Page Label", pagePrefab);
            page.label.gameObject.AddComponent<RectTransform>();

            itemPrefab = Prefab("Level Item");
            var item = itemPrefab.AddComponent<ItemRepresentation>();
            item.rectTransform = itemPrefab.AddComponent<RectTransform>();
            item.label = Text("Label", itemPrefab);
            item.baseImage = itemPrefab.AddComponent<Image>();
            item.baseColorComplete = Color.green;
            item.baseColorUnlocked = Color.white;
            item.baseColorLocked = new Color(0.5f, 0.5f, 0.5f, 1);
            item.starColorEmpty = new Color(0.5f, 0.5f, 0.5f, 1);
            item.starColorFilled = new Color(1, 0.9f, 0, 1);
            item.starsPivot = Object("Stars", itemPrefab);
            // Each of the three stars starts at starColorEmpty.
            item.stars = new Image[3];
            for (int i = 0; i < item.stars.Length; i++)
            {
                item.stars[i] = Add<Image>("Star " + (i + 1), item.starsPivot);
                item.stars[i].color = item.starColorEmpty;
            }
            // Both the stars and the lock start hidden on the prefab.
            item.starsPivot.SetActive(false);
            item.lockSprite = Object("Lock", itemPrefab);
            item.lockSprite.SetActive(false);

            // The two icon prefabs come from the same builder and differ only in name.
            iconPrefab = MakeIcon("Page Icon");
            lockedIconPrefab = MakeIcon("Page Icon Locked");
        }

        static GameObject MakeIcon(string name)
        {
            var go = Prefab(name);
            go.AddComponent<RectTransform>();
            var icon = go.AddComponent<PageIcon>();
            icon.defaultIconObject = Object("Default", go);
            icon.selectedIconObject = Object("Selected", go);
            // The default icon starts shown and the selected icon starts hidden.
            icon.selectedIconObject.SetActive(false);
            return go;
        }
    }
}
