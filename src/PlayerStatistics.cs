/*
 * Reads and writes one statistics file under the persistent data path through the CylaLin
 * Serializer; GetData never returns null, replacing a null read with new default data.
 */
using UnityEngine;
using CylaLin;

public static class PlayerStatistics
{
    static string filename = "/statistics";

    public static StatisticsSerializableData GetData()
    {
        StatisticsSerializableData data =
            Serializer.Deserialize<StatisticsSerializableData>(Application.persistentDataPath + filename);

        if (data == null)
        {
            data = new StatisticsSerializableData();
        }
        return data;
    }

    public static void Save(StatisticsSerializableData _dataToSave)
    {
        Serializer.Serialize(_dataToSave, Application.persistentDataPath + filename);
    }
}
