/*
 * Checks a list of key bindings every frame and invokes a binding's response whenever its key
 * condition holds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace CylaLin.Input
{
    public class KeyEvents : MonoBehaviour
    {
        public List<KeyEvent> events;

        private void Update()
        {
            foreach (KeyEvent item in events)
            {
                item.Check();
            }
        }
    }

    [System.Serializable]
    public class KeyEvent
    {      
        [HideInInspector]
        public string name;

        public KeyCode key;
        public bool hold = false;
        public UnityEvent response;

        public void Check()
        {
            // With hold on, the response fires on every frame the key is down, so 30 held frames
            // give 30 calls; otherwise it fires only on the frame the key goes down.
            if (hold)
            {
                if (UnityEngine.Input.GetKey(key))
                {
                    response.Invoke();
                }
            }
            else
            {
                if (UnityEngine.Input.GetKeyDown(key))
                {
                    response.Invoke();
                }
            }         
        }
    }
}
