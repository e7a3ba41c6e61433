/*
 * Attaches to a page and gives it a view model chosen by the page's type, built with the cart
 * service and any other service that view model needs. Each time the page appears, it calls that
 * view model's refresh method.
 */
using GarleRo.DataService;
using GarleRo.ViewModels.Bookmarks;
using GarleRo.Views.Bookmarks;
using Xamarin.Forms;

namespace GarleRo.Behaviors.Catalog
{
    /// <summary>Gives a cart or wishlist page its view model, and brings it up to date each time the page appears.</summary>
    public class CartBehavior : Behavior<ContentPage>
    {
        protected override void OnAttachedTo(ContentPage page)
        {
            base.OnAttachedTo(page);
            var cartDataService = Resolve<ICartDataService>();
            // The checks run in order: a WishlistPage gets the wishlist model and a
            // CatalogListPage gets the catalog model. Any other page, including one that uses
            // GPSCartBehavior, gets the cart model.
            if (page is WishlistPage)
                page.BindingContext = new WishlistViewModel(Resolve<IWishlistDataService>(), cartDataService);
            else if (page is Views.Catalog.CatalogListPage)
                page.BindingContext = new ViewModels.Catalog.CatalogPageViewModel(Resolve<ICatalogDataService>(), cartDataService);
            else
                page.BindingContext = new CartPageViewModel(cartDataService);
            page.Appearing += Page_Appearing;
        }

        protected override void OnDetachingFrom(ContentPage page)
        {
            page.Appearing -= Page_Appearing;
            base.OnDetachingFrom(page);
        }

        static void Page_Appearing(object sender, System.EventArgs e)
        {
            // Each cast returns null unless the context is that type, so only the matching view
            // model's method runs. A context of any other type is left alone.
            var context = ((Page)sender).BindingContext;
            (context as CartPageViewModel)?.Refresh();
            (context as WishlistViewModel)?.Refresh();
            (context as ViewModels.Catalog.CatalogPageViewModel)?.UpdateCartItemCount();
        }

        /// <summary>
        /// Reads App.MockDataService on every call, so each service is taken from the mock locator
        /// or the live locator.
        /// </summary>
        static T Resolve<T>() => App.MockDataService ? MockDataService.TypeLocator.Resolve<T>() : DataService.TypeLocator.Resolve<T>();
    }

    /// <summary>The same, for the GPS cart page.</summary>
    public class GPSCartBehavior : CartBehavior
    {
    }
}
