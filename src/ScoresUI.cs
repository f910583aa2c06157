/*
 * Drives the score display: the label text, a shake trigger on the animator, hiding the whole
 * object, and a summary spawned under the gameplay HUD's centre point.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoresUI : MonoBehaviour
{
    public static ScoresUI instance;

    public Text scoreLabel;
    public Animator animatorComponent;
    // a summary with two labels: the score and the best
    public GameObject summaryPrefab;

    void Awake()
    {
        // Each Awake overwrites instance, so the last one awoken wins.
        instance = this;
    }

    public void SetScoreLabel(string _score)
    {
        scoreLabel.text = _score;
    }

    public void Shake()
    {
        animatorComponent.SetTrigger("shake");
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void InstantiateSummary(string _score, string _highscore)
    {
        GameObject summary = Instantiate(summaryPrefab, GameplayHUDCanvas.instance.centerPoint);
        Text[] labels = summary.GetComponentsInChildren<Text>();
        // Labels come in hierarchy order; the prefab needs at least two Text children or this
        // throws.
        labels[0].text = _score;
        labels[1].text = _highscore;
    }
}
