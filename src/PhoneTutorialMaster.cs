/*
 * Two-step tutorial driven by outside calls: timeouts reveal the next button, which first switches
 * from the question step to the answer step and then, on the answer step, loads gameplay.
 */
using UnityEngine;

public class PhoneTutorialMaster : MonoBehaviour
{
	public GameObject nextButton;

	public Animator canvasAnimator;

	public Animator phoneAnimator;

	private enum PhoneTutorState
	{
		Question,
		Answer,
	}

	/// <summary>
	/// Starts as Question, the enum's default value.
	/// </summary>
	private PhoneTutorState state;

	public void OnQuestionFadeout()
	{
		StartPhoneFailAnimation();
	}

	public void OnAnswerTimeout()
	{
		ShowNextButton();
	}

	public void OnQuestionTimeout()
	{
		ShowNextButton();
	}

	public void OnNextButton()
	{
		switch (state)
		{
			case PhoneTutorState.Question:
				StartAnswerScene();
				break;
			case PhoneTutorState.Answer:
				LoadNextScene();
				break;
		}

		// The click sound plays on both steps.
		PlayButtonSound();
	}

	void PlayButtonSound()
	{
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayUIButtonClick();
		}
	}

	void StartAnswerScene()
	{
		state = PhoneTutorState.Answer;

		HideNextButton();
		StartPhoneSuccessAnimation();
		StartUIAnswerAnimation();
	}

	void LoadNextScene()
	{
		// The scene switch happens only while LevelSummaryMessage.instance exists; otherwise
		// pressing next on the answer step does nothing beyond the sound.
		if (LevelSummaryMessage.instance != null)
		{
			TransitionController.Instance.SwitchScene(Scenes.Gameplay);
		}
	}

	public void StartPhoneFailAnimation()
	{
		phoneAnimator.SetTrigger("fail");
	}

	public void StartPhoneSuccessAnimation()
	{
		phoneAnimator.SetTrigger("success");
	}

	public void StartUIAnswerAnimation()
	{
		canvasAnimator.SetTrigger("answer");
	}

	void ShowNextButton()
	{
		nextButton.SetActive(true);
	}

	void HideNextButton()
	{
		nextButton.SetActive(false);
	}
}
