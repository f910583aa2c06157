/*
 * A popup that announces a cup reward. Awake hides the icon, message and close button. Start plays
 * a whoosh and reveals them at about 0.3, 0.5 and 0.9 s. Closing with the button or Escape plays
 * the fade-out animation and fires onDestroy once, and OnFadedOut then destroys the object. The
 * try button plays a click and switches to the game mode scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RewardingCupPopup : MonoBehaviour, IDestroyingDelegate
{
    public Sprite[] cupSprites;
    public Animation cupAnimationComponent;
    public GameObject animatedIconObject;
    public GameObject messageLabelObject;
    public GameObject closeButtonObject;
    public Image cupSprite;

    bool isButtonPressed;

    public Callback onDestroy { get; set; }

    public void SetCupSprite(int _cupSpriteIndex)
    {
        // The index must be within cupSprites.
        cupSprite.sprite = cupSprites[_cupSpriteIndex];
    }

    public void OnCloseButton()
    {
        // The flag makes closing run only once: repeated clicks or Escape presses during the
        // fade-out neither replay it nor fire onDestroy again.
        if (!isButtonPressed)
        {
            isButtonPressed = true;
            Popdown();

            // onDestroy fires as soon as the fade starts, before the object is destroyed.
            if (onDestroy != null)
                onDestroy();
        }
    }

    void Popdown()
    {
        cupAnimationComponent.Play("RewardingCupFadeout");
    }

    public void OnFadedOut()
    {
        Debug.Log("OnFadedOut");
        // Destroys the whole popup; after closing, the object stays alive until this runs.
        Destroy(gameObject);
    }

    public void OnTryButton()
    {
        PlayButtonClickSound();
        if (TransitionController.Instance != null)
        {
            TransitionController.Instance.SwitchScene(Scenes.GameMode);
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
        HideAllObjects();
    }

    void HideAllObjects()
    {
        animatedIconObject.SetActive(false);
        messageLabelObject.SetActive(false);
        closeButtonObject.SetActive(false);
    }

    // Use this for initialization
    void Start ()
    {
        PlayTransitionInSound();
        StartCoroutine(Coroutine_ShowObjects());
    }

    IEnumerator Coroutine_ShowObjects()
    {
        // The delays add up, so the close button appears last, at about 0.9 s.
        yield return new WaitForSeconds(0.3f);
        animatedIconObject.SetActive(true);

        yield return new WaitForSeconds(0.2f);
        messageLabelObject.SetActive(true);

        yield return new WaitForSeconds(0.4f);
        closeButtonObject.SetActive(true);

        yield return null;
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
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayGameplayReplayWhoosh();
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        PauseByEscape();
    }

    void PauseByEscape()
    {
        // Escape goes through the same guarded close path as the button, so it can close the popup
        // before the close button is shown.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnCloseButton();
        }
    }
}
