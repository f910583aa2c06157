/*
 * Asset acting as an event channel: listeners register UnityEvents, and OnEvent invokes every
 * registered one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace CylaLin.GameEvents
{
    [CreateAssetMenu(fileName = "New Game Event", menuName = "CylaLin/Events/Game Event", order = 1)]
    public class GameEvent : ScriptableObject
    {
        public bool LogUsing;

        public string[] notes;

        List<UnityEvent> _listeners = new List<UnityEvent>();
        public void OnEvent()
        {
            // Runs from last to first, so a response that unregisters itself during the call does
            // not shift the entries still to be visited.
            for (int i = _listeners.Count - 1; i >= 0; i--)
            {
                _listeners[i].Invoke();
            }
        }

        public void RegisterListener(UnityEvent listener)
        {
            _listeners.Add(listener);
        }

        public void UnregisterListener(UnityEvent listener)
        {
            _listeners.Remove(listener);
        }
    }
}
