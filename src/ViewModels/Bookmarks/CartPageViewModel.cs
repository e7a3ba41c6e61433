/*
 * Loads the cart from ICartDataService and shows its items, its total and whether it is empty.
 * Each item's PropertyChanged is hooked up, so a quantity change recomputes TotalPrice. Removing
 * an item deletes it from the service first, then from the local list. Placing an order only opens
 * CheckoutPage.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using GarleRo.DataService;
using GarleRo.ShoppingCart.Models;
using GarleRo.Views.Transaction;
using Xamarin.Forms;

namespace GarleRo.ViewModels.Bookmarks
{
    /// <summary>The cart: its items, their total, and placing the order.</summary>
    public class CartPageViewModel : ShopBaseViewModel
    {
        readonly ICartDataService cartDataService;
        ObservableCollection<UserCart> userCarts = new ObservableCollection<UserCart>();
        double totalPrice;
        bool isEmptyViewVisible;

        public CartPageViewModel(ICartDataService cartDataService)
        {
            this.cartDataService = cartDataService;
            BackButtonCommand = new Command(async obj => await Application.Current.MainPage.Navigation.PopAsync());
            RemoveCommand = new Command(async obj =>
            {
                // The mock service removes by reference, and these UserCart objects are the ones
                // it stored, so the match holds.
                await cartDataService.RemoveCartItemAsync((UserCart)obj);
                UserCarts.Remove((UserCart)obj);
                UpdatePrice();
            });
            // Recomputes the total when a quantity is picked, in addition to the PropertyChanged
            // hook set up in Refresh.
            QuantitySelectedCommand = new Command(obj => UpdatePrice());
            // Only navigates; this does not clear the cart.
            PlaceOrderCommand = new Command(async obj => await Application.Current.MainPage.Navigation.PushAsync(new CheckoutPage()));
            // Refresh is async void, so the constructor returns before the items arrive and
            // UserCarts stays empty until they do.
            Refresh();
        }

        public ObservableCollection<UserCart> UserCarts
        {
            get => userCarts;
            set
            {
                userCarts = value;
                OnPropertyChanged();
                // GPSUserCarts returns this same collection, so its bindings are told about the
                // change as well.
                OnPropertyChanged(nameof(GPSUserCarts));
            }
        }

        /// <summary>The same items, under the name the GPS cart page binds.</summary>
        public ObservableCollection<UserCart> GPSUserCarts => UserCarts;

        public double TotalPrice
        {
            get => totalPrice;
            set
            {
                totalPrice = value;
                OnPropertyChanged();
            }
        }

        public bool IsEmptyViewVisible
        {
            get => isEmptyViewVisible;
            set
            {
                isEmptyViewVisible = value;
                OnPropertyChanged();
            }
        }

        public ICommand BackButtonCommand { get; }
        public ICommand RemoveCommand { get; }
        public ICommand QuantitySelectedCommand { get; }
        public ICommand PlaceOrderCommand { get; }

        public async void Refresh()
        {
            var items = await cartDataService.GetCartItemsAsync();
            foreach (var item in items)
                item.PropertyChanged += (sender, e) => UpdatePrice();
            UserCarts = new ObservableCollection<UserCart>(items);
            UpdatePrice();
        }

        void UpdatePrice()
        {
            // Two items at 9.99 × 2 and 4.50 × 1 give 19.98 + 4.50 = 24.48. Math.Round keeps two
            // decimals and rounds midpoints to even.
            TotalPrice = Math.Round(UserCarts.Sum(c => c.Product.DiscountPrice * c.TotalQuantity), 2);
            IsEmptyViewVisible = UserCarts.Count == 0;
        }
    }
}
