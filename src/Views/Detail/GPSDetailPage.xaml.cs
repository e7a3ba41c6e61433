using GarleRo.DataService;
using GarleRo.ShoppingCart.Models;
using GarleRo.ViewModels.Detail;
using System;
using Syncfusion.SfRotator.XForms;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Detail {

    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GPSDetailPage : ContentPage {

        public GPSDetailPage(Product selectedProduct) {
            InitializeComponent();

            // Throws if selectedProduct or its Name is null, before any service is resolved.
            Console.WriteLine("Selected product: " + selectedProduct.Name.ToString());

            // App.MockDataService chooses one locator for all three services, so catalog, cart and
            // wishlist always come from the same source.
            var dataService = App.MockDataService ? MockDataService.TypeLocator.Resolve<IGPSCatalogDataService>() : DataService.TypeLocator.Resolve<IGPSCatalogDataService>();
            var cartService = App.MockDataService ? MockDataService.TypeLocator.Resolve<IGPSCartDataService>() : DataService.TypeLocator.Resolve<IGPSCartDataService>();
            var wishlistService = App.MockDataService ? MockDataService.TypeLocator.Resolve<IGPSWishlistDataService>(): DataService.TypeLocator.Resolve<IGPSWishlistDataService>();

            BindingContext = new GPSDetailPageViewModel(dataService, cartService, wishlistService, selectedProduct);
        }

        /// <summary>
        /// Runs on every layout pass, including rotation; width greater than height picks the
        /// side-by-side landscape template, and a square or taller size keeps portrait.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height) {
            base.OnSizeAllocated(width, height);
            if (width > height) {
                Rotator.ItemTemplate = (DataTemplate)Resources["LandscapeTemplate"];
            } else {
                Rotator.ItemTemplate = (DataTemplate)Resources["PortraitTemplate"];
            }
        }
    }
}
