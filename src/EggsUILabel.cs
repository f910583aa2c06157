/*
 * Shows the stored egg count in a text field at start and whenever UpdateLabel is called, leaving
 * the text unchanged when no storage exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class EggsUILabel : MonoBehaviour
{
    public static EggsUILabel instance;

    public Text eggsText;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        UpdateLabel();
    }

    public void UpdateLabel()
    {
        if (EggsStorage.instance != null)
        {
            eggsText.text = EggsStorage.instance.GetEggs().ToString();
        }
    }
}
