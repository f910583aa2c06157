/*
 * Registers several event-to-response pairs while enabled and removes them on disable, working
 * like the single listener over a list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace CylaLin.GameEvents.Internal
{
    public class MultiEventListener : MonoBehaviour
    {
        public List<Event> events;

        private void OnEnable()
        {
            foreach (Event _event in events)
            {
                _event.gameEvent.RegisterListener(_event.responce);
            }
        }

        private void OnDisable()
        {
            foreach (Event _event in events)
            {
                _event.gameEvent.UnregisterListener(_event.responce);
            }
        }
    }

    /// <summary>
    /// Inside this namespace, Event resolves to this class rather than UnityEngine.Event, because
    /// types in the enclosing namespace come before using directives.
    /// </summary>
    [System.Serializable]
    public class Event
    {
        [HideInInspector]
        public string name;
        public GameEvent gameEvent;
        public UnityEvent responce;
    }
}
