/// <summary>
/// A serializable pair of floats holding the bounds of a range.
/// </summary>
[System.Serializable]
public struct RangedFloat
{
    public float minValue;
    public float maxValue;
}
