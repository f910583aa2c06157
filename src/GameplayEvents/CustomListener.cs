/*
 * Registers itself for the interstitial-closed event at start and logs the name of every event it
 * receives.
 */
using UnityEngine;

namespace GameplayEvents
{
    public class CustomListener : MonoBehaviour, IEventListener
    {
        void IEventListener.OnEvent(EVENT_TYPE _eventType, Component _sender, UnityEngine.Object Param)
        {
            Debug.Log("CustomListener: OnEvent " + _eventType.ToString());
        }


        private void Start()
        {
            RegisterInEventManager();
        }

        private void RegisterInEventManager()
        {
            // Registration happens in Start, after the manager's Awake has set its instance for
            // objects loaded with the scene.
            EventManager.Instance.AddListener(EVENT_TYPE.OnInterstitialClosed, this);
        }
    }
}
