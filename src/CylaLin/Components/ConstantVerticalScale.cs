/*
 * Scales a UI element uniformly, once at Start, by the screen's height-to-width ratio divided by
 * 2, capped at 1.
 */
using UnityEngine;

namespace CylaLin.Components
{
    public class ConstantVerticalScale : MonoBehaviour
    {
        public RectTransform rectTransform;
        // ========================================================
        float initialAspect;
        // ========================================================

        private void Reset()
        {
            // Keeps a reference that is already assigned when the component is reset in the
            // editor.
            if(rectTransform != null)
            {
                return;
            }

            rectTransform = gameObject.GetComponent<RectTransform>();          
            initialAspect = 2f;
        }
        // ========================================================

        private void Start()
        {
            initialAspect = 2f;
            ProcessScale();
        }
        // ========================================================

        private void ProcessScale()
        {
            float currentAspect = (float)Screen.height / (float)Screen.width;
            float _delta = currentAspect / initialAspect;

            // The cap keeps taller screens at full size: 1080×1920 gives 1.78/2 ≈ 0.89, while
            // 1080×2400 gives 1.11, which is clamped to 1.
            if(_delta > 1f)
            {
                _delta = 1f;
            }

            ApplyScaleToRectTransform(_delta);
        }
        // ========================================================

        private void ApplyScaleToRectTransform(float _scale)
        {
            if(rectTransform != null)
            {
                rectTransform.localScale = new Vector3(_scale, _scale, _scale);
                return;
            }
            // Falls back to this object's own transform when no RectTransform is assigned.
            transform.localScale = new Vector3(_scale, _scale, _scale);           
        }
        // ========================================================
    }
}
