/*
 * Defines two glyph constants and a control that shows two centred buttons side by side. Each
 * button takes its text, command and command parameter from the control's own bindable properties.
 * A page sets the icons, the commands and the Product, and a tap passes that Product to
 * CartCommand or WishlistCommand.
 */
using System.Windows.Input;
using GarleRo.ShoppingCart.Models;
using Xamarin.Forms;

namespace GarleRo.Pages.Detail.Controls
{
    /// <summary>The glyphs of the icon font that the detail page's buttons show.</summary>
    public static class FontAwesomeIcon
    {
        public const string HandHolding = "\uf4bd";
        public const string Heart = "\uf004";
    }

    /// <summary>The detail page's two buttons: add the product to the cart, and to the wishlist.</summary>
    public class GPSDetailCommandButtonControl : ContentView
    {
        /// <summary>
        /// No default values are given, so each property starts as null until a page sets it.
        /// </summary>
        public static readonly BindableProperty CartIconProperty = BindableProperty.Create(nameof(CartIcon), typeof(string), typeof(GPSDetailCommandButtonControl));
        public static readonly BindableProperty CartCommandProperty = BindableProperty.Create(nameof(CartCommand), typeof(ICommand), typeof(GPSDetailCommandButtonControl));
        public static readonly BindableProperty WishlistIconProperty = BindableProperty.Create(nameof(WishlistIcon), typeof(string), typeof(GPSDetailCommandButtonControl));
        public static readonly BindableProperty WishlistCommandProperty = BindableProperty.Create(nameof(WishlistCommand), typeof(ICommand), typeof(GPSDetailCommandButtonControl));
        public static readonly BindableProperty ProductProperty = BindableProperty.Create(nameof(Product), typeof(Product), typeof(GPSDetailCommandButtonControl));

        public GPSDetailCommandButtonControl()
        {
            var cartButton = new Button();
            // The format puts the icon glyph before the label: CartIcon set to
            // FontAwesomeIcon.HandHolding gives that glyph, a space, then "Add to Cart".
            cartButton.SetBinding(Button.TextProperty, new Binding(nameof(CartIcon), stringFormat: "{0} Add to Cart", source: this));
            // Setting source to this makes every binding read the control's own properties instead
            // of the BindingContext it inherits from the page.
            cartButton.SetBinding(Button.CommandProperty, new Binding(nameof(CartCommand), source: this));
            // Both buttons pass the same Product as CommandParameter, so each command receives the
            // product and not the control.
            cartButton.SetBinding(Button.CommandParameterProperty, new Binding(nameof(Product), source: this));
            var wishlistButton = new Button();
            wishlistButton.SetBinding(Button.TextProperty, new Binding(nameof(WishlistIcon), stringFormat: "{0} Add to Wishlist", source: this));
            wishlistButton.SetBinding(Button.CommandProperty, new Binding(nameof(WishlistCommand), source: this));
            wishlistButton.SetBinding(Button.CommandParameterProperty, new Binding(nameof(Product), source: this));
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center, Children = { cartButton, wishlistButton } };
        }

        public string CartIcon { get => (string)GetValue(CartIconProperty); set => SetValue(CartIconProperty, value); }
        public ICommand CartCommand { get => (ICommand)GetValue(CartCommandProperty); set => SetValue(CartCommandProperty, value); }
        public string WishlistIcon { get => (string)GetValue(WishlistIconProperty); set => SetValue(WishlistIconProperty, value); }
        public ICommand WishlistCommand { get => (ICommand)GetValue(WishlistCommandProperty); set => SetValue(WishlistCommandProperty, value); }
        public Product Product { get => (Product)GetValue(ProductProperty); set => SetValue(ProductProperty, value); }
    }
}
