/*
 * Base class for world-space buttons defined by a rectangle around the object; subclasses supply
 * what pressing and releasing do. On Start, a button registers with a Button3DManager found by
 * object name, can size its rectangle from its world scale, and hides two social-link buttons
 * picked by object name. Press and Release act only on a change of state, so each PressingAction
 * is followed by at most one ReleasingAction. The rectangle is drawn as an editor gizmo.
 */
using UnityEngine;
using UnityEngine.Events;
public abstract class Button3D : MonoBehaviour {
    [Header("Event")]
    public UnityEvent someEvent;

    [Header("Rectangle")]
    public Vector2 bounds;
    public Vector2 position;

    public bool boundsBasedOnScale;
    public float xSizeMultiplier;
    public float ySizeMultiplier;

    [Header("Tapping way")]
    public bool eventOnTouch;
    public bool isActive;

    protected bool isPressed;

    [Header("Auto registering in manager")]
    public string managerName;

    public bool IsPressed{
        get { return isPressed;}
        set{ isPressed = value;}
    }

    public void StartEvent(){
        if(someEvent != null){
            someEvent.Invoke();
        }
    }

    void Start(){
        UnityEngine.Debug.LogError("@@@@@@  unity Button3D 33==" + gameObject.name);
        RegisterButtonInManager();
        FitBoundsToScale();
        if ("Facebook button".Equals(gameObject.name) || "Instagram button".Equals(gameObject.name)) {
            gameObject.SetActive (false);
        }
    }

    void Awake(){
    }

    /// <summary>
    /// Sizes the rectangle from world size: a lossy scale of 2 with a multiplier of 0.5 gives a
    /// half-extent of 1.
    /// </summary>
    void FitBoundsToScale(){
        if (boundsBasedOnScale){
            bounds.x = transform.lossyScale.x * xSizeMultiplier;
            bounds.y = transform.lossyScale.y * ySizeMultiplier;
        }
    }

    /// <summary>
    /// Registration is skipped without any message when no object has that name or the object has
    /// no Button3DManager.
    /// </summary>
    void RegisterButtonInManager() {
        if(managerName != string.Empty) {
            GameObject _managerObject = GameObject.Find(managerName);
            if(_managerObject != null) {
                Button3DManager _manager = _managerObject.GetComponent<Button3DManager>();
                if(_manager != null) {
                    _manager.RegisterButton(this);
                }
            }
        }
    }

    void OnDrawGizmos() {
        Draw();
    }

    void Draw() {
        float _xPos = transform.position.x + position.x;
        float _yPos = transform.position.y + position.y;
        float _zPos = transform.position.z;

        Gizmos.DrawLine(new Vector3(_xPos - bounds.x, _yPos + bounds.y, _zPos), new Vector3(_xPos + bounds.x, _yPos + bounds.y, _zPos));
        Gizmos.DrawLine(new Vector3(_xPos - bounds.x, _yPos - bounds.y, _zPos), new Vector3(_xPos + bounds.x, _yPos - bounds.y, _zPos));
        Gizmos.DrawLine(new Vector3(_xPos - bounds.x, _yPos + bounds.y, _zPos), new Vector3(_xPos - bounds.x, _yPos - bounds.y, _zPos));
        Gizmos.DrawLine(new Vector3(_xPos + bounds.x, _yPos + bounds.y, _zPos), new Vector3(_xPos + bounds.x, _yPos - bounds.y, _zPos));
    }

    /// <summary>
    /// Repeated Press calls while the button is held do nothing until Release runs.
    /// </summary>
    public void Press() {
        UnityEngine.Debug.LogError("@@@@@   unity: Button3D=>press===>" + gameObject.name);
        if (isPressed == false) {
            PressingAction();
            isPressed = true;
        }
    }

    public void Release() {
        if (isPressed == true) {
            ReleasingAction();
            isPressed = false;
        }
    }

    public abstract void PressingAction();
    public abstract void ReleasingAction();
}
