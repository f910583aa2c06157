/*
 * Attribute storing a minimum and a maximum, fixed by its constructor and placed on RangedFloat
 * fields.
 */
using UnityEngine;

public class MinMaxRangeAttribute : System.Attribute
{
    public float Min { get; private set; }
    public float Max { get; private set; }

    public MinMaxRangeAttribute(float min, float max)
    {
        Min = min;
        Max = max;
    }
}
