/*
 * On start, moves a UI element or this transform to a set position when the screen is more than
 * twice as tall as it is wide.
 */
using UnityEngine;

public class UltraWidescreenOffset : MonoBehaviour {
    public RectTransform rectTransform;
    public Vector3 position;

    void Start () {
        ProcessAspect();
    }

    void ProcessAspect()
    {
        float _aspectRatio = (float)Screen.height / (float)Screen.width;
        float _aspectRatioTwoByOne = 2f;
        // For a 1080x2400 screen, 2400/1080 is about 2.22, which halves to about 1.11, so the
        // offset applies. Exactly 2:1 gives 1 and does not.
        float _proceduralValue = _aspectRatio / _aspectRatioTwoByOne;
        if (_proceduralValue > 1f)
        {
            if (rectTransform)
            {
                rectTransform.anchoredPosition = position;
            }
            else
            {
                transform.localPosition = position;
            }
        }
    }
}
