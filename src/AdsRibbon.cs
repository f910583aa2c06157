/*
 * Shows an ads panel with a no-ads button, a video button, or both, revealing them in short timed
 * steps at fixed anchor points. Each Show method starts the same coroutine with a different pair
 * of flags. Hide stops any running reveal and deactivates all three objects, and Awake also
 * deactivates them at startup.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AdsRibbon : MonoBehaviour
{
    [Header("Ads objects")]
    public GameObject objOfAdsPanel;
    public GameObject objOfNoadsButton;
    public GameObject objOfVideoButtons;

    [Header("Positions for ads buttons")]
    public Transform pointOfLeftAds;
    public Transform pointOfMiddleAds;
    public Transform pointOfRightAds;

    public void OnNoAds()
    {
        Debug.Log(" Ads Ribon On NOADS");
    }

    public void OnVideo()
    {
        Debug.Log(" Ads Ribon On Video");
    }

    /// <summary>
    /// Holds the most recently started reveal; a new Show call starts another without stopping the
    /// previous one.
    /// </summary>
    IEnumerator show_ads_coroutine;

    public void ShowNoAdsOnly()
    {
        show_ads_coroutine = Show_Ads_Coroutine(true, false);
        StartCoroutine(show_ads_coroutine);
    }

    public void ShowVideoOnly()
    {
        show_ads_coroutine = Show_Ads_Coroutine(false, true);
        StartCoroutine(show_ads_coroutine);
    }

    public void ShowNoadsWithVideo()
    {
        show_ads_coroutine = Show_Ads_Coroutine(true, true);
        StartCoroutine(show_ads_coroutine);
    }

    /// <summary>
    /// Both buttons go to the left and right anchors, with 0.2 s between them; a single button goes
    /// to the middle anchor. With both flags false, only the panel appears.
    /// </summary>
    IEnumerator Show_Ads_Coroutine(bool enableNoAds, bool enableVideo)
    {
        objOfAdsPanel.SetActive(true);
        yield return new WaitForSeconds(0.2f);

        if (enableNoAds && enableVideo)
        {
            objOfNoadsButton.transform.position = pointOfLeftAds.position;
            objOfNoadsButton.SetActive(true);
            yield return new WaitForSeconds(0.2f);

            objOfVideoButtons.transform.position = pointOfRightAds.position;
            if(this.gameObject.activeInHierarchy)
            {
                objOfVideoButtons.SetActive(true);
            }
        }
        else if (enableNoAds == true && enableVideo == false)
        {
            objOfNoadsButton.transform.position = pointOfMiddleAds.position;
            objOfNoadsButton.SetActive(true);
        }
        else if (enableNoAds == false && enableVideo == true)
        {
            objOfVideoButtons.transform.position = pointOfMiddleAds.position;
            objOfVideoButtons.SetActive(true);
        }


        yield return null;
    }

    public void Hide()
    {
        // Coroutines are stopped first so a pending reveal step cannot re-enable a button after
        // the ribbon is hidden.
        StopAllCoroutines();
        objOfAdsPanel.SetActive(false);
        objOfNoadsButton.SetActive(false);
        objOfVideoButtons.SetActive(false);
    }

    void Awake()
    {
        ObjectsHideAll();
    }

    void ObjectsHideAll()
    {
        objOfAdsPanel.SetActive(false);
        objOfNoadsButton.SetActive(false);
        objOfVideoButtons.SetActive(false);
    }
}
