/// <summary>
/// Single-method contract: implementers provide DisableSceneControl, which takes no arguments.
/// </summary>
public interface ISceneControllerDisableable 
{
    void DisableSceneControl();
}
