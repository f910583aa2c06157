/*
 * SlideOut fires the out trigger; OnSlidedOut destroys the whole object when called.
 */
using UnityEngine;

public class TransitionLogoOut : MonoBehaviour
{
    public Animator animatorComponent;

    public void SlideOut()
    {
        animatorComponent.SetTrigger("out");
    }

    public void OnSlidedOut()
    {
        Destroy(gameObject);
    }
}
