/*
 * Switches a level's objects to an easy, normal or hard layout based on the player's experience
 * count, and sets whether the arcade decorator is enabled.
 */
using System;
using System.Collections.Generic;
using PlatformEngine;
using UnityEngine;


/// <summary>
/// Applies a layout by deactivating every object in hideList first and then activating showList, so
/// an object listed in both ends up active.
/// </summary>
[Serializable]
public class DifficultySet
{
    public List<GameObject> hideList;
    public List<GameObject> showList;


    public void Setup()
    {
        foreach (var item in hideList)
        {
            item.SetActive(false);
        }
        foreach (var item in showList)
        {
            item.SetActive(true);
        }
    }
        
}



public class ArcadePatternDifficulty : MonoBehaviour
{
    public IntParameter playerExperience;
    public DifficultySet easy;
    public DifficultySet normal;
    public DifficultySet hard;
    public BoolParameter isArcadeDecoratorEnabled;

    private void Start()
    {
        // Experience 4 picks easy and 5 picks normal, both turning the decorator off; only values
        // above 5 pick hard and turn it on. Values below 4 change nothing and leave the parameter
        // as it was.
        switch (playerExperience.value)
        {
            case 4:
                {
                    easy.Setup();
                    isArcadeDecoratorEnabled.value = false;
                    break;
                }
            case 5:
                {
                    normal.Setup();
                    isArcadeDecoratorEnabled.value = false;
                    break;
                }
            default:
                {
                    if(playerExperience.value > 5)
                    {
                        isArcadeDecoratorEnabled.value = true;
                        hard.Setup();
                    }
                    break;
                }
        }
    }
}
