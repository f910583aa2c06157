/*
 * Asset holding a single int value, made from the CylaLin Parameters menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Int Parameter", menuName = "CylaLin/Parameters/Int Parameter", order = 3)]
public class IntParameter : ScriptableObject
{
    public int value;
}
