// Stand-in for the Unity engine: Application, Screen, QualitySettings and Resources.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    // the system languages a device reports
    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Hindi, Unknown,
    }

    public static class Application
    {
        // all settable by the host
        public static string persistentDataPath { get; set; } = DefaultDataPath();
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static string identifier { get; set; } = DefaultIdentifier;

        // every URL the game asked to open, in order
        public static readonly List<string> openedURLs = new List<string>();

        const string DefaultIdentifier = "com.company.product";

        // the host sets its own; this one is shared by the runs that don't
        static string DefaultDataPath()
        {
            string path = Path.Combine(Path.GetTempPath(), "unity-standin");
            Directory.CreateDirectory(path);
            return path;
        }

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Debug.Log("Application.OpenURL: " + url);
        }

        public static void Quit() => Debug.Log("Application.Quit");

        // the scenes' indices are their Player.RegisterScene order
        public static void LoadLevel(int index) => Engine.RequestLoad(index);
        public static int loadedLevel => Engine.CurrentSceneIndex;

        internal static void Reset()
        {
            persistentDataPath = DefaultDataPath();
            systemLanguage = SystemLanguage.English;
            identifier = DefaultIdentifier;
            openedURLs.Clear();
        }
    }

    public static class Screen
    {
        // settable by the host; portrait by default
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    // six levels, 0 (Fastest) to 5 (Fantastic)
    public static class QualitySettings
    {
        internal const int DefaultLevel = 5;
        const int MaxLevel = 5;
        internal static int level = DefaultLevel;

        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = Mathf.Clamp(index, 0, MaxLevel);
        public static void IncreaseLevel(bool applyExpensiveChanges = false) => SetQualityLevel(level + 1);
        public static void DecreaseLevel(bool applyExpensiveChanges = false) => SetQualityLevel(level - 1);
    }

    public static class Resources
    {
        public static void UnloadUnusedAssets() { }
    }
}
