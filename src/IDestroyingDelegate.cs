/// <summary>
/// Exposes a readable and settable Callback property named onDestroy.
/// </summary>
public interface IDestroyingDelegate 
{
    Callback onDestroy { get; set; }
}
