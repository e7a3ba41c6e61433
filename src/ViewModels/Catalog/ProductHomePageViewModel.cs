/*
 * Lists the products on offer and, when one is chosen, opens the tile page of the category holding
 * its subcategory. The constructor starts Load without awaiting it, so OfferProducts stays null
 * until the data service answers. It is then replaced whole, raising one property change.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using GarleRo.DataService;
using GarleRo.ShoppingCart.Models;
using GarleRo.Views.Catalog;
using Xamarin.Forms;

namespace GarleRo.ViewModels.Catalog
{
    /// <summary>The Products tab: the products on offer; one opens its category's tiles.</summary>
    public class ProductHomePageViewModel : ShopBaseViewModel
    {
        ObservableCollection<Product> offerProducts;

        public ProductHomePageViewModel(IProductHomeDataService productHomeDataService, ICatalogDataService catalogDataService)
        {
            ItemSelectedCommand = new Command<Product>(async product =>
            {
                // The category service comes from the mock or the live TypeLocator, as
                // App.MockDataService says, and the categories are fetched again on every
                // selection.
                var categories = await (App.MockDataService ? MockDataService.TypeLocator.Resolve<ICategoryDataService>() : DataService.TypeLocator.Resolve<ICategoryDataService>()).GetCategoriesAsync();
                // The first category whose subcategories include the product's SubCategoryId wins;
                // First throws when none does.
                var category = categories.First(c => c.SubCategories.Any(s => s.ID == product.SubCategoryId));
                await Application.Current.MainPage.Navigation.PushAsync(new CategoryTilePage(category.Name));
            });
            Load(productHomeDataService);
        }

        public ObservableCollection<Product> OfferProducts
        {
            get => offerProducts;
            set
            {
                offerProducts = value;
                OnPropertyChanged();
            }
        }

        public ICommand ItemSelectedCommand { get; }

        async void Load(IProductHomeDataService productHomeDataService) => OfferProducts = new ObservableCollection<Product>(await productHomeDataService.GetOfferProductsAsync());
    }
}
