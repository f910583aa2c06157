/*
 * Opens the Facebook page and, once the visit is reported, unlocks the character shown in the
 * details view.
 */
using UnityEngine;

public class FollowOnFacebook : MonoBehaviour
{
    public void Follow()
    {
        SocialManager.OpenFacebook();
    }

    public void OnFacebookVisited()
    {
        ChickenDetailsView.Instance.OnSocialFollowComplete();
    }
}
