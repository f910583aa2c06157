/*
 * Asset holding a serialized list of integers, made from the CylaLin Containers menu.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CylaLin.Containers
{
    [CreateAssetMenu(fileName = "New Int Container", menuName = "CylaLin/Containers/Int Container", order = 5)]
    public class IntContainer : ScriptableObject
    {
        [SerializeField]
        public List<int> items;
    }
}
