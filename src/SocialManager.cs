/*
 * Each method opens one fixed social page address through Application.OpenURL.
 */
using UnityEngine;

public static class SocialManager
{
    public static void OpenFacebook()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio/?fref=ts");
    }

    public static void OpenInstagram()
    {
        Application.OpenURL("https://www.instagram.com/examplestudio/");
    }
}
