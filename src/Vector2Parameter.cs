/*
 * Asset holding a single Vector2 value, made from the CylaLin Parameters menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Vector2 Parameter", menuName = "CylaLin/Parameters/Vector2 Parameter", order = 7)]
public class Vector2Parameter : ScriptableObject
{
    public Vector2 value;
}
