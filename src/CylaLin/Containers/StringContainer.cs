/*
 * Asset mapping names to text; FindByName returns the text of the first exact name match in list
 * order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CylaLin.Containers
{
    [CreateAssetMenu(fileName = "New String Container", menuName = "CylaLin/Containers/String Container", order = 2)]
    public class StringContainer : ScriptableObject
    {
        public List<StringItem> items;

        public string FindByName(string name)
        {
            foreach (StringItem item in items)
            {
                if(item.name == name)
                {
                    return item.text;
                }
            }

            // No match returns null, unlike an entry whose text is empty.
            return null;
        }
    }

    [System.Serializable]
    public class StringItem
    {
        public string name;
        public string text;
    }
}
