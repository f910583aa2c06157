/*
 * Base class for a store item source, whose Cache returns the list of items the catalogue lays
 * out.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ItemsStore
{
    public abstract class Database : MonoBehaviour
    {
        public abstract List<ItemData> Cache();
    }
}
