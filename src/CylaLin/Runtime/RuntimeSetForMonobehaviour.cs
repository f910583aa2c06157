/*
 * Keeps the chosen MonoBehaviour in the runtime set only while this behaviour is enabled, adding
 * it on enable and removing it on disable.
 */
using UnityEngine;

namespace CylaLin.Runtime
{
    public class RuntimeSetForMonobehaviour : MonoBehaviour
    {
        public RuntimeSetMonoBehaviour runtimeSet;
        public MonoBehaviour monoBehaviour;

        private void OnEnable()
        {
            runtimeSet.Add(monoBehaviour);
        }

        private void OnDisable()
        {
            runtimeSet.Remove(monoBehaviour);
        }
    }
}
