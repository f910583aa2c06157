using UnityEngine;

// While the character is inside, collecting a coin makes no slow motion.
public class TimeWarpDisabledZone : MonoBehaviour
{
    public static TimeWarpDisabledZone instance;

    void OnTriggerEnter(Collider other)
    {
        instance = this;
    }

    void OnTriggerExit(Collider other)
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
