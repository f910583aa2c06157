/*
 * Keyboard harness for AdsRibbon: keys 1, 2 and 3 call the no-ads, video and combined reveals, and
 * Space hides the ribbon.
 */
using UnityEngine;

public class AdsRibbon_TEST : MonoBehaviour
{
    public AdsRibbon adsRibbon;

    void Update()
    {
       if(Input.GetKeyDown(KeyCode.Alpha1))
       {
        adsRibbon.ShowNoAdsOnly();
       }

       if(Input.GetKeyDown(KeyCode.Alpha2))
       {
        adsRibbon.ShowVideoOnly();
       }

       if(Input.GetKeyDown(KeyCode.Alpha3))
       {
        adsRibbon.ShowNoadsWithVideo();
       }

       if(Input.GetKeyDown(KeyCode.Space))
       {
        adsRibbon.Hide();
       }
    }
}
