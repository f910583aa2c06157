/*
 * Asset mapping names to materials; FindByName walks the list in order and returns the first entry
 * whose name matches exactly.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CylaLin.Containers
{
    [CreateAssetMenu(fileName = "New Material Container", menuName = "CylaLin/Containers/Material Container", order = 3)]
    public class MaterialContainer : ScriptableObject
    {
        public List<MaterialItem> items;

        public Material FindByName(string name)
        {
            foreach (MaterialItem item in items)
            {
                if (item.name == name)
                {
                    return item.material;
                }
            }

            // No match returns null, so callers must check before using the material.
            return null;
        }
    }

    [System.Serializable]
    public class MaterialItem
    {
        public string name;
        public Material material;
    }
}
