/*
 * Asset holding a single bool value, made from the CylaLin Parameters menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Boolean Parameter", menuName = "CylaLin/Parameters/Boolean Parameter", order = 4)]
public class BoolParameter : ScriptableObject
{
    public bool value;
}
