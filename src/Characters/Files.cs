/*
 * Builds a character's save filename from its enum name; for example, Rooster gives
 * character_Rooster.
 */
namespace Characters
{
    public static class Files
    {
        public static string GetFilenameByConcreteResultType(UniqueCharacter _character)
        {
            return "character_" + _character.ToString();
        }
    }
}
