/*
 * Scene singleton that spawns transition logos and lite debrief panels on request. Awake stores
 * the newest instance in the static field. Logos are spawned under the main camera. Debrief panels
 * are spawned under debriefingLitePivot, and their Show method is called right away.
 */
using UnityEngine;

public class HUD : MonoBehaviour
{
    public static HUD instance;
    public GameObject prefabOfTransitionLogo;
    public GameObject prefabOfDebriefEndlessLite;
    public GameObject prefabObDebriefPassableLite;
    public Transform debriefingLitePivot;
    
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
    }
    
    public void TransitionLogoSlideIn()
    {
        // Only spawns the logo. Unlike TransitionLogoSlideOut, it calls nothing on the new object.
        GameObject logo = Instantiate(prefabOfTransitionLogo, Camera.main.transform);
    }
    
    public void TransitionLogoSlideOut()
    {
        GameObject logo = Instantiate(prefabOfTransitionLogo, Camera.main.transform);
        TransitionLogoOut component = logo.GetComponent<TransitionLogoOut>();
        component.SlideOut();
    }

    public void Debrief_Endless_Lite_Show()
    {
        // Passing false keeps the prefab's local values. Rotation is then zeroed, and the panel is
        // placed 2 units along the pivot's local z. The passable variant below does the same.
        GameObject debriefObject = Instantiate(prefabOfDebriefEndlessLite, debriefingLitePivot, false);
        debriefObject.transform.localEulerAngles = Vector3.zero;
        debriefObject.transform.localPosition = new Vector3(0, 0, 2f);

        DebriefEndlessLite debriefEndlessLite = debriefObject.GetComponent<DebriefEndlessLite>();
        debriefEndlessLite.Show();
    }
    
    public void Debrief_Passable_Lite_Show()
    {
        GameObject debriefObject = Instantiate(prefabObDebriefPassableLite, debriefingLitePivot, false);
        debriefObject.transform.localEulerAngles = Vector3.zero;
        debriefObject.transform.localPosition = new Vector3(0, 0, 2f);

        DebriefPassableLite debriefEndlessLite = debriefObject.GetComponent<DebriefPassableLite>();
        debriefEndlessLite.Show();
    }
}
