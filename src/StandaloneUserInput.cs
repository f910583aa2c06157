/*
 * Keys are polled in Update, and GetKeyDown is true only on the frame a key goes down, so holding
 * a key acts once. Each Awake overwrites instance.
 */
using UnityEngine;

// Space jumps, the down arrow slows the rotation down.
public class StandaloneUserInput : MonoBehaviour
{
    public static StandaloneUserInput instance;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Procedures.instance.CharacterJump();
        }

        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            Procedures.instance.CharacterSlowdownRotation();
        }
    }
}
