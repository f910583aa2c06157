/*
 * Carries the last character across scene loads in one surviving instance. Create relies on Awake
 * running during AddComponent, so when an instance exists, the new object is destroyed and the old
 * one gets the character.
 */
using UnityEngine;
using Characters;

public class GambleMessage : MonoBehaviour
{
    public static GambleMessage instance;

    public UniqueCharacter lastWinnedCharacter;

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

    public static void Create(UniqueCharacter _character)
    {
        GameObject go = new GameObject("GambleMessage");
        go.AddComponent<GambleMessage>();
        instance.lastWinnedCharacter = _character;
    }
}
