/*
 * Show sets the animator's show trigger and plays a popup sound only when an audio controller
 * exists; control is turned off and on by deactivating or activating the buttons object.
 */
using UnityEngine;

// The small debriefing over the level, with its buttons.
public abstract class DebriefLite : MonoBehaviour
{
    public Animator animatorComponent;
    public GameObject buttonsManagerObject;

    public void Show()
    {
        animatorComponent.SetTrigger("show");
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayDebriefingPassableLitePopup();
        }
    }

    public void DisableControl()
    {
        buttonsManagerObject.SetActive(false);
    }

    public void EnableControl()
    {
        buttonsManagerObject.SetActive(true);
    }
}
