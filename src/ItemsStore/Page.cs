/*
 * Represents one catalogue page. NewPage creates its RectTransform under the pivot at a horizontal
 * offset, and AddItem collects item data. BuildPageItems then lays the items out row by row in a
 * grid centred on the page, creating a cell for each through the settings' factory. PageItems is
 * null until BuildPageItems has run.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ItemsStore
{
    public class Page : MonoBehaviour
    {
        private PageSettings _settings;
        private RectTransform _rectTransform;

        private List<ItemData> _dataItems;
        private List<PageItem> _pageItems;
        public List<PageItem> PageItems
        {
            get { return _pageItems; }
        }

        private int _index;

        public static Page NewPage(RectTransform pivot, float horizontalOffset, int index, PageSettings settings)
        {
            GameObject pageObject = new GameObject();
            RectTransform rectTransform = pageObject.AddComponent<RectTransform>();
            rectTransform.parent = pivot;
            rectTransform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            // Each page takes the pivot's size, so the cell sizes below come from it.
            rectTransform.sizeDelta = pivot.sizeDelta;
            rectTransform.anchoredPosition = new Vector2(horizontalOffset, 0.0f);

            Page newPage = pageObject.AddComponent<Page>();
            newPage._rectTransform = rectTransform;
            newPage._settings = settings;
            newPage.InitializeItemsList();
            newPage._index = index;

            return newPage;
        }

        void InitializeItemsList()
        {
            _dataItems = new List<ItemData>();
        }

        public void AddItem(ItemData item)
        {
            _dataItems.Add(item);
        }

        public void BuildPageItems()
        {
            _pageItems = new List<PageItem>();

            // E.g. a 600 by 400 page with 3 by 2 cells gives 200 by 200 cells, the first centred
            // at (-200, 100). The row continues at x 0 and 200, then drops to y -100.
            float cellWidth = _rectTransform.sizeDelta.x / _settings.horizontalItems.value;
            float cellHeight = _rectTransform.sizeDelta.y / _settings.verticalItems.value;

            float horizontalStartPosition = -(_rectTransform.sizeDelta.x / 2.0f) + (cellWidth / 2.0f);
            float verticalStartPosition = _rectTransform.sizeDelta.y / 2.0f - (cellHeight / 2.0f);

            int horizontalCommonCounter = 0;
            int verticalCommonCounter = 0;
            for (int i = 0; i < _dataItems.Count; i++)
            {
                CreatePageItem(_dataItems[i], new Vector2(horizontalStartPosition + horizontalCommonCounter * cellWidth, verticalStartPosition + verticalCommonCounter * cellHeight), i);
                horizontalCommonCounter++;
                if (horizontalCommonCounter >= _settings.horizontalItems.value)
                {
                    horizontalCommonCounter = 0;
                    // Y decreases per row because anchored Y grows upward, so rows fill from the
                    // top.
                    verticalCommonCounter--;
                }
            }
        }

        void CreatePageItem(ItemData itemData, Vector2 position, int itemIndex)
        {
            PageItem pageItem = _settings.factory.CreatePageItem();
            // Index is the position within this page, not in the whole catalogue; PageIndex names
            // the page.
            pageItem.Index = itemIndex;
            pageItem.PageIndex = _index;

            RectTransform rect = pageItem.GetComponent<RectTransform>();
            rect.parent = _rectTransform;
            rect.anchoredPosition = position;
            rect.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            // Data is provided only after the cell is parented and placed.
            pageItem.ProvideData(itemData);

            _pageItems.Add(pageItem);
        }
    }
}
