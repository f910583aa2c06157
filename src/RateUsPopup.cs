/*
 * Rate prompt that reveals offer text, description, stars and buttons in sequence. Either button
 * plays its out animations, removes the button input manager and destroys the prompt 0.6 s later.
 */
using System.Collections;
using UnityEngine;

public class RateUsPopup : MonoBehaviour
{
	public GameObject[] objOfStar;
	public GameObject objOfRateButton;
	public GameObject objOfCancelButton;
	public GameObject objOfOfferText;
	public GameObject objOfDescriptionText;

	public Animator faderAnimatorController;

	public Animator characterAnimatorController;

	public Animation _offerScaleAnimation;
	public Animation _descriptionScaleAnimation;

	public Button3DManager buttonInputManager;

	void Awake()
	{
		// Everything is hidden in Awake so the Start coroutine can reveal each element in order.
		HideAllElements();
	}

	void HideAllElements()
	{
		HideStars();
		HideButtons();
		HideOffer();
	}

	void HideStars()
	{
		foreach (var star in objOfStar)
		{
			star.SetActive(false);
		}
	}

	void HideButtons()
	{
		objOfRateButton.SetActive(false);
		objOfCancelButton.SetActive(false);
	}

	void HideOffer()
	{
		objOfDescriptionText.SetActive(false);
		objOfOfferText.SetActive(false);
	}

	void Start()
	{
		ShowElements();
	}

	void ShowElements()
	{
			StartCoroutine(Coroutine_ShowElements());
	}
	/// <summary>
	/// With five stars: offer at 0 s, description at 0.2 s, stars from 0.2 to 0.6 s, rate button at
	/// 0.8 s, cancel button at 1.0 s.
	/// </summary>
	IEnumerator Coroutine_ShowElements()
	{
		objOfOfferText.SetActive(true);
		yield return new WaitForSeconds(0.2f);
        objOfDescriptionText.SetActive(true);
		
		foreach (GameObject star in objOfStar)
		{
			star.SetActive(true);
			yield return new WaitForSeconds(0.1f);
		}
		
		yield return new WaitForSeconds(0.1f);
        objOfRateButton.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        objOfCancelButton.SetActive(true);
        
        yield return null;
	}

	/// <summary>
	/// Rate and cancel share one closing path; nothing else differs between them.
	/// </summary>
	public void OnRatePressed()
	{
			StartCoroutine(Coroutine_DestroyWindow());
	}

	public void OnCancelPressed()
	{
			StartCoroutine(Coroutine_DestroyWindow());
	}

	IEnumerator Coroutine_DestroyWindow()
	{
			PopdownWindow();
			// The input manager's object is destroyed right away, before the 0.6 s wait, rather
			// than together with the window.
			DisableWindowControl();
			
			yield return new WaitForSeconds(0.6f);
			
			DestroyWindow();
			
			yield return null;
	}

	void PopdownWindow()
	{
		FadeoutFader();
		PopdownCharacter();
		PopdownOfferText();
		HideStars();
		HideButtons();
	}

	void DisableWindowControl()
	{
		Destroy(buttonInputManager.gameObject);
	}

	void DestroyWindow()
	{
		Destroy(gameObject);
	}

	void FadeoutFader()
	{
		faderAnimatorController.SetTrigger("close");
	}

	void PopdownCharacter()
	{
		characterAnimatorController.SetTrigger("out");
	}

	void PopdownOfferText()
	{
		_offerScaleAnimation.Play("popdown_fast");
		_descriptionScaleAnimation.Play("popdown_fast");
	}
}
