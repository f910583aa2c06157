/*
 * Maps a rarity to its price: Regular 250, Rare 500, Epic 1000; any value outside these three
 * yields 0.
 */
namespace Characters
{
    public static class Prices
    {
        public static int Get(CharacterRarity _rarity)
        {
            switch (_rarity)
            {
                case CharacterRarity.Regular:
                    return 250;
                case CharacterRarity.Rare:
                    return 500;
                case CharacterRarity.Epic:
                    return 1000;
                default:
                    return 0;
            }
        }
    }
}
