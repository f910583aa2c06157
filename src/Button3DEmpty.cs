/*
 * Button3D variant whose pressing and releasing hooks do nothing.
 */
using UnityEngine;

public class Button3DEmpty : Button3D
{
    public override void PressingAction()
    {

    }

    public override void ReleasingAction()
    {

    }
}
