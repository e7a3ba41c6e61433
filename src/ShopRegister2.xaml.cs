/*
 * Code-behind for a Xamarin.Forms page whose controls come from compiled XAML; its click handlers
 * run on the UI thread, and the back handler pushes a SeeSnap3 page.
 */
using System;
using Xamarin.Forms.Xaml;

namespace GarleRo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopRegister2 : Xamarin.Forms.ContentPage
    {
        public ShopRegister2()
        {
            // Must run before any XAML-named element is used, since it builds the visual tree.
            InitializeComponent();
        }

        private async void Continue_Clicked(object sender, EventArgs e)
        {
            NetworkAuthData networkAuth = new NetworkAuthData();
            networkAuth.Logo = null;
            networkAuth.Picture = null;
            networkAuth.Foreground = null;
            networkAuth.Background = null;
            networkAuth.Name = null;
            networkAuth.Id = null;
        }

        private async void Back_Clicked(object sender, EventArgs e)
        {
            // PushAsync stacks a new page above this one instead of popping it, so each tap
            // deepens the navigation stack.
            await Navigation.PushAsync(new SeeSnap3("ShopRegister", "*"));
        }

        private async void Home_Clicked(object sender, EventArgs e)
        {
            NetworkAuthData networkAuth = new NetworkAuthData();
            networkAuth.Logo = null;
            networkAuth.Picture = null;
            networkAuth.Foreground = null;
            networkAuth.Background = null;
            networkAuth.Name = null;
            networkAuth.Id = null;
        }
    }
}
