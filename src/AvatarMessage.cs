using UnityEngine;
using Characters;

public class AvatarMessage : MonoBehaviour
{
    public static AvatarMessage instance;

    public UniqueCharacter character;
    public AbstractAvatar avatarPrefab;

    void Awake()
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
    /// Awake runs during AddComponent. If an instance already exists, the new object is destroyed
    /// and the existing instance receives the prefab and character.
    /// </summary>
    public static void CreateMessage(AbstractAvatar _avatarPrefab, UniqueCharacter _character)
    {
        GameObject go = new GameObject("AvatarMessage");
        go.AddComponent<AvatarMessage>();
        instance.avatarPrefab = _avatarPrefab;
        instance.character = _character;
    }
}
