/*
 * Handles the character store screen's back navigation and a rewarded-video button. The button
 * stays hidden unless an ad manager reports a loaded rewarded video at Start, in which case it
 * appears one second later.
 */
using System.Collections;
using UnityEngine;
using ItemsStore.Chickens;

public class ChickensStore : MonoBehaviour
{
	public BoolParameter isArcadeEnabled;

    public GameObject rewardedVideoButton;

    void Awake()
    {
        rewardedVideoButton.SetActive(false);
    }

    void Start()
    {
        ProcessRewardedVideoButton();
    }

    void ProcessRewardedVideoButton()
    {
        if (AdsManager.instance != null)
        {
            if (AdsManager.instance.IsRewardedVideoLoaded())
            {
                StartCoroutine(ShowRewardedButtonDelayed());
            }
        }
    }

	IEnumerator ShowRewardedButtonDelayed()
	{
		yield return new WaitForSeconds(1.0f);
	    rewardedVideoButton.SetActive(true);
		yield return null;
	}

	public void OnBackButton()
	{
		// The arcade flag decides which mode the back transition returns to.
		if (isArcadeEnabled.value)
		{
			Modules.instance.InstantiateTransitionBackToArcade();
		}
		else
		{
            Modules.instance.InstantiateTransitionBackToAdventure();
		}
	}
}
