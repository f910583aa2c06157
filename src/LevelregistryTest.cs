/*
 * At start, logs the registry's length, its last level name and the name that follows
 * PassableLevel01.
 */
using UnityEngine;


public class LevelregistryTest: MonoBehaviour
{
    void Start()
    {
        Debug.Log(PassableLevelsRegistry.GetLevelsLength().ToString());
        Debug.Log(PassableLevelsRegistry.GetLevelByIndex(PassableLevelsRegistry.GetLevelsLength() - 1));
        Debug.Log(PassableLevelsRegistry.GetNextPassableLevel("PassableLevel01"));
    }
}
