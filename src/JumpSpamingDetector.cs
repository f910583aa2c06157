/*
 * Counts the player's jumps: past the third it fires the animator's hide trigger. The first jump
 * made while something is inside the trigger shows the message once.
 */
using PlatformEngine;
using UnityEngine;

public class JumpSpamingDetector : MonoBehaviour
{
    public Animator animator;
    public GameObject message;

    private bool isPlayerTriggered;
    private int amountOfJumps;
    private bool isLocked;


    public void OnPlayerJump()
    {
        ProcessJumps();
        if (isPlayerTriggered && !isLocked)
        {
            // The lock is never cleared, so the message appears at most once for each component.
            isLocked = true;
            ShowMessage();
        }
    }





    private void ShowMessage()
    {
        message.SetActive(true);
    }

    private void HideMessage()
    {
        message.SetActive(false);
    }





    private void ProcessJumps()
    {
        amountOfJumps++;
        // The trigger fires on the fourth jump and again on every later one.
        if (amountOfJumps > 3)
        {
            animator.SetTrigger("hide");
        }
    }



    private void OnTriggerEnter(Collider other)
    {
        isPlayerTriggered = true;
    }
    private void OnTriggerExit(Collider other)
    {
        isPlayerTriggered = false;
    }

}
