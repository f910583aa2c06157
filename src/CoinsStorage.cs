/*
 * Keeps the player's coin balance as text in one persistent object. When the first instance wakes,
 * it loads the balance from a file under the persistent data path, and Save writes it back through
 * Serializer. Reads parse the text to an int and writes format it back. AddCoins and SetCoins
 * change only memory, while SpendCoins also saves.
 */
using UnityEngine;
using CylaLin;

[System.Serializable]
public class CoinsSerializableData
{
    public string value;
}

public class CoinsStorage : MonoBehaviour
{
    public static CoinsStorage instance;

    public string filename = "coinsdata";
    private string coinsAmount = "0";

    void Awake()
    {
        // Any later copy, for example one placed in a reloaded scene, is destroyed at once, so the
        // first object keeps the loaded balance.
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

    public void SpendCoins(int _coinsToSpend)
    {
        int _coins = GetCoins();
        _coins -= _coinsToSpend;

        SetCoins(_coins);
        Save();
    }

    public int GetCoins()
    {
        int _coins = 0;
        // Text that does not parse leaves 0, so a stored value of "abc" reads as 0 coins.
        int.TryParse(coinsAmount, out _coins);
        return _coins;
    }

    public void SetCoins(int _value)
    {
        coinsAmount = _value.ToString();
    }

    public void AddCoins(int _value)
    {
        int _coins = GetCoins();
        _coins += _value;
        // The balance is floored at zero: 5 plus -8 gives 0, not -3.
        if (_coins < 0) _coins = 0;

        SetCoins(_coins);
    }


    public void Save()
    {
        CoinsSerializableData _data = new CoinsSerializableData();
        _data.value = coinsAmount;

        Serializer.Serialize(_data, Application.persistentDataPath + "/" + filename);
    }

    public void Load()
    {
        string _path = Application.persistentDataPath + "/" + filename;
        CoinsSerializableData _data = Serializer.Deserialize<CoinsSerializableData>(_path);

        // A null result from Serializer resets the balance to "0" instead of keeping the previous
        // text.
        if (_data != null)
        {
            coinsAmount = _data.value;
        }
        else
        {
            coinsAmount = "0";
        }
    }

    public static void Create()
    {
        // Does nothing if an instance already exists; otherwise the new component's Awake sets
        // instance and loads the file.
        if (instance == null)
        {
            GameObject _obj = new GameObject("Coins Storage");
            _obj.AddComponent<CoinsStorage>();
        }
    }
}
