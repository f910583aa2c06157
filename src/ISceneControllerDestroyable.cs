/// <summary>
/// Single-method contract: implementers provide DestroyScene, which takes no arguments.
/// </summary>
public interface ISceneControllerDestroyable 
{
    void DestroyScene();
}
