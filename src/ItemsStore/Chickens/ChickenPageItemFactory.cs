/*
 * Creates a catalogue cell by cloning the configured prefab and returning its PageItem component,
 * so the prefab must carry one.
 */
using UnityEngine;

namespace ItemsStore.Chickens
{
    public class ChickenPageItemFactory : PageItemFactory
    {
        public GameObject pageItemPrefab;

        public override PageItem CreatePageItem()
        {
            GameObject chickenPageItemObject = Instantiate(pageItemPrefab);
            return chickenPageItemObject.GetComponent<PageItem>();
        }
    }
}
