/*
 * Asset listing objects to spawn; Instantiate clones each entry marked active, in list order, and
 * skips inactive ones.
 */
using System.Collections.Generic;
using UnityEngine;
using CylaLin.Containers.Internal;

namespace CylaLin.Containers
{
    [CreateAssetMenu(fileName = "New Instantiation Set", menuName = "CylaLin/Containers/Instantiation/Instantiation Set", order = 0)]
    public class InstantiationSet : ScriptableObject
    {
        public List<InstantiatedObject> items;
        // ==================================================

        public void Instantiate()
        {
            foreach (InstantiatedObject item in items)
            {
                if (!item.isActive)
                {
                    continue;
                }
                // Cloned with no parent, keeping the source object's own position and rotation;
                // the clones are neither returned nor stored.
                Object.Instantiate(item.gameObject);
            }
        }
        // ==================================================
    }
}
