using UnityEngine;

// A touch on the right of the screen jumps, on the left it slows the rotation down.
public class MobileUserInput : MonoBehaviour
{
    public static MobileUserInput instance;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase != TouchPhase.Began)
            {
                continue;
            }

            if (touch.position.x < Screen.width / 2f)
            {
                Procedures.instance.CharacterSlowdownRotation();
            }
            else
            {
                Procedures.instance.CharacterJump();
            }
        }
    }
}
