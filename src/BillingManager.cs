using UnityEngine;

// The billing service is not there on this build: it never initializes and no purchase succeeds.
public class BillingManager : MonoBehaviour
{
    public static BillingManager instance;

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

    public bool IsInitialized()
    {
        return false;
    }

    public string GetPriceNoAds()
    {
        return string.Empty;
    }

    public void PurchaseNoAds()
    {
    }
}
