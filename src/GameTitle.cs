/*
 * Keeps the first instance as a static reference; Hide fires the animator's hide trigger and
 * OnHide destroys the parent object.
 */
using UnityEngine;

public class GameTitle : MonoBehaviour
{
    public GameObject parent;
    public static GameTitle instance;
    public Animator animatorComponent;


    private void Awake()
    {
        Singleton();
    }
    private void Singleton()
    {
        // Later instances leave the reference unchanged and are not destroyed.
        if(instance == null)
        {
            instance = this;
        }
    }



    public void Hide()
    {
        animatorComponent.SetTrigger("hide");
    }


    public void OnHide()
    {
        Destroy(parent);
    }

}
