/// <summary>
/// Single-method contract: implementers provide SaveSceneData, which takes no arguments.
/// </summary>
public interface ISceneControllerSaveable 
{
    void SaveSceneData();
}
