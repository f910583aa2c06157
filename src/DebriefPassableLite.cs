/// <summary>
/// Keeps the most recently awoken DebriefPassableLite in a static instance, replacing any earlier
/// one.
/// </summary>
public class DebriefPassableLite : DebriefLite
{
    public static DebriefPassableLite instance;

    void Awake()
    {
        instance = this;
    }
}
