/*
 * Builds the catalog menu home page. After loading its compiled XAML layout, it resolves each data
 * service from either the mock or the real type locator, as App.MockDataService decides, and
 * passes the product and catalog services to a new MenuHomePageViewModel, which becomes the page's
 * binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using GarleRo.DataService;
using GarleRo.MockDataService;
using GarleRo.Entities;
using GarleRo.ViewModels.Catalog;
using GarleRo.Controls;

namespace GarleRo.Views.Catalog
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuHomePage : ContentPage
    {
        public MenuHomePage()
        {
            InitializeComponent();

            // When App.MockDataService is true, the service comes from the mock locator; otherwise
            // it comes from the real one.
            IProductHomeDataService productDataService = App.MockDataService
                ? MockDataService.TypeLocator.Resolve<IProductHomeDataService>()
                : DataService.TypeLocator.Resolve<IProductHomeDataService>();

            IGPSHomeDataService GPSDataService = App.MockDataService
               ? MockDataService.TypeLocator.Resolve<IGPSHomeDataService>()
               : DataService.TypeLocator.Resolve<IGPSHomeDataService>();

            ICatalogDataService catalogDataService = App.MockDataService
                ? MockDataService.TypeLocator.Resolve<ICatalogDataService>()
                : DataService.TypeLocator.Resolve<ICatalogDataService>();

            // The view model gets only the product and catalog services, and the page's XAML
            // bindings resolve against it.
            this.BindingContext = new MenuHomePageViewModel(productDataService, catalogDataService);
        }
    }
}
