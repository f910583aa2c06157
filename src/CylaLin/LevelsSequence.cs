/*
 * Turns scene names into level summaries, each paired with a save filename of level_ plus the
 * scene name. The passable sequence follows the registry's order, the endless sequence holds only
 * the arcade scene, and a summary's passable index is found by matching its scene name against the
 * registry.
 */
namespace CylaLin
{
    public static class LevelsSequence
    {
        const string ARCADE_LEVEL = "ArcadeLevel";

        public static LevelSummary[] GetPassableLevelsSequence()
        {
            LevelSummary[] sequence = new LevelSummary[PassableLevelsRegistry.GetLevelsLength()];

            for (int i = 0; i < sequence.Length; i++)
            {
                sequence[i] = CreateSummary(PassableLevelsRegistry.GetLevelByIndex(i));
            }

            return sequence;
        }

        public static LevelSummary[] GetEndlessLevelsSequence()
        {
            return new LevelSummary[] { CreateSummary(ARCADE_LEVEL) };
        }

        // -1 when the level is not a passable one
        public static int GetPassableLevelIndex(LevelSummary _summary)
        {
            for (int i = 0; i < PassableLevelsRegistry.GetLevelsLength(); i++)
            {
                if (PassableLevelsRegistry.GetLevelByIndex(i) == _summary.sceneName)
                {
                    return i;
                }
            }

            return -1;
        }

        static LevelSummary CreateSummary(string _sceneName)
        {
            LevelSummary summary = new LevelSummary();
            summary.sceneName = _sceneName;
            // For example, ArcadeLevel gets level_ArcadeLevel, which GameplayData loads as the
            // endless highscore file.
            summary.filename = "level_" + _sceneName;
            return summary;
        }
    }
}
