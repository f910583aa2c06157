/*
 * Slows time to half speed and shows an advice label when something enters the trigger. On
 * slowdown it restores normal time, but only after the player has jumped at least once.
 */
using UnityEngine;

public class ArcadeSlowdownTutorial : MonoBehaviour
{
    public GameObject adviceLabel;
    private bool isPlayerJumped; 


    public  void OnPlayerFirstJump()
    {
        isPlayerJumped = true;
    }

    public void OnPlayerSlowdown()
    {
        // Before the first jump, slowdown calls leave time warped.
        if (isPlayerJumped)
        {
            Procedures.instance.UnwarpTimeImmediate();
        }
    }




    public void OnEnter()
    {
        ShowTutorial();
    }

    private void OnTriggerEnter(Collider other)
    {
        OnEnter();
    }


    private void ShowTutorial()
    {
        Procedures.instance.WarpTimeImmediate(0.5f);
        ShowAdvice();
    }

    private void ShowAdvice()
    {
        adviceLabel.SetActive(true);
    }

}
