/*
 * Shows the detail page for one product. The constructor picks catalog, cart and wishlist services
 * from either the mock or the real locator, as set by `App.MockDataService`, and binds them with
 * the product to a view model. Each size allocation switches the rotator's item template between
 * landscape and portrait resources. Static helpers build image templates whose source is a cached
 * URI bound to the item's `Image` property.
 */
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

            // A null product or a null `Name` throws here, before any service is resolved.
            Console.WriteLine("Selected product: " + selectedProduct.Name.ToString());

            // One flag chooses the locator for all three services, so they always come from the
            // same locator.
            var dataService = App.MockDataService ? MockDataService.TypeLocator.Resolve<IGPSCatalogDataService>() : DataService.TypeLocator.Resolve<IGPSCatalogDataService>();
            var cartService = App.MockDataService ? MockDataService.TypeLocator.Resolve<IGPSCartDataService>() : DataService.TypeLocator.Resolve<IGPSCartDataService>();
            var wishlistService = App.MockDataService ? MockDataService.TypeLocator.Resolve<IGPSWishlistDataService>(): DataService.TypeLocator.Resolve<IGPSWishlistDataService>();

            BindingContext = new GPSDetailPageViewModel(dataService, cartService, wishlistService, selectedProduct);
        }

        protected override void OnSizeAllocated(double width, double height) {
            base.OnSizeAllocated(width, height);
            // For example, 800 by 600 selects landscape, while 600 by 800 or a square 600 by 600
            // selects portrait.
            if (width > height) {
                // This can run many times, and each run reassigns the template. Both keys must
                // exist in the page's `Resources`.
                Rotator.ItemTemplate = (DataTemplate)Resources["LandscapeTemplate"];
            } else {
                Rotator.ItemTemplate = (DataTemplate)Resources["PortraitTemplate"];
            }
        }

        private void __InitComponentRuntime ()
        {
            // The XAML must load before the named elements are looked up. `Rotator` must be set
            // before `OnSizeAllocated` uses it.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(global::GarleRo.Views.Detail.GPSDetailPage));
            gpsDetailPage = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ContentPage> (this, "gpsDetailPage");
            Rotator = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.SfRotator.XForms.SfRotator> (this, "Rotator");
        }

        private static DataTemplate CreateIdiomImageTemplate ()
        {
            return new DataTemplate (() =>
            {
                // Tablets fit the whole image inside its bounds, and other idioms fill them and
                // crop.
                var image = new Image
                {
                    Margin = new Thickness (3),
                    Aspect = Device.Idiom == TargetIdiom.Tablet ? Aspect.AspectFit : Aspect.AspectFill,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                // A dynamic resource lets the background follow later changes to `Gray-200`.
                image.SetDynamicResource (VisualElement.BackgroundColorProperty, "Gray-200");
                image.Source = CreateCachedImageSource ();
                return image;
            });
        }

        private static DataTemplate CreateFixedHeightImageTemplate ()
        {
            return new DataTemplate (() =>
            {
                var image = new Image
                {
                    Margin = new Thickness (3),
                    Aspect = Aspect.AspectFill,
                    HeightRequest = 350,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                image.SetDynamicResource (VisualElement.BackgroundColorProperty, "Gray-200");
                image.Source = CreateCachedImageSource ();
                return image;
            });
        }

        private static ControlTemplate CreateScrollTemplate ()
        {
            // Any content presented through this template is wrapped in a scroll view.
            return new ControlTemplate (() => new ScrollView
            {
                Content = new ContentPresenter ()
            });
        }

        private static UriImageSource CreateCachedImageSource ()
        {
            var source = new UriImageSource
            {
                CacheValidity = TimeSpan.FromDays (14),
                CachingEnabled = true
            };
            // The URI comes from the `Image` property of each item's binding context. The image is
            // reused from cache for 14 days.
            source.SetBinding (UriImageSource.UriProperty, "Image");
            return source;
        }
    }
}
