/*
 * Asset holding a single string value, made from the CylaLin Parameters menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New String Parameter", menuName = "CylaLin/Parameters/String Parameter", order = 6)]
public class StringParameter : ScriptableObject
{
    public string value;
}
