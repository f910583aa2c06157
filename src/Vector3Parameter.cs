/*
 * Asset holding a single Vector3 value, made from the CylaLin Parameters menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Vector3 Parameter", menuName = "CylaLin/Parameters/Vector3 Parameter", order = 8)]
public class Vector3Parameter : ScriptableObject
{
    public Vector3 value;
}
