/*
 * Builds, once per program, a list of character items from the store kits held by Storage, reading
 * each kit's purchase state from its save file at that moment; the list and its single instance
 * survive scene loads.
 */
using System.Collections.Generic;
using UnityEngine;
using Characters;
using Gambling;

public class CharactersList : MonoBehaviour
{
    public static CharactersList instance;

    public List<CharacterItem> listOfCharacters;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);

            // Only the surviving instance builds the list; a duplicate is destroyed without
            // building one.
            CreateList();
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    void CreateList()
    {
        listOfCharacters = new List<CharacterItem>();

        foreach (CharactersStoreKit kit in Storage.Instance.characters)
        {
            listOfCharacters.Add(new CharacterItem(kit.uniqCharacter, kit.IsPurchased(), kit.characterRarity,
                Files.GetFilenameByConcreteResultType(kit.uniqCharacter)));
        }
    }
}
