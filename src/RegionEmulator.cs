/*
 * Keeps the first instance alive across scene loads; any later copy destroys itself immediately in
 * Awake.
 */
using UnityEngine;

public class RegionEmulator : MonoBehaviour
{
    public static RegionEmulator instance;
    public CylaLin.RegionLanguage language;

    void Awake()
    {
        this.Singleton();
    }

    void Singleton()
    {
        if(instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            DestroyImmediate(this.gameObject);
        }
    }
}
