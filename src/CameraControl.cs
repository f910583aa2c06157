/*
 * Plays a strong or weak camera shake by setting the matching trigger on the assigned animator,
 * reached through the last-awakened instance.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public static CameraControl instance;

    public Animator animatorComponent;

    void Awake()
    {
        instance = this;
    }

    public void ShakeCameraStrong()
    {
        animatorComponent.SetTrigger("shake_strong");
    }

    public void ShakeCameraWeak()
    {
        animatorComponent.SetTrigger("shake_weak");
    }
}
