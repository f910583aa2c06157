/// <summary>
/// Holds a fixed, ordered list of five level names. GetLevelByIndex returns null for any index
/// outside 0 to 4. GetNextPassableLevel returns the name after an exact, case-sensitive match, and
/// returns null both for the last level and for an unknown name. For example, PassableLevel02 gives
/// PassableLevel03.
/// </summary>
public static class PassableLevelsRegistry
{
    static string[] PassableLevels = new[]
    {
        "PassableLevel01",
        "PassableLevel02",
        "PassableLevel03",
        "PassableLevel04",
        "PassableLevel05"
    };

    public static string GetLevelByIndex(int _index)
    {
        if (_index >= 0 && _index < PassableLevels.Length)
        {
            return PassableLevels[_index];
        }

        return null;
    }

    public static string GetNextPassableLevel(string _current_level_name)
    {
        for (int i = 0; i < PassableLevels.Length; i++)
        {
            if (PassableLevels[i] == _current_level_name)
            {
                if ((i + 1) < PassableLevels.Length)
                {
                    return PassableLevels[i + 1];
                }
                else
                {
                    return null; // Last level
                }
            }

        }

        return null;
    }

    public static int GetLevelsLength()
    {
        return PassableLevels.Length;
    }
}
