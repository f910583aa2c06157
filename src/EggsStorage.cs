/*
 * Keeps the egg count as a string in one scene-surviving instance, loads it at wake-up and writes
 * it back after each addition. Create adds the holder when none exists, and since Awake runs
 * during AddComponent, instance is set right after.
 */
using UnityEngine;
using CylaLin;

[System.Serializable]
public class EggsSerializableData
{
    public string value;
}

public class EggsStorage : MonoBehaviour
{
    public static EggsStorage instance;

    public string filename = "eggsdata";
    private string eggsAmount = "0";

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);

            Load();
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    public int GetEggs()
    {
        int _eggs = 0;
        // An unparsable stored string gives 0.
        int.TryParse(eggsAmount, out _eggs);
        return _eggs;
    }

    public void AddEggs(int _value)
    {
        // For example, 5 plus 3 becomes 8 and is saved at once; a negative value subtracts.
        eggsAmount = (GetEggs() + _value).ToString();
        Save();
    }

    public void Save()
    {
        EggsSerializableData _data = new EggsSerializableData();
        _data.value = eggsAmount;

        Serializer.Serialize(_data, Application.persistentDataPath + "/" + filename);
    }

    public void Load()
    {
        EggsSerializableData _data = Serializer.Deserialize<EggsSerializableData>(Application.persistentDataPath + "/" + filename);

        // Without a file, the count keeps its initial value of "0".
        if (_data != null)
        {
            eggsAmount = _data.value;
        }
    }

    public static void Create()
    {
        if (instance == null)
        {
            GameObject _obj = new GameObject("Eggs Storage");
            _obj.AddComponent<EggsStorage>();
        }
    }
}
