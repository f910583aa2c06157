/*
 * Base item data: the store asks each item whether it is owned and what it costs.
 */
namespace ItemsStore
{
    public abstract class ItemData
    {
        public abstract bool IsPurchased();
        public abstract int GetPrice();
    }
}
