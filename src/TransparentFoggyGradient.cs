/*
 * Keeps the first instance as a static reference and destroys its own object at start when the
 * quality level index is below 2.
 */
using UnityEngine;

public class TransparentFoggyGradient : MonoBehaviour
{
    public static TransparentFoggyGradient instance;


    private void Awake()
    {
        Singleton();
    }
    private void Singleton()
    {
        if (instance == null)
        {
            instance = this;
        }
    }




    private void Start()
    {
        ProcessOptimization();
    }

    private void ProcessOptimization()
    {
        // Quality levels 0 and 1 remove the gradient; higher levels keep it.
        if(QualitySettings.GetQualityLevel() < 2)
        {
            Destroy(gameObject);
        }
    }
}
