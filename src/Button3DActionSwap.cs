/*
 * Concrete Button3D that forwards press and release to two UnityEvents configured in the
 * inspector.
 */
using UnityEngine;
using UnityEngine.Events;

public class Button3DActionSwap : Button3D
{
    [Header("Swap Actions")]
    public UnityEvent pressingAction;
    public UnityEvent releasingAction;

    public override void PressingAction()
    {
        pressingAction.Invoke();
    }

    public override void ReleasingAction()
    {
        releasingAction.Invoke();
    }
}
