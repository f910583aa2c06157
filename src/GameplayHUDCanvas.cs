/*
 * Exposes the HUD anchor points on the last-awakened instance so other code can place widgets
 * under them; HideUI deactivates the three top anchors, while the center and static top middle
 * anchors stay active.
 */
using UnityEngine;

public class GameplayHUDCanvas : MonoBehaviour
{
    public static GameplayHUDCanvas instance;

    [Header("Points")]
    public Transform leftTopPoint;
    public Transform middleTopPoint;
    public Transform rightTopPoint;
    public Transform centerPoint;
    public Transform staticTopMiddle;

    void Awake()
    {
        instance = this;
    }

    // Hides the round's widgets (menu button, scores, coins) before a debriefing.
    public void HideUI()
    {
        leftTopPoint.gameObject.SetActive(false);
        middleTopPoint.gameObject.SetActive(false);
        rightTopPoint.gameObject.SetActive(false);
    }
}
