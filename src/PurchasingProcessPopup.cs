using UnityEngine;

// The billing service is not there on this build, so no purchase is ever in process.
public class PurchasingProcessPopup : MonoBehaviour
{
    public static PurchasingProcessPopup instance;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
}
