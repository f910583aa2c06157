/*
 * Keeps one bookmark across scene loads. The first one becomes instance and persists, and any
 * later copy is destroyed immediately.
 */
using UnityEngine;

public class ArcadeStoreBookmark : MonoBehaviour
{
    public static ArcadeStoreBookmark instance;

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
