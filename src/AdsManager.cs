using UnityEngine;

// The ads service is not there on this build: nothing is loaded and no-ads is never purchased.
public class AdsManager : MonoBehaviour
{
    public static AdsManager instance;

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

    public bool IsNoAdsPurchased()
    {
        return false;
    }

    public bool IsRewardedVideoLoaded()
    {
        return false;
    }
}
