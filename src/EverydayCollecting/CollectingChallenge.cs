/*
 * Tracks a daily item count in one file. On wake it loads the record, starting over when the file
 * is missing or dated another day. Each collected item is counted and written at once.
 */
using System;
using UnityEngine;
using CylaLin;

namespace EverydayCollecting
{
    [Serializable]
    public class CollectingChallengeSerializableData
    {
        public static string filename = "/everyday";

        public string day;
        public int collected;
    }

    // Collect a number of everyday items in a day; the round in which the last one is collected completes it.
    public class CollectingChallenge : MonoBehaviour
    {
        public static CollectingChallenge instance;

        public int itemsToCollect = 3;

        private CollectingChallengeSerializableData _data;
        /// <summary>
        /// Not saved, so a new instance reports incomplete even when today's count is already met.
        /// </summary>
        private bool _isComplete;

        void Awake()
        {
            instance = this;
            _data = Serializer.Deserialize<CollectingChallengeSerializableData>(GetPath());
            // The comparison uses local date strings, so a new local day resets the count to zero.
            if (_data == null || _data.day != GetToday())
            {
                _data = new CollectingChallengeSerializableData();
                _data.day = GetToday();
            }
        }

        public void OnItemCollected()
        {
            _data.collected++;
            Serializer.Serialize(_data, GetPath());

            // Uses equality, so only the item that reaches itemsToCollect exactly sets the flag;
            // with 3, the third item sets it and a fourth does not.
            if (_data.collected == itemsToCollect)
            {
                _isComplete = true;
            }
        }

        public bool IsChallengeComplete()
        {
            return _isComplete;
        }

        string GetPath()
        {
            return Application.persistentDataPath + CollectingChallengeSerializableData.filename;
        }

        string GetToday()
        {
            return DateTime.Now.ToString("yyyy-MM-dd");
        }
    }
}
