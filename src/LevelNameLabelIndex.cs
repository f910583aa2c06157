/*
 * In Start, sets a text label to a localized label, then a space, then the one-based passable
 * level number, or 0 when no LevelSummaryMessage exists.
 */
using UnityEngine;
using UnityEngine.UI;
using CylaLin;

public class LevelNameLabelIndex : MonoBehaviour
{
    public Text textComponent;
    public BoolParameter enableInEditor;

    // Start is called before the first frame update
    void Start()
    {
        LocalizeLabel();
    }

    void LocalizeLabel()
    {
        string outcomeLabel  = LevelsSelectingMenu.ItemLocalizedLabel.GetLabel();
        
        string additionalLabel;
        if (LevelSummaryMessage.instance != null)
        {
            // The index is zero-based, so index 0 is shown as 1.
            int index = LevelsSequence.GetPassableLevelIndex(LevelSummaryMessage.instance.summary);
            additionalLabel = " " + (index + 1).ToString();
        }
        else
        {
            additionalLabel = " " + "0";
        }
        
        textComponent.text = outcomeLabel + additionalLabel;
    }
}
