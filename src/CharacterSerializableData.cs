/*
 * Saves and loads a character's purchase flag as a file under the persistent data path; Load
 * returns the serializer's result unchanged, and CharactersStoreKit treats null as not purchased.
 */
using UnityEngine;
using CylaLin;

[System.Serializable]
public class CharacterSerializableData
{
    public bool _isPurchased;

    public static CharacterSerializableData Load(string _filename)
    {
        return Serializer.Deserialize<CharacterSerializableData>(Application.persistentDataPath + "/" + _filename);
    }

    public static void Save(CharacterSerializableData _dataToSave, string _filename)
    {
        Serializer.Serialize(_dataToSave, Application.persistentDataPath + "/" + _filename);
    }
}
