/*
 * Bobs a UI element up and down around its starting anchored position, adding amplitude times the
 * cosine of an advancing phase each frame.
 */
using UnityEngine;

namespace CylaLin.Components
{
    public class CanvasProceduralSwing : MonoBehaviour
    {
        public float amplitude;
        public float frequency;
        public float timeOffset;

        private RectTransform _transform;
        private Vector3 _initialPoistion;

        private float _t;

        public Vector2 InitialPosition { set => _initialPoistion = value; }

        private void Awake()
        {
            _transform = gameObject.GetComponent<RectTransform>();
            _initialPoistion = _transform.anchoredPosition;
        }

        private void Update()
        {  
            float delta = Mathf.Cos(_t + timeOffset);
            // The phase grows by frequency radians per second, so a frequency of π gives one full
            // swing every 2 seconds.
            _t += Time.deltaTime * frequency;
           
            Vector3 offset = new Vector3(0, delta * amplitude, 0);
            _transform.anchoredPosition = _initialPoistion + offset;          
        }
    }
}
