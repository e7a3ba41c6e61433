using System.Collections.Generic;
using GarleRo.ShoppingCart.Models;

namespace GarleRo.Entities
{
    /// <summary>A product as the backend sends it; mapped onto Product.</summary>
    public class ProductEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string PreviewImage { get; set; }
        public List<ProductImage> PreviewImages { get; set; }
    }

    public class BannerEntity
    {
        public string BannerImage { get; set; }
    }
}
