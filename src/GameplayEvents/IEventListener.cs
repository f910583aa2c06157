/*
 * Three gameplay event kinds and a listener receiving the kind, the sending component and an
 * object.
 */
using UnityEngine;

namespace GameplayEvents
{
    public enum EVENT_TYPE
    {
        OnInterstitialClosed,
        OnHighscoreDebriefShown,
        OnRateAppClosed
    }

    public interface IEventListener
    {
        void OnEvent(EVENT_TYPE _eventType, Component _sender, Object _param);
    }
}
