/*
 * A Xamarin.Forms page whose four handlers each push a new page onto the navigation stack.
 * Continue and Home both open HomePage with a NetworkAuthData whose fields are all null. Back and
 * Pref push fresh CreateAccount5 and CreateAccount pages instead of popping.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Media;
using Plugin.Media.Abstractions;

namespace GarleRo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    
    public partial class CreateAccount6 : ContentPage
    {
        public CreateAccount6()
        {
            InitializeComponent();
        }
        private async void Continue_Clicked(object sender, EventArgs e)
        {
            
            // Every field is set to null, so HomePage receives no authentication details from this
            // page.
            NetworkAuthData data = new NetworkAuthData() { Logo = null, Picture = null, Foreground = null, Background = null, Name = null, Id = null };

            await Navigation.PushAsync(new HomePage(data));
            
        }
        private async void Back_Clicked(object sender, EventArgs e)
        {
            // PushAsync stacks a new CreateAccount5 above this page rather than returning to an
            // earlier one, so the stack keeps growing.
            await Navigation.PushAsync(new CreateAccount5());
        }
        private async void Home_Clicked(object sender, EventArgs e)
        {

            NetworkAuthData data = new NetworkAuthData() { Logo = null, Picture = null, Foreground = null, Background = null, Name = null, Id = null };

            await Navigation.PushAsync(new HomePage(data));
        }
        private async void Pref_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new CreateAccount());
        }
    }
}
