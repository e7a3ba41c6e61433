/*
 * Xamarin.Forms code-behind for a shop screen: it builds a view model that holds this page's
 * navigation, binds the XAML to it, and pushes other pages when the back, home and preferences
 * buttons are clicked.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopPage : ContentPage
    {
        ShopViewModel ShopVM;
        public ShopPage()
        {
            // The view model gets this page's Navigation, so it can push pages on its own.
            ShopVM = new ShopViewModel(Navigation);
            InitializeComponent();
            // Set after InitializeComponent, so the XAML bindings resolve against ShopVM.
            BindingContext = ShopVM;
        }
        private async void Continue_Clicked(object sender, EventArgs e)
        {
        }

        private async void Back_Clicked(object sender, EventArgs e)
        {
            // Back pushes a new page instead of popping, so each tap adds to the navigation stack.
            await Navigation.PushAsync(new SeeSnap3("MyCloset", "*"));
        }
        private async void Home_Clicked(object sender, EventArgs e)
        {
            // HomePage is given user details whose fields are all null.
            NetworkAuthData UserDetails = new NetworkAuthData
            {
                Logo = null,
                Picture = null,
                Foreground = null,
                Background = null,
                Name = null,
                Id = null
            };
            await Navigation.PushAsync(new HomePage(UserDetails));
        }
        private async void Pref_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new CreateAccount());
        }

    }
}
