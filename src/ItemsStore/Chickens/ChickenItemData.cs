/*
 * Wraps one character kit as store item data, capturing its purchased state and rarity-based price
 * when AssignData is called; these values are not refreshed afterwards.
 */
using UnityEngine;

namespace ItemsStore.Chickens
{
    public class ChickenItemData : ItemData
    {
        CharactersStoreKit _data;
        bool _isPurchased;
        int _price;

        public void AssignData(CharactersStoreKit data)
        {
            _data = data;
			_isPurchased = data.IsPurchased();
            _price = Characters.Prices.Get(data.characterRarity);
		}

        public CharactersStoreKit GetChickenData()
        {
            return _data;
        }

        public override bool IsPurchased()
        {
            return _isPurchased;
        }

        public override int GetPrice()
        {
            return _price;
        }
    }
}
