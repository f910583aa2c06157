/*
 * Popup offering ad removal: it shows the billing price and starts a purchase once when tapped.
 * Cancel or Escape closes it with a short hide animation, and ClosePurchased closes it with a
 * purchase animation. Both closings wait, call the OnDestroy delegate, then destroy the popup.
 * Only the first instance survives; later ones destroy themselves in Awake.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using CylaLin;

public class NoAdsOfferPopup : MonoBehaviour
{
	public Text priceLabel; 

	public static NoAdsOfferPopup instance;

	public Animator noadsAnimatorComponent;

	public GameObject spinner;

	private bool _isPurchaseButtonEnabled = true;

	public Animation buttonAnimation;

	private NoAdsOfferDelegate onDestroy;
	
	public NoAdsOfferDelegate OnDestroy
	{
		get { return onDestroy; }
		set { onDestroy = value; }
	}
	
	public bool ShouldNotifyAdsManagerOnClosed { get => shouldNotifyAdsManagerOnClosed; set => shouldNotifyAdsManagerOnClosed = value; }

	private bool shouldNotifyAdsManagerOnClosed = true;

	void Awake()
	{
		Singleton();
	}

	void Singleton()
	{
		if (instance == null)
		{
			instance = this;
		}
		else
		{
			// DestroyImmediate removes the duplicate at once, before its Start can run.
			DestroyImmediate(gameObject);
		}
	}

	void Start()
	{
		AssignPrice();
		PlayPopupSound();
	}

	void AssignPrice()
	{
		// With no billing manager the label keeps its prefab text; an uninitialized one shows a
		// no-connection message.
		if (BillingManager.instance != null)
		{
			if (BillingManager.instance.IsInitialized())
			{
				priceLabel.text = BillingManager.instance.GetPriceNoAds();
			}
			else
			{
				 priceLabel.text ="NO CONNECTION!";
			}
		}
	}

	void PlayPopupSound()
	{
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayNoAdsPopup();
		}
	}

	public void OnPurchaseButton()
	{
		if (_isPurchaseButtonEnabled)
		{
			if (BillingManager.instance != null && BillingManager.instance.IsInitialized())
			{
				// The flag is cleared before the purchase call and is not reset in this class, so
				// later taps do nothing while the spinner shows.
				_isPurchaseButtonEnabled = false;
				BillingManager.instance.PurchaseNoAds();
				
				HideButtonLabel();
				ShowSpinner();
				StopButtonAnimation();
				PlayButtonSound();
			}
		}
	}

	private void HideButtonLabel()
	{
			priceLabel.gameObject.SetActive(false);
	}

	private void ShowSpinner()
	{
			spinner.SetActive(true);
	}

	private void StopButtonAnimation()
	{
			buttonAnimation.Stop();
	}

	public void ClosePurchased()
	{
		PlayPurchasingAnimation();
		// The 1.8 s wait lets the purchased animation play before the object is destroyed.
		StartCoroutine(Destroying_Coroutine(1.8f));
	}

	private void PlayPurchasingAnimation()
	{
		PlayPurchasingSound();
		noadsAnimatorComponent.SetTrigger("purchased");
	}

	private void PlayPurchasingSound()
	{
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayCashPurchasingSuccess();
		}
	}

	public void OnCancelButton()
	{
		Close();
	}

	void PlaySpecialOfferAnimation()
	{
		noadsAnimatorComponent.SetTrigger("special");
		PlayOfferOneSound();
	}

	void PlaySuperSpecialOfferAnimation()
	{
		noadsAnimatorComponent.SetTrigger("superspecial");
		PlayOfferTwoSound();
	}

	void PlayOfferOneSound()
	{
		if (AudioController.instance !=null)
		{
			AudioController.instance.PlayNoAdsOfferOne();
		}
	}

	void PlayOfferTwoSound()
	{
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayNoAdsOfferTwo();
		}
	}

	void PlayButtonSound()
	{
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayUIButtonClick();
		}
	}

	void PlayTransitionOutSound()
	{
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayGameplayReplayWhoosh();
		}
	}

	void Close()
	{
		PlayTransitionOutSound();
		PlayButtonSound();
		PlayHidingAnimation();
		// A shorter 0.5 s wait follows the close trigger.
		StartCoroutine(Destroying_Coroutine(0.5f));
	}

	void PlayHidingAnimation()
	{
		noadsAnimatorComponent.SetTrigger("close");
	}

	IEnumerator Destroying_Coroutine(float _delay)
	{
		yield return new WaitForSeconds(_delay);

		// The delegate runs before Destroy, while the popup still exists.
		CallOnDestroyingDelegate();

		Destroy(gameObject);

		yield return null;
	}

	void CallOnDestroyingDelegate()
	{
		if (onDestroy != null)
		{
			onDestroy();
		}
	}

	void Update()
	{
		CloseByEscape();
	}

	void CloseByEscape()
	{
		// Escape goes through the same path as the cancel button.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnCancelButton();
		}
	}
}
