/*
 * Backs the checkout page. It loads the cart total once on creation and offers two delivery and
 * two payment choices. PaymentCommand places the order only when both choices are made, then
 * reports the order and returns to the root page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using GarleRo.DataService;
using Xamarin.Forms;

namespace GarleRo.ViewModels.Transaction
{
    /// <summary>Checkout: how the order reaches the member, how it is paid, and paying.</summary>
    public class CheckoutPageViewModel : ShopBaseViewModel
    {
        readonly ICartDataService cartDataService;
        double totalPrice;

        public CheckoutPageViewModel(IUserDataService userDataService, ICartDataService cartDataService, ICatalogDataService catalogDataService, object parameter)
        {
            this.cartDataService = cartDataService;
            BackButtonCommand = new Command(async obj => await Application.Current.MainPage.Navigation.PopAsync());
            PaymentCommand = new Command(Pay);
            LoadTotal();
        }

        public List<string> DeliveryOptions { get; } = new List<string> { "Pick up at the snack bar", "Bring to my pool chair" };

        public List<string> PaymentOptions { get; } = new List<string> { "Pay at the snack bar", "Charge to my membership" };

        public string SelectedDelivery { get; set; }

        public string SelectedPayment { get; set; }

        public double TotalPrice
        {
            get => totalPrice;
            set
            {
                totalPrice = value;
                OnPropertyChanged();
            }
        }

        public ICommand BackButtonCommand { get; }
        public ICommand PaymentCommand { get; }

        /// <summary>
        /// The total is DiscountPrice times TotalQuantity summed over the cart and rounded to
        /// cents. Example: 2.499 × 2 plus 1.10 × 1 gives 6.098, stored as 6.1.
        /// </summary>
        async void LoadTotal() => TotalPrice = Math.Round((await cartDataService.GetCartItemsAsync()).Sum(c => c.Product.DiscountPrice * c.TotalQuantity), 2);

        async void Pay(object obj)
        {
            var page = Application.Current.MainPage;
            // If either choice is left unset, an alert is shown and nothing is sent to the cart
            // service.
            if (SelectedDelivery == null || SelectedPayment == null)
            {
                await page.DisplayAlert("Alert", "Please choose a delivery and a payment option.", "OK");
                return;
            }
            await cartDataService.PlaceOrderAsync();
            // The message uses TotalPrice as loaded on creation, and the choices are lower-cased
            // into the sentence, for example "pick up at the snack bar".
            await page.DisplayAlert("Order placed", $"Your order of ${TotalPrice:0.00} is placed: {SelectedDelivery.ToLower()}, {SelectedPayment.ToLower()}.", "OK");
            await page.Navigation.PopToRootAsync();
        }
    }
}
