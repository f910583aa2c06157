/*
 * A serializable Unity event carrying a result type and a character.
 */
using UnityEngine.Events;

namespace Characters
{
    [System.Serializable]
    public class GamblingResult : UnityEvent<CommonResultType, UniqueCharacter> {}
}
