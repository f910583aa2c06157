/*
 * Entry in an instantiation set; the constructor makes entries active until they are turned off.
 */
using UnityEngine;

namespace CylaLin.Containers.Internal
{
    [System.Serializable]
    public class InstantiatedObject
    {
        public bool isActive;
        public string name;
        public GameObject gameObject;

        public InstantiatedObject()
        {
            isActive = true;
        }
    }
}
