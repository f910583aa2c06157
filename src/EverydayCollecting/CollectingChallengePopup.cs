/*
 * Closing runs the OnDestroyed callback, when one is set, before destroying the popup.
 */
using UnityEngine;

namespace EverydayCollecting
{
    public class CollectingChallengePopup : MonoBehaviour
    {
        public Callback OnDestroyed;

        public void OnCloseButton()
        {
            if (OnDestroyed != null)
            {
                OnDestroyed();
            }
            Destroy(gameObject);
        }
    }
}
