/*
 * Subscribes its response to the game event while enabled and unsubscribes it when disabled, so
 * disabled objects do not react.
 */
using UnityEngine;
using UnityEngine.Events;

namespace CylaLin.GameEvents.Internal
{
    public class EventListener : MonoBehaviour
    {
        public GameEvent gameEvent;
        public UnityEvent responce;

        private void OnEnable()
        {
            gameEvent.RegisterListener(responce);
        }

        private void OnDisable()
        {
            gameEvent.UnregisterListener(responce);
        }
    }
}
