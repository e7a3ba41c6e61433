/*
 * Plain data holder for an item's name, image, price text and ItemType category.
 */
using GarleRo.Enum;

namespace GarleRo
{
    public class ItemModel
    {
        public string Name { get; set; }
        public string Image { get; set; }
        public string Price { get; set; }
        public ItemType ItemType { get; set; }

    }
}
