/*
 * Holds two acceleration values for other code and plays the animator's jump trigger.
 */
using UnityEngine;

public class Trampoline : MonoBehaviour
{
    public float angularAcceleration;
    public float verticalAcceleration;
    public Animator animatorComponent;

    public void Animate()
    {
        animatorComponent.SetTrigger("jump");
    }
}
