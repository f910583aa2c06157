/*
 * Asset holding a single float value, made from the CylaLin Parameters menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Float Parameter", menuName = "CylaLin/Parameters/Float Parameter", order = 2)]
public class FloatParameter : ScriptableObject
{
    public float value;
}
