/*
 * Opens the app's store page when the ribbon button is pressed.
 */
using UnityEngine;

public class HighscoreDebriefAdsRibbon : MonoBehaviour
{
    public void OnButtonPressed()
    {
		AppPageViewer.OpenStoreAppPage();
		Debug.Log("Redirect to Flippy Hills App Page");
	}
}
