/*
 * A waiting page that shows a title chosen by App._viewMode and a "Processing <product>..." label,
 * then moves on by itself after two seconds: to SeeSnap3 with "MyCloset" and "*" in MyCloset mode,
 * or to ShopPage in SeeSnap mode. The product name is kept for the Continue button, which passes
 * it with "SeeSnap" to ShopRegister, while the other buttons push fixed pages.
 */
using System;
using System.Linq;
using System.Net.Http;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Plugin.SimpleAudioPlayer;

namespace GarleRo
{
    // Note: Display product detection page
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeeSnap2 : ContentPage
    {
        bool canContinue = false;
        string viewProduct;
        public bool IsPlaying { get; set; } = true;
        public SeeSnap2(string product)
        {
            InitializeComponent();

            // Any other mode leaves the title as the XAML sets it, and the timer later pushes
            // nothing.
            if (App._viewMode == "MyCloset")
            {
                lblTitle.Text = "My Closet";
            }
            else if (App._viewMode == "SeeSnap")
            {
                lblTitle.Text = "See and Snap";
            }

            DetectionType.Text = "Processing " + product + "...";

            // Stored so that Continue_Clicked can pass the product on after the constructor has
            // returned.
            viewProduct = product;
            // Returning false stops the timer. While a page the user opened covers this one, it
            // pushes nothing and checks again 2000 ms later; once this page is gone, it stops.
            Device.StartTimer(TimeSpan.FromMilliseconds(2000), () => {

                if (Navigation.NavigationStack.LastOrDefault() != this)
                    return Navigation.NavigationStack.Contains(this);

                if (App._viewMode == "MyCloset")
                    Navigation.PushAsync(new SeeSnap3("MyCloset", "*"));
                else if (App._viewMode == "SeeSnap")
                    Navigation.PushAsync(new ShopPage());

                return false;
            });
        }
        private async void Continue_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new ShopRegister("SeeSnap", viewProduct));
        }
        private async void Back_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new SeeSnap("SeeSnap"));
        }
        private async void Home_Clicked(object sender, EventArgs e)
        {
            // Every field is set to null before the record is handed to HomePage.
            NetworkAuthData auth = new NetworkAuthData();
            auth.Logo = null;
            auth.Picture = null;
            auth.Foreground = null;
            auth.Background = null;
            auth.Name = null;
            auth.Id = null;

            await Navigation.PushAsync(new HomePage(auth));

        }
        private async void Pref_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new CreateAccount());
        }


    }
}
