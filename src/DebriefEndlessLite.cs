/// <summary>
/// The endless debriefing, reachable through the last-awakened instance.
/// </summary>
public class DebriefEndlessLite : DebriefLite
{
    public static DebriefEndlessLite instance;

    void Awake()
    {
        instance = this;
    }
}
