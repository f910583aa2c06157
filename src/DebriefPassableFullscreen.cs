/*
 * On start it reads the result from PassableDebriefingMessage and the level from
 * LevelSummaryMessage, so both must exist before this object starts. The stars are saved only when
 * they beat the stored count, and they are always shown. The next button asks the registry for the
 * following scene, or returns to the levels store when there is none.
 */
using UnityEngine;
using CylaLin;
using LevelsSelectingMenu;

// The debriefing of a finished adventure level: the coins' result gives the stars,
// the best stars of the level are kept, and the player goes on to the next level.
public class DebriefPassableFullscreen : MonoBehaviour
{
    public GameObject[] stars;

    void Start()
    {
        int _stars = GetStars(PassableDebriefingMessage.instance.coinsResult);
        SaveStars(_stars);
        ShowStars(_stars);
    }

    /// <summary>
    /// Best gives 3, Regular 2, and Bad or any other value 1, so every finished level earns at
    /// least one star.
    /// </summary>
    public static int GetStars(PassableLevelResult _result)
    {
        switch (_result)
        {
            case PassableLevelResult.Best:
                return 3;
            case PassableLevelResult.Regular:
                return 2;
            default:
                return 1;
        }
    }

    void SaveStars(int _stars)
    {
        string _filename = LevelSummaryMessage.instance.summary.filename;
        AdventureLevelSerializableData _data = AdventureLevelSerializableData.Load(_filename);

        if (_data == null)
        {
            _data = new AdventureLevelSerializableData();
        }

        // Writes only on improvement; for example, a stored 2 with a new 1 leaves the file
        // untouched.
        if (_stars > _data.starsAchieved)
        {
            _data.starsAchieved = _stars;
            AdventureLevelSerializableData.Save(_data, _filename);
        }
    }

    void ShowStars(int _stars)
    {
        for (int i = 0; i < stars.Length; i++)
        {
            // With three star objects and 2 stars, the first two show and the third hides.
            stars[i].SetActive(i < _stars);
        }
    }

    public void OnNextButton()
    {
        string _next = PassableLevelsRegistry.GetNextPassableLevel(LevelSummaryMessage.instance.summary.sceneName);

        if (_next == null)
        {
            TransitionController.Instance.SwitchScene(Scenes.EasyLevelsStore);
            return;
        }

        // Reuses the matching summary from the full sequence, then presses a level item built
        // around it to open that level.
        foreach (LevelSummary _summary in LevelsSequence.GetPassableLevelsSequence())
        {
            if (_summary.sceneName == _next)
            {
                Item _item = new Item();
                _item.Summary = _summary;
                _item.OnButtonPressed();
            }
        }
    }
}
