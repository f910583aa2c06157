/*
 * Destroys the label's own object when OnFadedOut is invoked.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelNameLabel : MonoBehaviour
{
    public void OnFadedOut()
    {
        Destroy(gameObject);
    }
}
