/*
 * Shows the stored coin count as text, keeping only the first instance in the scene. Start
 * refreshes it without the animator trigger, while later UpdateUI calls fire "add" unless told not
 * to.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsUIGameplay : MonoBehaviour
{
  public static CoinsUIGameplay instance;
  public Animator animatorComponent;
  public Text coinsText;

	private void Awake()
	{
    if (instance == null)
    {
      instance = this;
    }
    else
    {
      DestroyImmediate(gameObject);
    }
  }

	private void Start()
	{
    UpdateUI(false);
	}

	public void UpdateUI(bool shouldAnimate = true)
	{
    SilentUpdate();
    if (shouldAnimate) {
      animatorComponent.SetTrigger("add");
    }
	}

	public void SilentUpdate()
	{
    // Without a coin store, the text keeps its previous value.
    if (CoinsStorage.instance != null) {
      coinsText.text = CoinsStorage.instance.GetCoins().ToString();
    }

	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
