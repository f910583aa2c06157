/*
 * Rate-app popup that reveals its parts on a timed schedule and postpones the next rate request.
 * The rate button, the close button and Escape all close it the same way: stop the reveal
 * coroutines, notify the event manager, call onDestroy, then destroy itself.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using GameplayEvents;
using UnityEngine;
using UnityEngine.EventSystems;

public class RateUsCanvasPopup : MonoBehaviour, IDestroyingDelegate
{
	public GameObject eventSystemObject;

	public GameObject animatedIconObject;

	public GameObject messageLabelObject;

	public GameObject rateButtonObject;

	public GameObject closeButtonObject;

	public GameObject[] stars;

	public Callback onDestroy { get; set; }

	public void OnCloseButton()
	{
		Debug.LogError("@@@  unity: OnCloseButton ");
		PlayButtonClickSound();

		DestroyPopup();
	}

	void DestroyPopup()
	{
		// Any reveal still in progress stops here.
		StopAllCoroutines();
		NotifyEventManager();

		if (onDestroy != null)
		{
			onDestroy.Invoke();
		}

		Destroy(gameObject);
	}

	void NotifyEventManager()
	{
		// Skipped when no EventManager instance exists.
		if (EventManager.Instance)
		{
			EventManager.Instance.OnEvent(EVENT_TYPE.OnRateAppClosed, this, null);
		}
	}

	public void OnRateButton()
	{
		Debug.LogError("@@@  unity: OnRatePressed ");
		PlayButtonClickSound();

		DestroyPopup();
	}

	void TurnOffRateUsNotifications()
	{
		var statData = PlayerStatistics.GetData();
		if (statData != null && statData != null)
		{
			statData.IsAppRated = true;
			PlayerStatistics.Save(statData);
		}
	}

	void PlayButtonClickSound()
	{
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayUIButtonClick();
		}
	}


	void Awake()
	{
		// Everything starts hidden in Awake so Start's coroutines can reveal it step by step.
		HideAllObjects();
		ActivateEventSystem();
	}

	void HideAllObjects()
	{
		HideStars();
		animatedIconObject.SetActive(false);
		messageLabelObject.SetActive(false);
		rateButtonObject.SetActive(false);
		closeButtonObject.SetActive(false);
	}

	void HideStars()
	{
		foreach (GameObject o in stars)
		{
			o.SetActive(false);
		}
	}

	void ActivateEventSystem()
	{
		// The popup's own event system is enabled only when none exists, so UI input works without
		// running two at once.
		if (EventSystem.current == null)
		{
			eventSystemObject.SetActive(true);
		}
		else
		{
			eventSystemObject.SetActive(false);
		}
	}

	void Start()
	{
		PushOutNextRateAsk();
		PlayTransitionInSound();

		StartCoroutine(Coroutine_ShowObjects());
		StartCoroutine(Coroutine_ShowStars());
	}

	void PlayTransitionInSound()
	{
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayTransitionWhoosh();
		}
	}

	void PlayTransitionOutSound()
	{
		AudioController.instance.PlayGameplayReplayWhoosh();
	}

	IEnumerator Coroutine_ShowObjects()
	{
		// Cumulative timing: icon at 0.3 s, message at 0.5 s, rate button at 0.9 s, close button
		// at 1.7 s.
		yield return new WaitForSeconds(0.3f);
		animatedIconObject.SetActive(true);

		yield return new WaitForSeconds(0.2f);
		messageLabelObject.SetActive(true);

		yield return new WaitForSeconds(0.4f);
		rateButtonObject.SetActive(true);

		yield return new WaitForSeconds(0.8f);
		closeButtonObject.SetActive(true);

		yield return null;
	}

	IEnumerator Coroutine_ShowStars()
	{
		// Stars begin at 0.7 s and appear 0.1 s apart, so a fifth star shows at 1.1 s.
		yield return new WaitForSeconds(0.7f);

		foreach (GameObject o in stars)
		{
			o.SetActive(true);
			yield return new WaitForSeconds(0.1f);
		}

		yield return null;
	}

	void PushOutNextRateAsk()
	{
		var statData = PlayerStatistics.GetData();
		if (statData != null)
		{
			// The next ask is set two launches ahead; for example, 5 launches gives 7.
			statData.RateAppShownAt = statData.GetAmountOfLaunches() + 2;
			PlayerStatistics.Save(statData);
		}
	}

	void Update()
	{
		PauseByEscape();
	}

	void PauseByEscape()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnCloseButton();
		}
	}
}
