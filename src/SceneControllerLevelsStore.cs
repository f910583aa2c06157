using UnityEngine;


/// <summary>
/// Use for levels stores scene
/// </summary>
public class SceneControllerLevelsStore : MonoBehaviour, ISceneControllerSaveable, ISceneControllerDisableable, ISceneControllerDestroyable
{
    /*
     a LevelsStore specific type controll
    */

    public void SaveSceneData()
    {
        // Each of the three interface methods here only writes a log line.
        Debug.Log("Saving scene");
    }

    public void DisableSceneControl()
    {
        Debug.Log("Disabling control");
    }

    public void DestroyScene()
    {
        Debug.Log("Destroying scene");
    }

}
