/*
 * Fills its label with GameplayData's high score text at Start; TitleScenario reaches it through
 * instance to destroy it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleHighscoreLabel : MonoBehaviour
{
    public static TitleHighscoreLabel instance;

    public Text label;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        label.text = GameplayData.instance.GetHighScoreAsString();
    }
}
