/*
 * Keeps the player's experience count in a file under the persistent data path and mirrors it into
 * a shared int parameter. On start the value is loaded, or created as zero and saved, then
 * published with an event. Each grant adds one, saves and updates the parameter, at most once per
 * component lifetime.
 */
using System;
using PlatformEngine;
using UnityEngine;
using CylaLin;
using CylaLin.GameEvents;



[Serializable]
public class PlayerExperienceData
{
    public int experience;
    /// <summary>
    /// Starts with a slash because it is appended directly to the persistent data path.
    /// </summary>
    public static string filename = "/exp";


    public static PlayerExperienceData Load()
    {
        return Serializer.Deserialize<PlayerExperienceData>(Application.persistentDataPath + filename);
    }

    public static void Save(PlayerExperienceData _dataToSave)
    {
        Serializer.Serialize(_dataToSave, Application.persistentDataPath + filename);
    }


    public static PlayerExperienceData CreateData()
    {
        return new PlayerExperienceData() { experience = 0 };
    }

}



public class PlayerExperience : MonoBehaviour
{
    public IntParameter playerExperience;
    public GameEvent onExperienceCached;

    /// <summary>
    /// Set after the first grant, so later grants on the same component are ignored.
    /// </summary>
    private bool isLocked;



    private void Start()
    {
        CachePlayerExperience();
    }


    public void OnGettingExperience()
    {
        if(isLocked)
        {
            return;
        }

        var data = GetData();
        data.experience++;
        playerExperience.value = data.experience;
        PlayerExperienceData.Save(data);
        isLocked = true;

        Debug.Log("PlayerExperience: OnGettingExperience");
    }

    private PlayerExperienceData GetData()
    {
        var data = PlayerExperienceData.Load();
        // When Load returns null, counting starts from a fresh object, so the first grant saves 1.
        if (data == null)
        {
            data = new PlayerExperienceData();
        }
        return data;
    }

    /// <summary>
    /// Overwrites the stored value without touching the parameter or the lock.
    /// </summary>
    public void SaveDebugValue(int _value)
    {
        PlayerExperienceData.Save(new PlayerExperienceData(){experience = _value});
    }


    private void CachePlayerExperience()
    {
        var data = PlayerExperienceData.Load();
        if (data == null)
        {
            data = PlayerExperienceData.CreateData();
            PlayerExperienceData.Save(data);
        }
        playerExperience.value = data.experience;
        onExperienceCached.OnEvent();
    }
}
