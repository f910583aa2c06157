/*
 * Opens the Instagram page and, once the visit is reported, unlocks the character shown in the
 * details view.
 */
using UnityEngine;

public class FollowOnInstagram : MonoBehaviour
{
    public void Follow()
    {
        SocialManager.OpenInstagram();
    }

    public void OnInstagramVisited()
    {
        ChickenDetailsView.Instance.OnSocialFollowComplete();
    }
}
