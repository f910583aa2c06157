/*
 * Asset holding a serialized list of floats, made from the CylaLin Containers menu.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CylaLin.Containers
{
    [CreateAssetMenu(fileName = "New Float Container", menuName = "CylaLin/Containers/Float Container", order = 6)]
    public class FloatContainer : ScriptableObject
    {
        [SerializeField]
        public List<float> items;
    }
}
