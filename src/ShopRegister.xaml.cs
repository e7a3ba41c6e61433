/*
 * Sets this page's title image and text from a mode string, keeps the product in a static field
 * and binds a rotator view model. The mode picked in the constructor later decides whether
 * Continue moves on; the other buttons each push a fixed page onto the navigation stack.
 */
using Syncfusion.SfRotator.XForms;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopRegister : ContentPage
    {
        private bool canContinue;
        private string viewMode;
        /// <summary>
        /// Static, so each new ShopRegister overwrites the product seen through every instance.
        /// </summary>
        public static string viewProduct;

        private Page nextPage;
        private Page prevPage;

        public ShopRegister(string mode, string product)
        {
            InitializeComponent();

            viewMode = mode;
            viewProduct = product;

            switch (viewMode)
            {
                case "SeeSnap":
                    imgTitle.Source = "im2";
                    lblTitle.Text = "See and Snap";
                    break;
                case "FindFashion":
                    imgTitle.Source = "im4";
                    lblTitle.Text = "Find My Fashion";
                    break;
                // Any other mode leaves the title image and text as the XAML defines them.
                default:
                    break;
            }

            BindingContext = new RotatorViewModel();
        }

        async void Continue_Clicked(object sender, EventArgs e)
        {
            // For "SeeSnap" and "FindFashion" the click does nothing; only other modes push
            // ShopRegister2.
            switch (viewMode)
            {
                case "SeeSnap":
                    break;
                case "FindFashion":
                    break;
                default:
                    await Navigation.PushAsync(new ShopRegister2());
                    break;
            }
        }

        async void Back_Clicked(object sender, EventArgs e)
        {
            // PushAsync adds a new SeeSnap page on top of this one.
            await Navigation.PushAsync(new SeeSnap("SeeSnap"));
        }

        async void Home_Clicked(object sender, EventArgs e)
        {
            // HomePage receives auth data with every field set to null.
            NetworkAuthData authdata = new NetworkAuthData
            {
                Logo = null,
                Picture = null,
                Foreground = null,
                Background = null,
                Name = null,
                Id = null
            };

            await Navigation.PushAsync(new HomePage(authdata));
        }

        async void Pref_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new CreateAccount());
        }
    }
}
