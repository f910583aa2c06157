/*
 * Asset holding named colours; FindByName scans in list order and returns the first exact,
 * case-sensitive name match.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CylaLin.Containers
{
    [CreateAssetMenu(fileName = "New Color Container", menuName = "CylaLin/Containers/Color Container", order = 4)]
    public class ColorContainer : ScriptableObject
    {
        public List<ColorItem> items;

        public Color FindByName(string name)
        {
            foreach (ColorItem item in items)
            {
                if (item.name == name)
                {
                    return item.color;
                }
            }
            // A missing name logs an error and yields Color.clear, transparent black, since a
            // Color cannot be null.
            Debug.LogError("Color not found");
            return Color.clear;
        }
    }

    [System.Serializable]
    public class ColorItem
    {
        public string name;
        public Color color;
    }
}
