/*
 * Builds the store's paged item grid. It divides the item list into pages sized by the page
 * settings, places each page one page offset to the right of the previous one and registers
 * matching swipe positions. It then fills the pages and builds the bookmark row. Swipe control
 * reports settled pages back through OnPageSelected, and OnItemPicked keeps one selected item
 * across all pages.
 */
using System.Collections.Generic;
using UnityEngine;
using CylaLin.GameEvents;

namespace ItemsStore
{
    public class Catalogue : MonoBehaviour
    {
        /// <summary>
        /// The first Catalogue to wake becomes the shared instance; later ones leave it unchanged.
        /// </summary>
        static Catalogue instance;

        public static Catalogue Instance
        {
            get { return instance; }
        }

        public RectTransform pivot;
        public IntParameter currentPageParameter;
        public IntParameter amountOfPagesParameter;
        public GameEvent onPageSelectedEvent;
        public GameEvent onCatalogueCreated;
        public FloatParameter pagesSpacing;
        public PageSettings pageSettings;
        public SwipeControl swipeControl;
        public Bookmarks bookmarks;

        private Page _selectedPage;

        private List<Page> _pages;
        public List<Page> Pages
        {
            get { return _pages; }
        }

        PageItem _lastSelectedItem;

        void Awake()
        {
            Singleton();

            // The pivot's image is turned off at runtime, while its size still sets the page area.
            pivot.GetComponent<UnityEngine.UI.Image>().enabled = false;

            swipeControl.onPageSelected = new OnPageSelected(OnPageSelected);     
        }

        void Singleton()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        public void OnItemPicked(int pageIndex, int itemIndex, PageItem _pageItem)
        {
            // Picking the already selected item again does nothing, not even a swipe.
            if (_lastSelectedItem == _pageItem)
            {
                return;
            }

            swipeControl.SwipeToPage(pageIndex);

            if (_lastSelectedItem != null)
            {
                _lastSelectedItem.BaseDeselect();
            }

            _lastSelectedItem = _pageItem;
            _pageItem.BaseSelect();
        }

        public void BuildPages(List<ItemData> items)
        {
            float pageWidth = pivot.sizeDelta.x;
            // Pages sit a full width plus a spacing fraction apart; e.g. width 600 and spacing 0.1
            // give 660 per page.
            float pageOffset = pageWidth + pageWidth * pagesSpacing.value;

            int totalAmountOfPageItems = pageSettings.horizontalItems.value * pageSettings.verticalItems.value;
            // Rounds up: with 3 by 2 items per page, 14 items give 2 full pages plus 2 left over,
            // so 3 pages. Both counts must be positive, since their product is the divisor.
            int amountOfPages = items.Count / totalAmountOfPageItems;
            int additionalItems = items.Count % totalAmountOfPageItems;
            if (additionalItems > 0)
            {
                amountOfPages++;
            }

            swipeControl.Initialize();

            _pages = new List<Page>();

            for (int i = 0; i < amountOfPages; i++)
            {
                _pages.Add(Page.NewPage(pivot, i * pageOffset, i, pageSettings));
                swipeControl.AddPagePosition(new Vector3(i * pageOffset, 0.0f, 0.0f));
            }

            int currentPage = 0;
            int currentPageItemsCount = 0;
            // Items are dealt in order, filling each page before moving to the next.
            for (int i = 0; i < items.Count; i++)
            {
                _pages[currentPage].AddItem(items[i]);
                currentPageItemsCount++;

                if (currentPageItemsCount >= totalAmountOfPageItems)
                {
                    currentPageItemsCount = 0;
                    currentPage++;
                }
            }

            for (int i = 0; i < amountOfPages; i++)
            {
                _pages[i].BuildPageItems();
            }

            amountOfPagesParameter.value = amountOfPages;

            bookmarks.Build();
            onCatalogueCreated.OnEvent();
        }

        public void GotoPage(int index)
        {
            swipeControl.GotoPage(index);
        }

        public void OnPageSelected(int page)
        {
            // The parameter is set before the event so that listeners which read it see the new
            // page.
            currentPageParameter.value = page;
            onPageSelectedEvent.OnEvent();

            if (_pages[page] != _selectedPage)
            {
                _selectedPage = _pages[page];
            }
        }
    }
}
