/*
 * Builds the state of a product's detail page: one ProductMedia per picture, each captioned with
 * the name and discount price, and commands to add to the cart or wishlist, go back, or open the
 * cart page. CartItemCount is the sum of TotalQuantity over all cart items. It is loaded once from
 * the constructor without waiting and reloaded after each add to the cart.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GarleRo.DataService;
using GarleRo.ShoppingCart.Models;
using GarleRo.Views.Bookmarks;
using Xamarin.Forms;

namespace GarleRo.ViewModels.Detail
{
    /// <summary>One picture of a product, with the caption shown under it.</summary>
    public class ProductMedia
    {
        public ImageSource Source { get; set; }
        public Color Color { get; set; }
        public string Description { get; set; }
    }

    /// <summary>A product's detail: its pictures and price, and adding it to the cart or the wishlist.</summary>
    public class GPSDetailPageViewModel : ShopBaseViewModel
    {
        readonly IGPSCartDataService cartDataService;
        readonly IGPSWishlistDataService wishlistDataService;
        int cartItemCount;

        public GPSDetailPageViewModel(IGPSCatalogDataService catalogDataService, IGPSCartDataService cartDataService, IGPSWishlistDataService wishlistDataService, Product product)
        {
            this.cartDataService = cartDataService;
            this.wishlistDataService = wishlistDataService;
            Product = product;
            // A non-null PreviewImages list is used even when empty, which leaves no pictures;
            // only a null list falls back to the single PreviewImage. Example: three preview
            // images give three Media entries.
            var images = product.PreviewImages?.Select(p => p.Image).ToList() ?? new[] { product.PreviewImage }.ToList();
            // A product named Towel with a DiscountPrice of 12.5 is captioned "Towel  $12.50": two
            // spaces, a literal dollar sign and two decimals.
            Media = new ObservableCollection<ProductMedia>(images.Select(image => new ProductMedia
            {
                Source = image,
                Color = Color.FromHex("#F5F5F5"),
                Description = $"{product.Name}  ${product.DiscountPrice:0.00}"
            }));
            // The count is re-read only after AddCartItemAsync completes, so it includes the item
            // just added.
            AddToCartCommand = new Command(async obj => { await cartDataService.AddCartItemAsync(Product); await UpdateCartItemCount(); });
            AddToWishlistCommand = new Command(async obj => await wishlistDataService.AddWishlistItemAsync(Product));
            BackButtonCommand = new Command(async obj => await Application.Current.MainPage.Navigation.PopAsync());
            CardItemCommand = new Command(async obj => await Application.Current.MainPage.Navigation.PushAsync(new GPSCartPage()));
            // The first count is started and not awaited, so CartItemCount reads 0 until the cart
            // service answers.
            _ = UpdateCartItemCount();
        }

        public Product Product { get; }

        public ObservableCollection<ProductMedia> Media { get; }

        public int CartItemCount
        {
            get => cartItemCount;
            set
            {
                cartItemCount = value;
                OnPropertyChanged();
            }
        }

        public ICommand AddToCartCommand { get; }
        public ICommand AddToWishlistCommand { get; }
        public ICommand BackButtonCommand { get; }
        public ICommand CardItemCommand { get; }

        async Task UpdateCartItemCount() => CartItemCount = (await cartDataService.GetCartItemsAsync()).Sum(c => c.TotalQuantity);
    }
}
