/// <summary>
/// Pairs a level's scene name with its progress save filename.
/// </summary>
[System.Serializable]
public class LevelSummary
{
    public string sceneName;
    public string filename;
}
