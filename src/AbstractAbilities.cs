/*
 * An empty base type that GetAbilities returns for a character's abilities.
 */
using UnityEngine;

public abstract class AbstractAbilities : MonoBehaviour
{
}
