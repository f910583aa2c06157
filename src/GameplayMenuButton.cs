/*
 * Opens the arcade navigation menu on press, only while no navigation popup exists, so a second
 * menu is never stacked.
 */
using UnityEngine;

public class GameplayMenuButton : MonoBehaviour
{
    public static GameplayMenuButton instance;

    void Awake()
    {
        instance = this;
    }

    public void OnButton()
    {
        if (NavigationPopup.instance == null)
        {
            Modules.instance.InstantiateArcadeNavMenu();
        }
    }
}
