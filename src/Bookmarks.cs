/*
 * Lays out one marker per catalogue page in a horizontal row centred on zero. The scene's template
 * marker is reused as the first marker and the rest are cloned under this transform. It then
 * highlights the marker whose index equals the selected-page parameter.
 */
using System.Collections.Generic;
using UnityEngine;

public class Bookmarks : MonoBehaviour
{
    public FloatParameter spacing;
    public IntParameter amountOfPages;
    public IntParameter selectedPage;

    public BookmarkItem bookmarkInstance;
    public RectTransform rectTransform;

    private List<BookmarkItem> _bookmarkItems;

	public void Build()
    {
        _bookmarkItems = new List<BookmarkItem>();
        _bookmarkItems.Add(bookmarkInstance);
        // Span from the first to the last marker centre; e.g. spacing 40 and 5 pages give 160, so
        // the markers sit at -80, -40, 0, 40 and 80.
        float fullBookmarkSize = spacing.value * (amountOfPages.value - 1);

        Vector2 position = bookmarkInstance.rectTransform.anchoredPosition;
        position.x = -(fullBookmarkSize / 2.0f);
        bookmarkInstance.rectTransform.anchoredPosition = position;

        if (amountOfPages.value > 1)
        {
            for (int i = 1; i < amountOfPages.value; i++)
            {
                position.x += spacing.value;
                BookmarkItem _item = DuplicateBookmarkInstance();
                _item.rectTransform.anchoredPosition = position;
                _bookmarkItems.Add(_item);
            }
        }
    }

    BookmarkItem DuplicateBookmarkInstance()
    {
        return Instantiate<BookmarkItem>(bookmarkInstance, rectTransform);
    }

    public void OnPageSelected()
    {
        // Page selection can arrive before Build has run, and until then there is nothing to
        // highlight.
        if (_bookmarkItems == null)
        {
            return;
        }

        for (int i = 0; i < _bookmarkItems.Count; i++)
        {
            if (i == selectedPage.value)
            {
                _bookmarkItems[i].Select();
            }
            else
            {
                _bookmarkItems[i].Deselect();
            }
        }
    }
}
