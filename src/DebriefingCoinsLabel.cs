/*
 * Shows the coin balance, read from CoinsStorage at Start or 0 when storage is absent. It can
 * count up toward a new total in steps, one every 0.1 s, with a sound on each step. The coins
 * button switches to the coins store scene.
 */
using UnityEngine;
using System.Collections;

public class DebriefingCoinsLabel : MonoBehaviour
{
    public static DebriefingCoinsLabel instance;
    public TextMesh coinsLabel;

    private int value = 0;
	
    void Awake()
    {
        Singleton();
    }

    void Singleton()
    {
        // Only the first instance is registered; later ones stay alive but cannot be reached
        // through instance.
        if (instance == null)
        {
            instance = this;
        }
    }

    public void OnCoinsButton()
    {
        TransitionController.Instance.SwitchScene(Scenes.CoinsStore);
    }


    public void AddAnimated(int _value, int _step)
    {
        StartCoroutine(Coroutine_AddingAnimated(_value, _step));
    }

    IEnumerator Coroutine_AddingAnimated(int _value, int _step)
    {
        // Example: value 10, target 25, step 7 shows 17, 24, then 25, since Mathf.Min stops an
        // overshoot. A target at or below the current value changes nothing.
        while(value < _value)
        {
            value = Mathf.Min(value + _step, _value);
            coinsLabel.text = value.ToString();
            AudioController.instance.PlayRewardCoinsIncrease();

            yield return new WaitForSeconds(0.1f);
        }

        yield return null;
    }

    // Use this for initialization
    void Start ()
    {
        UpdateCoinsLabel();
    }

    /* Highscore Data Text
     */
    public void UpdateCoinsLabel()
    {
        // Replaces any count in progress with the stored balance, which is also the starting point
        // for AddAnimated.
        value = ReadCoinsData();
        coinsLabel.text = value.ToString();
    }

    private int ReadCoinsData()
    {
        if (CoinsStorage.instance != null)
        {
            return CoinsStorage.instance.GetCoins();
        }
        else
        {
            return 0;
        }
    }
}
