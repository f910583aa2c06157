using UnityEngine;

// The start of an adventure level: the level's name, then the character comes alive.
public class PassableStartScenario : MonoBehaviour
{
    void Start()
    {
        if (Modules.instance != null)
        {
            Modules.instance.InstantiateLevelNameLabel();
        }
        Procedures.instance.ActivateCharacter();
        Destroy(gameObject);
    }
}
