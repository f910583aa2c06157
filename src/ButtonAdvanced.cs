/*
 * Extends the Unity UI Button so pressing it can swap two objects, recolour an image, a text and a
 * second image, and rescale the button. Start caches the normal colours and scale. Pointer down
 * applies the pressed look; pointer up, or leaving the button while pressed, restores the normal
 * one. Each effect has its own flag, and both transitions are skipped while the button is not
 * interactable.
 */
using UnityEngine;

public class ButtonAdvanced : UnityEngine.UI.Button
{
    // ========================================================
    public bool _swapObjects = false;
    /// <summary>
    /// Both objects must be assigned when _swapObjects is on, since SwappingObjects toggles them
    /// without a null check; the normal one shows when released and the pressed one while held.
    /// </summary>
    public GameObject _objSwapNormal = null;
    public GameObject _objSwapPressed = null;
    // ========================================================
    public bool _swapImageColor = false;
    public UnityEngine.UI.Image _imageComponent = null;
    /// <summary>
    /// Replaced in Start by the image's current colour whenever the swap is enabled and the image
    /// is assigned, like the text and other-image normal colours.
    /// </summary>
    public Color _imageColorNormal;
    public Color _imageColorPressed;
    // ========================================================
    public bool _swapTextColor = false;
    public UnityEngine.UI.Text _textComponent = null;
    public Color _textColorNormal;
    public Color _textColorPressed;
    // ========================================================
    private bool _isPressed = false;
    // ========================================================
    public bool _swapOtherImageColor = false;
    public UnityEngine.UI.Image _otherImageComponent = null;
    public Color _otherImageColorNormal;
    public Color _otherImageColorPressed;
    // ========================================================
    public bool _useScaling= false;
    private Vector3 _initialScale;
    /// <summary>
    /// Computed in Start as the initial scale times _scaling: an initial (1,1,1) with _scaling 0.9
    /// gives (0.9,0.9,0.9), and a _scaling left at 0 gives zero scale while pressed.
    /// </summary>
    private Vector3 _pressedScale = Vector3.zero;
    private RectTransform _rectTransform;
    public float _scaling;
    // ========================================================

    protected override void Start()
    {
        // Base Start runs first, then the caches read the components' current state, so whatever
        // look the button has at Start becomes its normal look.
        base.Start();       
        CacheColors();
        CacheLocalScale();
    }
    // ========================================================

    private void CacheColors()
    {
        if (_swapImageColor && _imageComponent != null)
        {
            _imageColorNormal = _imageComponent.color;
        }
        if (_swapTextColor && _textComponent != null)
        {
            _textColorNormal = _textComponent.color;
        }
        if (_swapOtherImageColor && _otherImageComponent != null)
        {
            _otherImageColorNormal = _otherImageComponent.color;
        }
    }
    // ========================================================

    private void CacheLocalScale()
    {
        if(_useScaling)
        {
            // The RectTransform and both scales are captured once, and only when _useScaling is
            // already on at Start.
            _rectTransform = gameObject.GetComponent<RectTransform>();
            _initialScale = _rectTransform.localScale;
            _pressedScale = _initialScale * _scaling;
        }
    }
    // ========================================================

    public override void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        _isPressed = true;
        ShowPressed();
    }
    // ========================================================

    public override void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
    {       
        base.OnPointerUp(eventData);        
        _isPressed = false;        
        ShowNormal();
    }
    // ========================================================

    public override void OnPointerExit(UnityEngine.EventSystems.PointerEventData eventData)
    {
        base.OnPointerExit(eventData);

        // Only a press in progress is undone on exit, so hovering in and out without pressing
        // leaves the visuals alone; a later pointer up simply reapplies the normal look.
        if (_isPressed)
        {
            _isPressed = false;
            ShowNormal();
        }      
    }
    // ========================================================

    private void ShowPressed()
    {
        // A non-interactable button keeps whatever look it currently has.
        if (!interactable)
        {
            return; 
        }

        SwappingImageColor(true);
        SwappingOtherImageColor(true);

        SwappingTextColor(true);

        SwappingObjects(true);

        SwappingScale(true);
    }
    // ========================================================

    private void ShowNormal()
    {      
        if (!interactable)
        {
            return;
        }

        SwappingImageColor(false);
        SwappingOtherImageColor(false);

        SwappingTextColor(false);

        SwappingObjects(false);

        SwappingScale(false);
    }
    // ========================================================

    private void SwappingObjects(bool _pressed)
    {
        if(!_swapObjects)
        {
            return;
        }
        _objSwapNormal.SetActive(!_pressed);
        _objSwapPressed.SetActive(_pressed);
    }
    // ========================================================

    private void SwappingImageColor(bool _pressed)
    {
        if (!_swapImageColor)
        {
            return;
        }

        if(_pressed)
        {
            _imageComponent.color = _imageColorPressed;
        }
        else
        {
            _imageComponent.color = _imageColorNormal;
        }       
    }
    // ========================================================

    private void SwappingOtherImageColor(bool _pressed)
    {
        if (!_swapOtherImageColor)
        {
            return;
        }

        if (_pressed)
        {
            _otherImageComponent.color = _otherImageColorPressed;
        }
        else
        {
            _otherImageComponent.color = _otherImageColorNormal;
        }
    }
    // ========================================================

    private void SwappingTextColor(bool _pressed)
    {
        if (!_swapTextColor)
        {
            return;
        }

        if (_pressed)
        {
            _textComponent.color = _textColorPressed;
        }
        else
        {
            _textComponent.color = _textColorNormal;
        }
    }
    // ========================================================

    private void SwappingScale(bool _pressed)
    {
        if(!_useScaling)
        {
            return;
        }

        if(_pressed)
        {
            // Uses the scale cached in Start, so the pressed size is relative to the size the
            // button had then.
            _rectTransform.localScale = _pressedScale;
        } 
        else
        {
            _rectTransform.localScale = _initialScale;
        }
    }
    // ========================================================
}
