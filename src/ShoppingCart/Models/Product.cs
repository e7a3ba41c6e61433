using System.Collections.Generic;

namespace GarleRo.ShoppingCart.Models
{
    public class Product
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string PreviewImage { get; set; }
        public List<ProductImage> PreviewImages { get; set; }
    }

    public class ProductImage
    {
        public string Image { get; set; }
    }

    public class Banner
    {
        public string BannerImage { get; set; }
    }

    public class HomePageMasterMenuItem
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string TitleIcon { get; set; }
    }
}
