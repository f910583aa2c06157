/*
 * Gambling screen controller: shows the stored coin count once at Start and returns to the
 * character store on Back.
 */
using UnityEngine.UI;
using UnityEngine;

public class GamblingManager : MonoBehaviour
{
    public Text coinsLabel;


    void Start()
    {
       UpdateCoins();
    }

    void UpdateCoins()
    {
        // Requires CoinsStorage.instance to exist by Start.
        string formattedCoins = CoinsStorage.instance.GetCoins().ToString();
        coinsLabel.text = formattedCoins;
    }

    public void OnBackButton()
    {
        TransitionController.Instance.SwitchScene(Scenes.CharactersStore);
    }

    public void OnCoinsButton()
    {
        Debug.Log("OnCoinsButton");
    }
}
