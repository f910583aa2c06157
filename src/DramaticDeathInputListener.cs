using UnityEngine;

// A touch during the slow motion of a dramatic death brings the time back.
public class DramaticDeathInputListener : MonoBehaviour
{
    void Update()
    {
        if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Began)
        {
            Procedures.instance.UnwarpTimeImmediate();
            Destroy(gameObject);
        }
    }
}
