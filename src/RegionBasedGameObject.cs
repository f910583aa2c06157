/*
 * At start, hides every listed GameObject and then shows the ones whose language matches the
 * detected region language. If no entry matches, all stay hidden. If several match, all are shown.
 */
using UnityEngine;

/// <summary>
/// Класс для загрузки игровых объектов прибязке  к региону.  
/// </summary>
public class RegionBasedGameObject : MonoBehaviour
{
    public CylaLin.RegionLanguage editorLanguage;
    public RegionGameObject[] objects;

    void Start()
    {
        ShowGameObjectByRegion(CylaLin.Region.GetRegionLanguage());
    }

    void ShowGameObjectByRegion(CylaLin.RegionLanguage _language)
    {
        foreach (var item in objects)
        {
            // Hiding before testing leaves only matching entries active. A GameObject listed twice
            // ends in the state set by its later entry.
            item.gameObject.SetActive(false);

            if (item.language == _language)
            {
                item.gameObject.SetActive(true);
            }
        }
    }
}

[System.Serializable]
public class RegionGameObject
{
    public string name;
    public CylaLin.RegionLanguage language;
    public GameObject gameObject;
}
