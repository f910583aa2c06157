/*
 * Singleton reached through a read-only property. Each Awake overwrites it, and SwitchScene passes
 * the scene straight to SceneLoader.
 */
using UnityEngine;

public class TransitionController : MonoBehaviour
{
    private static TransitionController instance;

    public static TransitionController Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    public void SwitchScene(Scenes _scene)
    {
        SceneLoader.LoadScene(_scene);
    }
}
