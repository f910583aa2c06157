/*
 * After the catalogue is built, selects and scrolls to the character held by the avatar message,
 * or to a debug character. It then marks which locked characters the player's coins can buy.
 */
using System.Collections.Generic;
using UnityEngine;

// Responsible for postprocess of chickens-store.
namespace ItemsStore.Chickens
{
    public class Postprocess : MonoBehaviour
    {
        public bool forceDebug;
        public Characters.UniqueCharacter debugCharacter;

        public void OnCatalogueCreated()
        {
            FocusStoreOnCurrentChicken();
            UpdateAvailability();
        }

        void FocusStoreOnCurrentChicken()
        {
            // The debug character is also the fallback when no avatar message exists.
            Characters.UniqueCharacter uniqueCharacter = debugCharacter;
            if (!forceDebug)
            {
                if (AvatarMessage.instance != null)
                {
                    uniqueCharacter = AvatarMessage.instance.character;
                }
            }
            else
            {
                Debug.Log("ItemsStore: TURN OFF FORCE DEBUG");
            }

            SelectCharacter(uniqueCharacter);
        }

        void SelectCharacter(Characters.UniqueCharacter character)
        {
            // Counts pages, so the index passed to GotoPage is that of the page holding the match;
            // every item must be a ChickenPageItem.
            int index = 0;

            List<Page> pages = Catalogue.Instance.Pages;
            foreach (Page page in pages)
            {
                foreach (PageItem item in page.PageItems)
                {
                    if (character == (item as ChickenPageItem).GetData().uniqCharacter)
                    {
                        item.ForceSelect();
                        Catalogue.Instance.GotoPage(index);
                        // Stops at the first match; if none matches, nothing is selected and the
                        // page stays as it is.
                        return;
                    }
                }
                index++;
            }
        }

		public void UpdateAvailability()
		{
            Debug.Log("update availability!!!!!!!!!!!!");
			// Without coin storage, 800 coins are assumed for the alert check.
			int amountOfCoins = 800;
			if (CoinsStorage.instance != null)
			{
				amountOfCoins = CoinsStorage.instance.GetCoins();
			}
            Debug.Log(amountOfCoins);

			List<Page> pages = Catalogue.Instance.Pages;
			foreach (Page page in pages)
			{
				foreach (PageItem item in page.PageItems)
				{
                    item.UpdateAvailability(amountOfCoins);
				}
			}
		}
    }
}
