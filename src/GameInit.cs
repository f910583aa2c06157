/*
 * Creates the shared coin and egg storages at Start, and adds a Characters list object only when
 * no CharactersList instance exists yet.
 */
using UnityEngine;

public class GameInit : MonoBehaviour
{
    void Start()
    {
        InstantiateCoinsStorage();
        InstantiateEggsStorage();
        InstantiateListOfCharacters();
    }

    void InstantiateCoinsStorage()
    {
        CoinsStorage.Create();
    }

    void InstantiateEggsStorage()
    {
        EggsStorage.Create();
    }

    void InstantiateListOfCharacters()
    {
        if(CharactersList.instance == null)
        {
            GameObject go = new GameObject("Characters list");
            go.AddComponent<CharactersList>();
        }
    }
}
