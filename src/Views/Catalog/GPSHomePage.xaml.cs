/*
 * Builds a food-menu page that binds to a view model fed by a home service and a catalog service,
 * taking both from the mock or the real type locator depending on App.MockDataService. Its buttons
 * push either the main home page or a WebPage for a fixed PDF menu address onto the navigation
 * stack.
 */
using GarleRo.DataService;
using GarleRo.ViewModels.Catalog;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Catalog
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GPSHomePage : ContentPage
    {
        public GPSHomePage()
        {
            InitializeComponent();
            HeaderView.Title = "Food Menus";
            // Both services are resolved by the same flag test, so the page uses either two mock
            // services or two real ones, never a mix.
            IGPSHomeDataService homepageService = App.MockDataService ? MockDataService.TypeLocator.Resolve<IGPSHomeDataService>() : DataService.TypeLocator.Resolve<IGPSHomeDataService>();
            IGPSCatalogDataService catalogService = App.MockDataService ? MockDataService.TypeLocator.Resolve<IGPSCatalogDataService>() : DataService.TypeLocator.Resolve<IGPSCatalogDataService>();
            BindingContext = new GPSHomePageViewModel(homepageService, catalogService);
        }

        /// <summary>
        /// PushAsync stacks the new page above this one, so Back returns here.
        /// </summary>
        private async void Home_Clicked(System.Object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new Home.MainHomePage());
        }

        private async void Kitchen_Clicked(System.Object sender, System.EventArgs e)
        {
            // Each menu button has its own fixed PDF address, so changing a menu means editing the
            // string in its handler.
            await Navigation.PushAsync(new WebPage("https://menus.example/Splash/WaveKitchen0524.pdf"));
        }

        private async void Grill_Clicked(System.Object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new WebPage("https://menus.example/Splash/SunsetGrill0523.pdf"));
        }

        private async void Scoops_Clicked(System.Object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new WebPage("https://menus.example/Splash/SunsetScoops0524.pdf"));
        }
    }
}
