/*
 * Keeps the chosen component in the runtime set only while this behaviour is enabled, adding it on
 * enable and removing it on disable.
 */
using UnityEngine;

namespace CylaLin.Runtime
{
    public class RuntimeSetForComponent : MonoBehaviour
    {
        public RuntimeSetComponent runtimeSet;
        public Component component;

        private void OnEnable()
        {
            runtimeSet.Add(component);
        }

        private void OnDisable()
        {
            runtimeSet.Remove(component);
        }
    }
}
