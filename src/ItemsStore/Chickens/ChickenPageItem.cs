/*
 * Shows one character as a catalogue cell. ProvideData spawns its model under a pivot and colours
 * the cell as owned or locked, adding a social icon for locked social characters. While selected,
 * the model spins and the details view is told about the selection; deselecting restores the
 * starting rotation. An alert icon marks locked, non-social characters that the given coin amount
 * can buy, and OnPurchased switches the cell to its owned look.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ItemsStore.Chickens
{
    public class ChickenPageItem : PageItem
    {
        public RectTransform rectTransform;
        public Transform chickenPivot;

        public Color lockedColor;
        public Color purchasedColor;

        public Color selectorColorPurchased;
        public Color selectorColorLocked;

        public Image bgImage;
        public Image selectorImage;

        public Image socialIcon;
        public Sprite facebookSprite;
        public Sprite instagramSprite;

        public GameObject selectingObject;

        public GameObject alertIcon; // high-light if can be unlocked

        CharactersStoreKit _data;
        ChickenModel _model;

        bool isSelected = false;

        Quaternion initialRotation;

        /// <summary>
        /// Local copy of ownership, set when the cell appears owned or is purchased, and read by
        /// UpdateAvailability.
        /// </summary>
        bool _isPurchased = false;

        public CharactersStoreKit GetData()
        {
            return _data;
        }

        public void OnPurchased()
        {
            // The social icon is hidden as well, since a social character is unlocked by this same
            // call.
            _isPurchased = true;

            bgImage.color = purchasedColor;
            selectorImage.color = selectorColorPurchased;

            _model.SetMaterialDefault();

            socialIcon.gameObject.SetActive(false);
        }

        void Start()
        {
            // Captured in Start so that OnDeselect can undo the spin.
            initialRotation = chickenPivot.rotation;
        }

        public override void ProvideData(ItemData itemData)
        {
            // Item data must be a ChickenItemData; any other type casts to null and fails on the
            // next line.
            ChickenItemData _chickenData = itemData as ChickenItemData;
            _data = _chickenData.GetChickenData();

            GameObject chickenObject = Instantiate(_data.modelPrefab, chickenPivot);
            chickenObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            _model = chickenObject.GetComponent<ChickenModel>();

            ProcessAppearence();
        }

        public override void OnSelect()
        {
            isSelected = true;
            selectingObject.SetActive(true);
            ChickenDetailsView.Instance.OnItemSelected(this);
        }

        public override void UpdateAvailability(int amountOfCoins)
        {
            if (!_isPurchased && !_data.isSocial)
            {
                // E.g. with 500 coins, a locked character priced 400 shows the alert, while one
                // priced 600 does not.
                if (amountOfCoins >= Characters.Prices.Get(_data.characterRarity))
                {
                    alertIcon.SetActive(true);
                    return;
                }
            }

            alertIcon.SetActive(false);
        }

        public override void OnDeselect()
        {
            isSelected = false;
            chickenPivot.rotation = initialRotation;
            selectingObject.SetActive(false);
        }

        void ProcessAppearence()
        {
            if (_data.IsPurchased())
            {
                bgImage.color = purchasedColor;
                selectorImage.color = selectorColorPurchased;
                _model.SetMaterialDefault();
                _isPurchased = true;
            }
            else
            {
                bgImage.color = lockedColor;
                selectorImage.color = selectorColorLocked;
                _model.SetMaterialGreyscale();

                if (_data.isSocial)
                {
                    switch (_data.socialNetwork)
                    {
                        case Characters.CharacterSocialNetwork.Facebook:
                            socialIcon.sprite = facebookSprite;
                            break;
                        case Characters.CharacterSocialNetwork.Instagram:
                            socialIcon.sprite = instagramSprite;
                            break;
                    }

                    socialIcon.gameObject.SetActive(true);
                }
            }
        }

        void Update()
        {
            Rotation();
        }

        void Rotation()
        {
            if (isSelected)
            {
                // Spins about the Y axis at 100 degrees per second, independent of frame rate.
                chickenPivot.Rotate(0.0f, Time.deltaTime * 100, 0.0f);
            }
        }
    }
}
