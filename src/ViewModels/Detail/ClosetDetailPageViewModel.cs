/*
 * Holds a member shown as a product card for its detail page: the product is kept as given, and
 * BackButtonCommand pops the top page of the main page's navigation stack.
 */
using System.Windows.Input;
using GarleRo.DataService;
using GarleRo.ShoppingCart.Models;
using Xamarin.Forms;

namespace GarleRo.ViewModels.Detail
{
    /// <summary>A member's card: the member and the way back.</summary>
    public class ClosetDetailPageViewModel : ShopBaseViewModel
    {
        public ClosetDetailPageViewModel(IClosetCatalogDataService catalogDataService, IClosetCartDataService cartDataService, IWishlistDataService wishlistDataService, Product product)
        {
            Product = product;
            BackButtonCommand = new Command(async obj => await Application.Current.MainPage.Navigation.PopAsync());
        }

        public Product Product { get; }

        public ICommand BackButtonCommand { get; }
    }
}
