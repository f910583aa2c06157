// Stand-in for the SA.Android plug-in: the main activity records the intents it is asked to start.
using System.Collections.Generic;
using SA.Android.Content;
using UnityEngine;

namespace SA.Android.App
{
    public class AN_MainActivity
    {
        public static AN_MainActivity Instance { get; } = new AN_MainActivity();

        public readonly List<AN_Intent> startedIntents = new List<AN_Intent>();

        public void StartActivity(AN_Intent intent)
        {
            // Recorded only; the plug-in launches the activity.
            startedIntents.Add(intent);
            Debug.Log("AN_MainActivity: StartActivity " + intent);
        }
    }
}
