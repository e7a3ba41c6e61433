/*
 * Builds the checkout screen: it loads the XAML layout, gets user, cart and catalog data services
 * from the mock or the live type locator, and binds a checkout view model built from them.
 */
using GarleRo.MockDataService;
using GarleRo.Entities;
using GarleRo.ViewModels.Transaction;
using GarleRo.DataService;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Transaction
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class CheckoutPage : ContentPage
    {
		public CheckoutPage()
        {
            InitializeComponent();
            // App.MockDataService picks the locator for all three services at once, so the page
            // never mixes mock and live data.
            var userProfileDataService = App.MockDataService ? MockDataService.TypeLocator.Resolve<IUserDataService>() : DataService.TypeLocator.Resolve<IUserDataService>();
            var cartDataService = App.MockDataService ? MockDataService.TypeLocator.Resolve<ICartDataService>() : DataService.TypeLocator.Resolve<ICartDataService>();
            var catalogDataService = App.MockDataService ? MockDataService.TypeLocator.Resolve<ICatalogDataService>() : DataService.TypeLocator.Resolve<ICatalogDataService>();

            // The fourth argument is passed as null here.
            this.BindingContext = new CheckoutPageViewModel(userProfileDataService, cartDataService, catalogDataService, null);
        }
    }
}
