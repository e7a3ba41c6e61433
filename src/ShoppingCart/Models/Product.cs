/*
 * Catalog models. MapperConfig maps Product from ProductEntity and Banner from BannerEntity.
 * UserCart raises PropertyChanged when TotalQuantity changes, which CartPageViewModel uses to
 * recompute its total. Category holds its sub-categories as more Category objects.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace GarleRo.ShoppingCart.Models
{
    public class Product
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Summary { get; set; }
        public string Description { get; set; }
        public string PreviewImage { get; set; }
        public List<ProductImage> PreviewImages { get; set; }
        public double ActualPrice { get; set; }
        public double DiscountPrice { get; set; }
        public double DiscountPercent { get; set; }
        public string GPS { get; set; }
        public string Closet { get; set; }
        public int SubCategoryId { get; set; }
        /// <summary>
        /// A new list of the fixed choices 1 to 5 is built on every read.
        /// </summary>
        public List<int> Quantities => new List<int> { 1, 2, 3, 4, 5 };
    }

    /// <summary>A product in the cart and how many of it.</summary>
    public class UserCart : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts at 1, the quantity a first add to the cart gives.
        /// </summary>
        int totalQuantity = 1;

        public Product Product { get; set; }

        public int TotalQuantity
        {
            get => totalQuantity;
            set
            {
                // Raises the event even when the value is unchanged.
                totalQuantity = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(TotalQuantity)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    public class ProductImage
    {
        public string Image { get; set; }
    }

    /// <summary>A category of the catalog and the sub-categories its tiles show.</summary>
    public class Category
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        /// <summary>
        /// CategoryPageViewModel shows this list for the category whose Name matches.
        /// </summary>
        public List<Category> SubCategories { get; set; }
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
