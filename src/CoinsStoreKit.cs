/*
 * One selectable coin pack in a sliding store. Select shows the description, plays the grow
 * animation and shows the purchase button; Deselect reverses these. Initialize hides the
 * description and button and writes the price labels, but only when a BillingManager instance
 * exists. A purchase click goes ahead only when no PurchasingProcessPopup instance is open. It
 * then plays the click sound and calls PurchaseCoinpack.
 */
using UnityEngine;
using CylaLin;

public class CoinsStoreKit : MonoBehaviour, INTERFACE_SlidingStoreItem
{
    public CoinPack coinpack;           // distinctive coinpack ID
    public string name;                 // can be usefull
    public Animation animatedPopupObject;
    public Animation animatedGrowObject;    // entire stuff moves here

    public GameObject objOfPurchaseButton;  // invisible
    public Button3D componentOfPurchaseButton;      // Button3D

    public TextMesh priceLabel;             // price on the wall
    public TextMesh placeLabelPressed;

    public GameObject animatedDescriptionObject;

    /// <summary>
    /// Set through SetID; no other member here reads it.
    /// </summary>
    private int _id;

    // ----------
    // Animations
    // ----------
    public void Select()
    {
        ShowDescription();
        Grow();
        ShowPurchaseButton();
    }

    void ShowDescription()
    {
        animatedDescriptionObject.SetActive(true);
    }

    public void Deselect()
    {
        Shrink();
        HidePurchaseButton();
        HideDescription();
    }

    public void Initialize()
    {
        HideDescription();
        HidePurchaseButton();
        // AssignPrice runs after both objects are hidden, so a missing BillingManager skips only
        // the price step.
        AssignPrice();
    }

    void HideDescription()
    {
        animatedDescriptionObject.SetActive(false);
    }

    void AssignPrice()
    {
        // Without a BillingManager instance, both price labels keep whatever text they already
        // had.
        if (BillingManager.instance == null)
        {
            return;
        }

        string _price = string.Empty;

        priceLabel.text = _price;
        placeLabelPressed.text = _price;
    }
    
	public void SetID(int id)
    {
        _id = id;
    }

    // ---------
    // IAP Click
    // ---------
    public void OnPurchaseButton()
    {
        // An open purchasing popup blocks repeated clicks, so a second purchase cannot start while
        // one is shown.
        if (PurchasingProcessPopup.instance == null)
        {
            PlayButtonSound();
            PurchaseCoinpack();
        }
    }

    void PlayButtonSound()
    {
        AudioController.instance.PlayUIButtonClick();
    }

    void PurchaseCoinpack()
    {
    }

    void PurchaseInEditor()
    {
    }

    // -------------------
    // Main purchase stuff
    // -------------------
    void ShowPurchaseButton()
    {
        objOfPurchaseButton.SetActive(true);
    }

    void HidePurchaseButton()
    {
        objOfPurchaseButton.SetActive(false);
    }

    void AnimatePopup()
    {
        animatedPopupObject.Play("popup_long");
    }

    void Grow()
    {
        // Grow and Shrink share the same Animation component, so a deselect during growth replaces
        // the grow clip with the shrink clip.
        animatedGrowObject.Play("120_grow");
    }

    void Shrink()
    {
        animatedGrowObject.Play("120_shrink");
    }

    void OnDrawGizmos()
    {
        Vector3 size = new Vector3(3.0f, 3.0f, 3.0f);
        // Draws a 3-unit wire cube raised by half its height (1.5 units), so its bottom face sits
        // at the object's position in the editor view.
        Gizmos.DrawWireCube(transform.position + Vector3.up * (size.y/2), size);
    }
}
