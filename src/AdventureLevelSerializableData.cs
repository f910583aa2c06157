/*
 * Loads and saves a level's achieved stars with Serializer, at persistentDataPath joined to the
 * given file name with "/".
 */
using UnityEngine;
using CylaLin;

[System.Serializable]
public class AdventureLevelSerializableData
{
    public int starsAchieved;

    public static AdventureLevelSerializableData Load(string _filename)
    {
        return Serializer.Deserialize<AdventureLevelSerializableData>(Application.persistentDataPath + "/" + _filename);
    }

    public static void Save(AdventureLevelSerializableData _dataToSave, string _filename)
    {
        Serializer.Serialize(_dataToSave, Application.persistentDataPath + "/" + _filename);
    }
}
