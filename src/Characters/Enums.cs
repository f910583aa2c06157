namespace Characters
{
    // The first value is the default chicken, owned from the start.
    public enum UniqueCharacter { Classic, Rooster, Chick, Pirate, Ninja, Robot }
    public enum CharacterRarity { Regular, Rare, Epic }
    public enum CharacterSocialNetwork { Facebook, Instagram }
    public enum CommonResultType { Duplicate, NewChicken }
}
