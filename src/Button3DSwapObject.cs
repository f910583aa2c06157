/*
 * Shows pressedObject instead of defaultObject while the button is pressed and swaps them back on
 * release; both references must be assigned.
 */
using UnityEngine;

public class Button3DSwapObject : Button3D
{
    [Header("Swaping Objects")]
    public GameObject defaultObject;
    public GameObject pressedObject;

    public override void PressingAction()
    {
        defaultObject.SetActive(false);
        pressedObject.SetActive(true);
    }

    public override void ReleasingAction()
    {
        defaultObject.SetActive(true);
        pressedObject.SetActive(false);
    }
}
