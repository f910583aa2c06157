using UnityEngine;
// the pure message that content CoinsStoreEntry insted of string
// will be usefull when we have to notify many objects with
// one event raised - tap one kit, to notify others

// Example is InventoryMessage
public class CoinsStoreMessage : MonoBehaviour
{
    // instance
    public static CoinsStoreMessage instance;

    // entry
    public CoinsStoreEntry entry;

    void Awake()
    {
        Singleton();
    }

    void Singleton()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    /// <summary>
    /// AddComponent runs Awake before entry is set. If an instance already exists, the new object
    /// is destroyed and the entry goes to the existing one.
    /// </summary>
    public static void CreateMessage(CoinsStoreEntry _entry)
    {
        GameObject _obj = new GameObject("Coins store message");
        _obj.AddComponent<CoinsStoreMessage>();
        instance.entry = _entry;
    }
}
