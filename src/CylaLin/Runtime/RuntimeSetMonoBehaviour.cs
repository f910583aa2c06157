/*
 * Asset keeping a list of MonoBehaviours without duplicates; Add ignores items already listed, and
 * Remove acts only on listed items.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CylaLin.Runtime
{
    [CreateAssetMenu(fileName = "RuntimeSet MonoBehaviour", menuName = "CylaLin/Runtime Sets/RuntimeSet MonoBehaviour", order = 1)]
    public class RuntimeSetMonoBehaviour : ScriptableObject
    {
        public List<MonoBehaviour> Items = new List<MonoBehaviour>();

        public void Add(MonoBehaviour item)
        {
            // Contains scans the whole list, so each add costs time linear in the list's length.
            if (!Items.Contains(item))
            {
                Items.Add(item);
            }
        }

        public void Remove(MonoBehaviour item)
        {
            if (Items.Contains(item))
            {
                Items.Remove(item);
            }
        }
    }

}
