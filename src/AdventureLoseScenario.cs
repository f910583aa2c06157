using System.Collections;
using UnityEngine;

// The loss of an adventure level: the gameplay UI goes and the small passable debriefing shows.
public class AdventureLoseScenario : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(CoroutineShowDebriefing(1f));
    }

    IEnumerator CoroutineShowDebriefing(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        GameplayHUDCanvas.instance.HideUI();
        HUD.instance.Debrief_Passable_Lite_Show();
        yield return null;
    }
}
