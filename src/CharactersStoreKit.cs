/*
 * Describes one character in the store: its rarity, prefabs and social network link. IsPurchased
 * decides ownership: any character other than the default counts as owned only when its save file
 * loads and holds the purchased flag.
 */
using UnityEngine;
using Characters;

[System.Serializable]
public class CharactersStoreKit
{
    public UniqueCharacter uniqCharacter;
    public CharacterRarity characterRarity;
    public GameObject modelPrefab;
    public AbstractAvatar avatarPrefab;
    public bool isSocial;
    public CharacterSocialNetwork socialNetwork;

    public bool IsPurchased()
    {
        // The default chicken is owned from the start, with no file.
        if (uniqCharacter == UniqueCharacter.Classic)
        {
            return true;
        }

        CharacterSerializableData data = CharacterSerializableData.Load(Files.GetFilenameByConcreteResultType(uniqCharacter));
        return data != null && data._isPurchased;
    }
}
