/*
 * Asset keeping a list of components without duplicates; Add skips items already present, and
 * Remove acts only on items that are present.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CylaLin.Runtime
{
    [CreateAssetMenu(fileName = "RuntimeSet Component", menuName = "CylaLin/Runtime Sets/RuntimeSet Component", order = 2)]
    public class RuntimeSetComponent : ScriptableObject
    {
        public List<Component> Items = new List<Component>();

        public void Add(Component item)
        {
            // Contains scans the list, so each add takes time linear in its length.
            if (!Items.Contains(item))
            {
                Items.Add(item);
            }
        }

        public void Remove(Component item)
        {
            if (Items.Contains(item))
            {
                Items.Remove(item);
            }
        }
    }

}
