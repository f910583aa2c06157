/*
 * Drives the character store's details panel. When a catalogue item is selected, it replaces the
 * large preview model and shows a price button or a social-follow prompt for locked characters.
 * Owned characters are handed to the gameplay avatar. Buying with coins and unlocking by a social
 * follow share the same steps: save a purchased flag to the character's file, tell the page item,
 * blink the preview, assign the character and raise the purchase event. Both unlock paths read the
 * current page item and preview model, so OnItemSelected must have run first.
 */
using UnityEngine;
using ItemsStore.Chickens;
using System.Collections;
using CylaLin.GameEvents;

public class ChickenDetailsView : MonoBehaviour
{
    /// <summary>
    /// Only the first instance to wake is stored; later ones leave it unchanged.
    /// </summary>
    private static ChickenDetailsView _instance;
    public static ChickenDetailsView Instance
    {
        get { return _instance; }
    }

    public Transform chickenPivot;

    ChickenPageItem _currentChickenPageItem;
    ChickenModel _currentChickenModel;

    public AlignObjectWithTextMesh priceAlignment;
    public GameObject purchaseButton;
    public GameObject followFacebookUI;
    public GameObject followInstagramUI;
    public TextMesh priceLabel;

    public GameEvent onChickenPurchased;
    public GameEvent onNotEnoughtCoins;

    IEnumerator ienumeratorModelBlinking;

    void Awake()
    {
        Singleton();
    }

    void Singleton()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    public void OnPurchaseButton()
    {
        CharactersStoreKit data = _currentChickenPageItem.GetData();
        if (data.IsPurchased())
        {
            return;
        }

		// When no coin storage exists, a balance of 1000 is assumed and no coins are spent below.
		int characterPrice = Characters.Prices.Get(data.characterRarity);
		int amountOfCoins = 1000;
		if (CoinsStorage.instance != null)
		{
			amountOfCoins = CoinsStorage.instance.GetCoins();
		}

		if (amountOfCoins >= characterPrice)
        {
            if (CoinsStorage.instance != null)
			{
                CoinsStorage.instance.SpendCoins(characterPrice);
				CoinsStorage.instance.Save();
			}

			// Only the purchased flag is set on a fresh record before it is written to the file
			// named for this character.
			CharacterSerializableData parameters = new CharacterSerializableData();
            parameters._isPurchased = true;

			CharacterSerializableData.Save(parameters, Characters.Files.GetFilenameByConcreteResultType(data.uniqCharacter));
            _currentChickenPageItem.OnPurchased();
			// The enumerator is kept so OnItemSelected can stop the blinking before the model it
			// targets is destroyed.
			ienumeratorModelBlinking = CoroutineModelPurchaseBlinking(_currentChickenModel);
            StartCoroutine(ienumeratorModelBlinking);

            AssignChickenForGameplay(data);

            HidePurchaseButton();
            HideFollowUI();

            onChickenPurchased.OnEvent();
		}
        else
        {
            onNotEnoughtCoins.OnEvent();
		}
    }

    /// <summary>
    /// Toggles the model eight times, 0.07 seconds apart, starting highlighted, so it ends about
    /// 0.56 seconds later on the default material. It stops early if the model has been destroyed
    /// in the meantime.
    /// </summary>
    IEnumerator CoroutineModelPurchaseBlinking(ChickenModel chickenModel)
    {
        int count = 0;
        bool highlight = true;

        while (count < 8)
        {
            if (chickenModel == null)
            {
                yield break;
            }

            if (highlight)
            {
                chickenModel.SetMaterialHighlighted();
            }
            else
            {
                chickenModel.SetMaterialDefault();
            }
            highlight = !highlight;

            count++;

            yield return new WaitForSeconds(0.07f);
        }

        if (chickenModel != null)
        {
            chickenModel.SetMaterialDefault();
        }

        yield return null;
    }

	/// <summary>
	/// Runs the same unlock steps as a coin purchase, without any price check or spending, and is
	/// used after a social follow.
	/// </summary>
	void UnlockingCharacterProcedure()
	{
		CharactersStoreKit data = _currentChickenPageItem.GetData();
		if (data.IsPurchased())
		{
			return;
		}

		CharacterSerializableData parameters = new CharacterSerializableData();
		parameters._isPurchased = true;

		CharacterSerializableData.Save(parameters, Characters.Files.GetFilenameByConcreteResultType(data.uniqCharacter));
		_currentChickenPageItem.OnPurchased();
		ienumeratorModelBlinking = CoroutineModelPurchaseBlinking(_currentChickenModel);
		StartCoroutine(ienumeratorModelBlinking);

		AssignChickenForGameplay(data);

		HidePurchaseButton();
		HideFollowUI();

		onChickenPurchased.OnEvent();
	}

    public void OnSocialFollowComplete()
    {
        UnlockingCharacterProcedure();
    }

    public void OnItemSelected(ChickenPageItem chickenPageItem)
    {
        // Stops any blinking first, since the previous preview model is about to be destroyed.
        if (ienumeratorModelBlinking != null)
        {
            StopCoroutine(ienumeratorModelBlinking);
        }

        _currentChickenPageItem = chickenPageItem;
        ProcessNewSelection();
    }

    void ProcessNewSelection()
    {
        CleanPreviousModel();

        CharactersStoreKit data = _currentChickenPageItem.GetData();
        bool isCharacterPurchased = data.IsPurchased();

        ProcessDetailsView(data, isCharacterPurchased);

        // Only owned characters become the gameplay avatar on selection; locked ones are just
        // previewed.
        if (isCharacterPurchased)
        {
            AssignChickenForGameplay(data);
        }
    }

    void CleanPreviousModel()
    {
        if (_currentChickenModel != null)
        {
            Destroy(_currentChickenModel.gameObject);
            _currentChickenModel = null;
        }
    }

    void ProcessDetailsView(CharactersStoreKit kit, bool isPurchased)
    {
        HideFollowUI();
        HidePurchaseButton();

        // The preview is placed at the pivot's origin with unit local scale, whatever the prefab's
        // own transform.
        GameObject chickenObject = Instantiate(kit.modelPrefab, chickenPivot);
        chickenObject.transform.localPosition = Vector3.zero;
        chickenObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        _currentChickenModel = chickenObject.GetComponent<ChickenModel>();

        if (kit.IsPurchased())
        {
            _currentChickenModel.SetMaterialDefault();
            HidePurchaseButton();
            HideFollowUI();
        }
        else
        {
            _currentChickenModel.SetMaterialGreyscale();

            // Social characters show a follow prompt for their network instead of a price. An
            // unlisted network shows neither, and the early return skips the purchase button.
            if (kit.isSocial)
            {
                switch (kit.socialNetwork)
                {
                    case Characters.CharacterSocialNetwork.Facebook:
                        followFacebookUI.SetActive(true);
                        break;
                    case Characters.CharacterSocialNetwork.Instagram:
                        followInstagramUI.SetActive(true);
                        break;
                }

                return;
            }

            int purchasePrice = Characters.Prices.Get(kit.characterRarity);
            ShowPurchaseButton(purchasePrice);
        }
    }

    void AssignChickenForGameplay(CharactersStoreKit kit)
    {
        // The existing avatar object is removed at once, not at frame end, before a new one is
        // created for this character.
        if (AvatarMessage.instance != null)
        {
            DestroyImmediate(AvatarMessage.instance.gameObject);
        }

        AvatarMessage.CreateMessage(kit.avatarPrefab, kit.uniqCharacter);
    }

    void ShowPurchaseButton(int price)
    {
        purchaseButton.SetActive(false);

        // Align runs only after the label holds the new price text.
        priceLabel.text = price.ToString();
        purchaseButton.SetActive(true);
        priceAlignment.Align();
    }

    void HidePurchaseButton()
    {
        HideFollowUI();
        purchaseButton.SetActive(false);
    }

    void HideFollowUI()
    {
        followFacebookUI.SetActive(false);
        followInstagramUI.SetActive(false);
    }
}
