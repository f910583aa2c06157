/*
 * An achievement asset identified by id. Unlocking first writes a flag file named achievement_
 * plus the id, then reports the id to the game service if one exists; the local file is written
 * even without the service.
 */
using UnityEngine;

namespace CylaLin.Achievements
{
    [CreateAssetMenu(fileName = "New Achievement", menuName = "CylaLin/Achievements/Achievement", order = 1)]
    public class Achievement : ScriptableObject
    {
        public string id;

        public void UnlockAndSave()
        {
            AchievementSerializableData data = new AchievementSerializableData();
            data.isUnlocked = true;
            Serializer.Serialize(data, Application.persistentDataPath + "/achievement_" + id);

            if (GameService.instance != null)
            {
                GameService.instance.UnlockAchievement(id);
            }
        }
    }

    [System.Serializable]
    public class AchievementSerializableData
    {
        public bool isUnlocked;
    }
}
