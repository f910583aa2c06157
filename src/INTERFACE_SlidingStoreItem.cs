/// <summary>
/// Contract for items that are initialized, given an integer id, and selected or deselected.
/// </summary>
public interface INTERFACE_SlidingStoreItem
{
    void Select();
    void Deselect();

    void Initialize();
    void SetID(int id);
}
