using UnityEngine;

// A piece of the arcade level that PatternLoop moves forward again and again.
public class EndlessPattern : MonoBehaviour
{
    public void Reinitialize()
    {
        foreach (ReinitializableObject item in GetComponentsInChildren<ReinitializableObject>(true))
        {
            item.Reinitialize();
        }
    }
}
