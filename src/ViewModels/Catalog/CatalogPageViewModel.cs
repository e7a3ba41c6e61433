/*
 * Lists the products of one sub-category and shows the cart count. Setting SubCategory starts
 * loading the products, with IsBusy true while the service is awaited. A product tap pushes
 * GPSDetailPage, and the cart icon pushes GPSCartPage.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using GarleRo.DataService;
using GarleRo.ShoppingCart.Models;
using GarleRo.Views.Bookmarks;
using GarleRo.Views.Detail;
using Xamarin.Forms;

namespace GarleRo.ViewModels.Catalog
{
    /// <summary>A sub-category's products; one opens its detail, the cart icon the cart.</summary>
    public class CatalogPageViewModel : ShopBaseViewModel
    {
        readonly ICatalogDataService catalogDataService;
        readonly ICartDataService cartDataService;
        ObservableCollection<Product> products;
        Category subCategory;
        int cartItemCount;

        public CatalogPageViewModel(ICatalogDataService catalogDataService, ICartDataService cartDataService)
        {
            this.catalogDataService = catalogDataService;
            this.cartDataService = cartDataService;
            // The tapped Product arrives as the command parameter and is passed to the detail
            // page.
            ItemSelectedCommand = new Command<Product>(async product => await Application.Current.MainPage.Navigation.PushAsync(new GPSDetailPage(product)));
            CardItemCommand = new Command(async obj => await Application.Current.MainPage.Navigation.PushAsync(new GPSCartPage()));
            // The count is loaded only here; a page can call UpdateCartItemCount again to refresh
            // it.
            UpdateCartItemCount();
        }

        /// <summary>The sub-category whose products are listed.</summary>
        public Category SubCategory
        {
            get => subCategory;
            // The setter raises no PropertyChanged. It needs a non-null category, because
            // LoadProducts reads its ID.
            set
            {
                subCategory = value;
                LoadProducts();
            }
        }

        public ObservableCollection<Product> Products
        {
            get => products;
            set
            {
                products = value;
                OnPropertyChanged();
            }
        }

        public int CartItemCount
        {
            get => cartItemCount;
            set
            {
                cartItemCount = value;
                OnPropertyChanged();
            }
        }

        public ICommand ItemSelectedCommand { get; }
        public ICommand CardItemCommand { get; }

        /// <summary>
        /// Sums the units over all cart rows, e.g. quantities 2 and 3 give 5.
        /// </summary>
        public async void UpdateCartItemCount() => CartItemCount = (await cartDataService.GetCartItemsAsync()).Sum(c => c.TotalQuantity);

        async void LoadProducts()
        {
            IsBusy = true;
            // Replaces the whole collection, so the Products setter tells bindings about the new
            // list.
            Products = new ObservableCollection<Product>(await catalogDataService.GetProductsAsync(subCategory.ID));
            IsBusy = false;
        }
    }
}
