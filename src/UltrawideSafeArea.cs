/*
 * On screens taller than twice their width, pulls a RectTransform's top and bottom edges inward
 * once at Start, using built-in or custom insets.
 */
using UnityEngine;

public class UltrawideSafeArea : MonoBehaviour
{
    [SerializeField]
    private RectTransform rectTransform;

    public bool useCustomValues;
    public float customTop;
    public float customBottom;
    private float top = 97;
    private float bottom = 78;
    // ========================================================

    private void Reset()
    {
        rectTransform = gameObject.GetComponent<RectTransform>();
    }
    // ========================================================

    private void Start()
    {
        float _currentAspect = (float)Screen.height / (float)Screen.width;
        float _delta = _currentAspect / 2f;

        // For 1080×2400 the ratio is 2.22 and the delta 1.11, so the insets apply; 1080×1920 gives
        // 0.89 and nothing changes.
        if(_delta > 1f)
        {
            ProcessUltrawide();
        }
    }
    // ========================================================

    private void ProcessUltrawide()
    {
        float _top = top;
        float _bottom = bottom;
        if (useCustomValues)
        {
            _top = customTop;
            _bottom = customBottom;
        }
               
        // Setting both offsets also zeroes the horizontal offsets, so the left and right edges sit
        // on their anchors.
        rectTransform.offsetMax = new Vector2(0, -_top);
        rectTransform.offsetMin = new Vector2(0, _bottom);
    }
    // ========================================================
}
