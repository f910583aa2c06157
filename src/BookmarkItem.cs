/*
 * Shows one page marker in either its default or its selected look by toggling which of its two
 * sprite objects is active.
 */
using UnityEngine;

public class BookmarkItem : MonoBehaviour
{
    public RectTransform rectTransform;
    public GameObject defaultSprite;
    public GameObject selectedSprite;

    public void Select()
    {
        defaultSprite.SetActive(false);
        selectedSprite.SetActive(true);
    }

    public void Deselect()
    {
        defaultSprite.SetActive(true);
        selectedSprite.SetActive(false);
    }
}
