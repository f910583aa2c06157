/*
 * Drives the gambling screen's presentation: play-button clips, back-button and punch-hint
 * visibility, particle bursts, fade triggers on the UI animator, and coins spawned at a fixed
 * point. Spawned coins are kept in refundedCoins so CleanAllCoins can remove them together. The
 * first instance to wake becomes the static instance.
 */
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;

public class GamblingAnimation : MonoBehaviour
{
    public static GamblingAnimation instance;
    
    public Animation buttonPlayAnimation;
    public Animator uiAnimator;
   
    public GameObject buttonBack;
    public GameObject punchHelper;
    
    public ParticleSystem presentParticles;
    
  
    public Transform coinRespawnPoint;
    public GameObject refundedCoinPrefab;
    
    public List<GameObject> refundedCoins;

    void Awake()
    {
        Singleton();
    }

    void Singleton()
    {
        if(instance == null)
        {
            instance = this;
        }
    }

   
    public void SpawnRefundedCoin()
    {
        GameObject spawedCoin =  Instantiate(refundedCoinPrefab, 
        coinRespawnPoint.position, Quaternion.identity);
        refundedCoins.Add(spawedCoin);
    }

    public void CleanAllCoins()
    {
        // Coins already destroyed elsewhere compare equal to null and are skipped; the list is
        // cleared either way.
        foreach(GameObject coin in refundedCoins)
        {
            if(coin != null)
            {
                Destroy(coin);
            }
        }

        refundedCoins.Clear();
    }

    public void BurstParticles()
    {
        presentParticles.Emit(30);
    }

    public void ButtonPlayPopdown()
    {
        buttonPlayAnimation.Play("popdown");
    }

    public void ButtonPlayPopup()
    {
        // Reactivated first because ButtonPlayHide may have disabled it, and an inactive Animation
        // does not play.
        buttonPlayAnimation.gameObject.SetActive(true);
        buttonPlayAnimation.Play("popup_long");
    }

    public void ButtonPlayHide()
    {
        buttonPlayAnimation.gameObject.SetActive(false);
    }

    public void ButtonBackHide()
    {
        buttonBack.SetActive(false);
    }

    public void ButtonBackShow()
    {
        buttonBack.SetActive(true);
    }

    public void ShowPunchHelper()
    {
        punchHelper.SetActive(true);
    }

    public void HidePunchHelper()
    {
        punchHelper.SetActive(false);
    }


    public void FadeMachineIn()
    {
       // Trigger names must match parameters in the UI animator controller.
       uiAnimator.SetTrigger("fadein");
    }

    public void FadeMachineOut()
    {
        uiAnimator.SetTrigger("fadeout");
    }

    
}
