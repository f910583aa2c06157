/*
 * The first instance is kept across scene loads; later copies destroy themselves at once, so its
 * isHardMode persists.
 */
using UnityEngine;

public class PassableStoreBookmark : MonoBehaviour
{
    public static PassableStoreBookmark instance;

    public bool isHardMode;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }
}
