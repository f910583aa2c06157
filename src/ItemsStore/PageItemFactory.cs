/*
 * Component base class whose subclasses decide how a store page item is created.
 */
using UnityEngine;

namespace ItemsStore
{
    public abstract class PageItemFactory : MonoBehaviour
    {
        public abstract PageItem CreatePageItem();
    }
}
