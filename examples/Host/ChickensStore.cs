/*
 * Builds the chickens store scene: the camera, the store, a paged catalogue of chickens, the
 * selected chicken's details view, and event listeners that tie them to the store's sound and
 * postprocess. The page item prefab and its pick event are made on a first build and shared by
 * later builds. The catalogue has a factory that copies that prefab into each page, a swipe
 * control that moves its pages, and bookmarks that read the same page parameters as the catalogue.
 * The catalogue and the details view are built before the listeners because Listen reads the
 * events that those two create.
 */
using CylaLin.GameEvents;
using ItemsStore;
using ItemsStore.Chickens;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    // The chickens store's scene: the catalogue of the chickens in pages with their bookmarks, the details view
    // of the selected chicken with its purchase and follow buttons, the store's back button and its sounds.
    // Buttons: send Chicken Page Item(Clone)#N OnButtonClick, send Chicken Details OnPurchaseButton,
    // send Follow Facebook Follow, send Chickens Store OnBackButton; a swipe turns the pages.
    public static class ChickensStoreScene
    {
        /// <summary>
        /// This scene name is the key that Register passes to the player.
        /// </summary>
        public const string Name = "ItemsStore";

        public static void Register() => Player.RegisterScene(Name, BuildScene);

        /// <summary>
        /// Each page item raises this event when picked, and the scene plays the UI button sound in
        /// response.
        /// </summary>
        static GameEvent onPageItemPicked;
        static GameObject pageItemPrefab;

        static void BuildScene()
        {
            // MakePrefabs sets both fields, so checking the prefab covers the event as well.
            if (pageItemPrefab == null) MakePrefabs();

            MainCamera();
            Object("Transition Controller").AddComponent<TransitionController>();

            var audio = Object("Chickens Store Audio").AddComponent<ChickensStoreAudio>();
            var postprocess = Object("Postprocess").AddComponent<Postprocess>();

            var store = Object("Chickens Store").AddComponent<ChickensStore>();
            store.isArcadeEnabled = ArcadeLevel.Bool("Is Arcade Enabled", true);
            // The store holds its own copy of the rewarded video button, placed under the store's
            // transform.
            store.rewardedVideoButton = UnityEngine.Object.Instantiate(Offers.RewardedVideoButton(), store.transform);

            var catalogue = MakeCatalogue();
            var itemsStore = Object("Items Store").AddComponent<ItemsStore.ItemsStore>();
            itemsStore._database = itemsStore.gameObject.AddComponent<ChickensDatabase>();
            // The items store pairs the chickens database with the catalogue built just above.
            itemsStore._catalogue = catalogue;

            var details = MakeDetailsView();

            // Each Listen call makes its own root object named after the event, so the purchase
            // event gets two objects with the same name, one for each response.
            Listen(catalogue.onCatalogueCreated, postprocess.OnCatalogueCreated);
            Listen(catalogue.onPageSelectedEvent, catalogue.bookmarks.OnPageSelected);
            Listen(details.onChickenPurchased, postprocess.UpdateAvailability);
            Listen(details.onChickenPurchased, audio.PlayPurchasing);
            Listen(details.onNotEnoughtCoins, audio.PlayNotEnoughtCoins);
            Listen(onPageItemPicked, audio.PlayButtonUI);
        }

        // a GameEvent listener, as the scene's listener objects hold them
        static void Listen(GameEvent gameEvent, UnityAction response) =>
            ArcadeLevel.Listener(Object(gameEvent.name + " Listener"), gameEvent, response);

        static Catalogue MakeCatalogue()
        {
            var go = Object("Catalogue");
            var area = go.AddComponent<RectTransform>();
            var catalogue = go.AddComponent<Catalogue>();
            catalogue.pivot = Object("Pages", go).AddComponent<RectTransform>();
            // The page area is 900 by 1200 units.
            catalogue.pivot.sizeDelta = new Vector2(900, 1200);
            catalogue.pivot.gameObject.AddComponent<Image>();
            // Both page parameters start at 0; the bookmarks below get these same objects, so they
            // see whatever the catalogue writes to them.
            catalogue.currentPageParameter = ArcadeLevel.Int("Current Page", 0);
            catalogue.amountOfPagesParameter = ArcadeLevel.Int("Amount Of Pages", 0);
            catalogue.onPageSelectedEvent = Asset<GameEvent>("On Page Selected");
            catalogue.onCatalogueCreated = Asset<GameEvent>("On Catalogue Created");
            catalogue.pagesSpacing = ArcadeLevel.Float("Pages Spacing", 0.1f);

            var factory = go.AddComponent<ChickenPageItemFactory>();
            factory.pageItemPrefab = pageItemPrefab;
            // Two items across and two down make four chickens on each page.
            catalogue.pageSettings = new PageSettings
            {
                factory = factory,
                horizontalItems = ArcadeLevel.Int("Horizontal Items", 2),
                verticalItems = ArcadeLevel.Int("Vertical Items", 2)
            };

            // The swipe is measured inside the catalogue's rect and moves the pages' pivot.
            catalogue.swipeControl = go.AddComponent<SwipeControl>();
            catalogue.swipeControl.parent = area;
            catalogue.swipeControl.rectTransform = catalogue.pivot;

            var bookmarks = Object("Bookmarks", go).AddComponent<Bookmarks>();
            bookmarks.rectTransform = bookmarks.gameObject.AddComponent<RectTransform>();
            bookmarks.spacing = ArcadeLevel.Float("Bookmarks Spacing", 60);
            bookmarks.amountOfPages = catalogue.amountOfPagesParameter;
            bookmarks.selectedPage = catalogue.currentPageParameter;
            // A single bookmark serves as the template for the bookmarks; its selected sprite
            // starts hidden, so it first shows as unselected.
            var bookmark = Object("Bookmark", bookmarks.gameObject).AddComponent<BookmarkItem>();
            bookmark.rectTransform = bookmark.gameObject.AddComponent<RectTransform>();
            bookmark.defaultSprite = Object("Default", bookmark.gameObject);
            bookmark.selectedSprite = Object("Selected", bookmark.gameObject);
            bookmark.selectedSprite.SetActive(false);
            bookmarks.bookmarkInstance = bookmark;
            catalogue.bookmarks = bookmarks;
            return catalogue;
        }

        static ChickenDetailsView MakeDetailsView()
        {
            var details = Object("Chicken Details").AddComponent<ChickenDetailsView>();
            details.chickenPivot = Object("Chicken Pivot", details.gameObject).transform;

            details.purchaseButton = Object("Purchase Button", details.gameObject);
            details.priceLabel = Add<TextMesh>("Price", details.purchaseButton);
            // The coin icon is aligned to the price text; 0.5 is the width used for each character
            // and 0.3 is the gap after the text.
            var align = details.purchaseButton.AddComponent<AlignObjectWithTextMesh>();
            align.textMesh = details.priceLabel;
            align.objectTransform = Object("Coin Icon", details.purchaseButton).transform;
            align.characterWidth = 0.5f;
            align.offset = 0.3f;
            details.priceAlignment = align;
            // The purchase button starts hidden, as do both follow panels below.
            details.purchaseButton.SetActive(false);

            details.followFacebookUI = Object("Follow Facebook", details.gameObject);
            details.followFacebookUI.AddComponent<FollowOnFacebook>();
            details.followFacebookUI.SetActive(false);
            details.followInstagramUI = Object("Follow Instagram", details.gameObject);
            details.followInstagramUI.AddComponent<FollowOnInstagram>();
            details.followInstagramUI.SetActive(false);

            // These two events are created here and wired in BuildScene to the postprocess and the
            // store's sounds.
            details.onChickenPurchased = Asset<GameEvent>("On Chicken Purchased");
            details.onNotEnoughtCoins = Asset<GameEvent>("On Not Enough Coins");
            return details;
        }

        static void MakePrefabs()
        {
            onPageItemPicked = Asset<GameEvent>("On Page Item Picked");

            pageItemPrefab = Prefab("Chicken Page Item");
            var item = pageItemPrefab.AddComponent<ChickenPageItem>();
            item.rectTransform = pageItemPrefab.AddComponent<RectTransform>();
            item.onPageItemPicked = onPageItemPicked;
            item.chickenPivot = Object("Chicken Pivot", pageItemPrefab).transform;
            // A locked chicken and its selector are tinted half grey; a purchased one shows white,
            // with a green selector.
            item.lockedColor = new Color(0.5f, 0.5f, 0.5f, 1);
            item.purchasedColor = Color.white;
            item.selectorColorLocked = new Color(0.5f, 0.5f, 0.5f, 1);
            item.selectorColorPurchased = Color.green;
            item.bgImage = pageItemPrefab.AddComponent<Image>();
            item.selectorImage = Add<Image>("Selector", pageItemPrefab);
            // The selector image's own object is the selection marker, hidden until an item is
            // selected.
            item.selectingObject = item.selectorImage.gameObject;
            item.selectingObject.SetActive(false);
            item.socialIcon = Add<Image>("Social Icon", pageItemPrefab);
            item.socialIcon.gameObject.SetActive(false);
            // Both social sprites are blank and differ only by name.
            item.facebookSprite = new Sprite { name = "Facebook" };
            item.instagramSprite = new Sprite { name = "Instagram" };
            item.alertIcon = Object("Alert Icon", pageItemPrefab);
            item.alertIcon.SetActive(false);
        }
    }
}
