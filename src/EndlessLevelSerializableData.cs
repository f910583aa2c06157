/*
 * Holds an endless level's highscore as text and saves or loads it under the persistent data path
 * with a caller-given filename; Load never returns null.
 */
using UnityEngine;
using CylaLin;

[System.Serializable]
public class EndlessLevelSerializableData
{
    public string highscore;

    public EndlessLevelSerializableData()
    {
        // Callers parse this text, so a new record must read as a valid number.
        highscore = "0";
    }

    // A new one when there is no file yet.
    public static EndlessLevelSerializableData Load(string _filename)
    {
        EndlessLevelSerializableData data =
            Serializer.Deserialize<EndlessLevelSerializableData>(Application.persistentDataPath + "/" + _filename);

        if (data == null)
        {
            data = new EndlessLevelSerializableData();
        }
        return data;
    }

    public static void Save(EndlessLevelSerializableData _dataToSave, string _filename)
    {
        Serializer.Serialize(_dataToSave, Application.persistentDataPath + "/" + _filename);
    }
}
