/*
 * Shows the wishlist and the cart's item count, both read from their services. AddToCartCommand
 * adds the product to the cart, removes it from the wishlist and reloads; DeleteCommand only
 * removes it and reloads. Refresh rereads both services each time, so the list and the count show
 * the latest state.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using GarleRo.DataService;
using GarleRo.ShoppingCart.Models;
using GarleRo.Views.Bookmarks;
using Xamarin.Forms;

namespace GarleRo.ViewModels.Bookmarks
{
    /// <summary>The wishlist: its products, moving one to the cart and removing one.</summary>
    public class WishlistViewModel : ShopBaseViewModel
    {
        readonly IWishlistDataService wishlistDataService;
        readonly ICartDataService cartDataService;
        ObservableCollection<Product> wishlistDetails = new ObservableCollection<Product>();
        int cartItemCount;

        public WishlistViewModel(IWishlistDataService wishlistDataService, ICartDataService cartDataService)
        {
            this.wishlistDataService = wishlistDataService;
            this.cartDataService = cartDataService;
            BackButtonCommand = new Command(async obj => await Application.Current.MainPage.Navigation.PopAsync());
            // Opens GPSCartPage from the cart icon.
            CardItemCommand = new Command(async obj => await Application.Current.MainPage.Navigation.PushAsync(new GPSCartPage()));
            AddToCartCommand = new Command(async obj =>
            {
                // Adds to the cart before removing from the wishlist. With the mock cart, a
                // product that is already in the cart gets its quantity raised by one.
                await cartDataService.AddCartItemAsync((Product)obj);
                await wishlistDataService.RemoveWishlistItemAsync((Product)obj);
                // Reloads so the wishlist loses the product and the cart count grows.
                Refresh();
            });
            DeleteCommand = new Command(async obj =>
            {
                await wishlistDataService.RemoveWishlistItemAsync((Product)obj);
                Refresh();
            });
            Refresh();
        }

        public ObservableCollection<Product> WishlistDetails
        {
            get => wishlistDetails;
            set
            {
                wishlistDetails = value;
                OnPropertyChanged();
                // IsEmptyViewVisible depends on WishlistDetails, so its bindings are told too.
                OnPropertyChanged(nameof(IsEmptyViewVisible));
            }
        }

        public bool IsEmptyViewVisible => WishlistDetails.Count == 0;

        public int CartItemCount
        {
            get => cartItemCount;
            set
            {
                cartItemCount = value;
                OnPropertyChanged();
            }
        }

        public ICommand BackButtonCommand { get; }
        public ICommand CardItemCommand { get; }
        public ICommand AddToCartCommand { get; }
        public ICommand DeleteCommand { get; }

        public async void Refresh()
        {
            // Async void: the constructor's call returns before the data arrives.
            WishlistDetails = new ObservableCollection<Product>(await wishlistDataService.GetWishlistItemsAsync());
            // Counts units, not rows: rows with quantities 2 and 1 give 3.
            CartItemCount = (await cartDataService.GetCartItemsAsync()).Sum(c => c.TotalQuantity);
        }
    }
}
