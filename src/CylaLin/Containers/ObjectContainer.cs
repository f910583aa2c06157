/*
 * Asset mapping names to any Unity objects; FindByName returns the first exact name match in list
 * order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CylaLin.Containers
{
    [CreateAssetMenu(fileName = "New Object Container", menuName = "CylaLin/Containers/Object Container", order = 1)]
    public class ObjectContainer : ScriptableObject
    {
        public List<ObjectItem> items;

        public Object FindByName(string name)
        {
            foreach (ObjectItem item in items)
            {
                if(item.name == name)
                {
                    return item.obj;
                }
            }

            // No match returns null, the same result as an entry whose object is unassigned.
            return null;
        }
    }

    [System.Serializable]
    public class ObjectItem
    {
        public string name;
        public Object obj;
    }
}
