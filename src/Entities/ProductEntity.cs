/*
 * Data holders with properties only. One describes a product: names, text, pictures, prices, GPS
 * and Closet fields, and a subcategory id. The other describes a banner's image.
 */
using System.Collections.Generic;
using GarleRo.ShoppingCart.Models;

namespace GarleRo.Entities
{
    /// <summary>A product as the backend sends it; mapped onto Product.</summary>
    public class ProductEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Summary { get; set; }
        public string Description { get; set; }
        public string PreviewImage { get; set; }
        public List<ProductImage> PreviewImages { get; set; }
        public double ActualPrice { get; set; }
        public double DiscountPrice { get; set; }
        /// <summary>
        /// Stored as its own value, alongside the two prices, rather than being worked out from
        /// them.
        /// </summary>
        public double DiscountPercent { get; set; }
        public string GPS { get; set; }
        public string Closet { get; set; }
        public int SubCategoryId { get; set; }
    }

    public class BannerEntity
    {
        public string BannerImage { get; set; }
    }
}
