/*
 * Opens this app's own store page on Android by sending a view intent for a market URI built from
 * the application identifier.
 */
using UnityEngine;
using SA.Android.App;
using SA.Android.Content;

public class AppPageViewer : MonoBehaviour
{
    public static void OpenStoreAppPage()
    {
        string appPackageId = Application.identifier;
        System.Uri url = new System.Uri("market://details?id=" + appPackageId);
        AN_Intent intent = new AN_Intent(AN_Intent.ACTION_VIEW, url);
        AN_MainActivity.Instance.StartActivity(intent);
    }
}
