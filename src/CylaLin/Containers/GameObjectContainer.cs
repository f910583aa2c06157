/*
 * Asset mapping names to GameObjects; FindByName returns the first entry whose name matches
 * exactly, so with duplicate names the later entries are never returned.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CylaLin.Containers
{
    [CreateAssetMenu(fileName = "New GameObject Container", menuName = "CylaLin/Containers/GameObject Container", order = 0)]
    public class GameObjectContainer : ScriptableObject
    {
        public List<GameObjectItem> items;

        public GameObject FindByName(string name)
        {
            foreach (GameObjectItem item in items)
            {
                if(item.name == name)
                {
                    return item.gameObject;
                }
            }

            // No match returns null without logging anything.
            return null;
        }
    }

    [System.Serializable]
    public class GameObjectItem
    {
        public string name;
        public GameObject gameObject;
    }
}
