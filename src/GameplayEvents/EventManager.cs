/*
 * Routes gameplay events to the listeners registered for each event type, through a single static
 * instance set by the first manager to wake. Listeners are kept in one list per type and are
 * called in registration order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameplayEvents
{
    public class EventManager : MonoBehaviour
    {
        private static EventManager instance;
        private Dictionary<EVENT_TYPE, List<IEventListener>> listeners = new Dictionary<EVENT_TYPE, List<IEventListener>>();


        public static EventManager Instance
        {
            get
            {
                return instance;
            }
        }


        private void Awake()
        {
            Singleton();
        }

        private void Singleton()
        {
            if (instance == null)
            {
                instance = this;
            }
        }



        /// <summary>
        /// The list for a type is created on its first registration; adding the same listener twice
        /// stores it twice, and it is then called twice per event.
        /// </summary>
        public void AddListener(EVENT_TYPE _eventType, IEventListener _listener)
        {
            List<IEventListener> _listeners = null;
            if (listeners.TryGetValue(_eventType, out _listeners))
            {
                _listeners.Add(_listener);
                return;
            }
            _listeners = new List<IEventListener>();
            _listeners.Add(_listener);
            listeners.Add(_eventType, _listeners);
        }


        public void OnEvent(EVENT_TYPE _eventType, Component _component, UnityEngine.Object _param = null)
        {
            List<IEventListener> _listeners = null;
            // An event type with no registrations returns without doing anything.
            if (!listeners.TryGetValue(_eventType, out _listeners))
            {
                return;
            }
            for (int i = 0; i < _listeners.Count; i++)
            {
                // Listeners are never removed, so destroyed components stay in the list;
                // Equals(null) dispatches to Unity's object override, which reports a destroyed
                // object as null, so that listener is skipped.
                if (!_listeners[i].Equals(null))
                {
                    _listeners[i].OnEvent(_eventType, _component, _param);
                }
            }
        }
    }
}
