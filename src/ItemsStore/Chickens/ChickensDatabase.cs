/*
 * Supplies the store's item list by wrapping every character kit from the character storage, in
 * storage order, as chicken item data. That order sets where each character lands in the
 * catalogue.
 */
using System.Collections.Generic;

namespace ItemsStore.Chickens
{
    public class ChickensDatabase : Database
    {
        List<ItemData> _items;

        public override List<ItemData> Cache()
        {
            _items = new List<ItemData>();

            List<CharactersStoreKit> cachedDataList = Characters.Storage.Instance.characters;
            for (int i = 0; i < cachedDataList.Count; i++)
            {
                ItemData itemData = new ChickenItemData();
                (itemData as ChickenItemData).AssignData(cachedDataList[i]);
                _items.Add(itemData);
            }

            return _items;
        }
    }
}
