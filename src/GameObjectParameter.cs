/*
 * Asset holding one GameObject reference, made from the CylaLin Parameters menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New GameObject Parameter", menuName = "CylaLin/Parameters/GameObject Parameter", order = 9)]
public class GameObjectParameter : ScriptableObject
{
    public GameObject value;
}
