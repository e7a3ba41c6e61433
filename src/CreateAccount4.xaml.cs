/*
 * Drives one step of the account setup flow. Continue moves to the next step only after a language
 * has been picked, and otherwise shows an alert. Back, Home and preferences each push a newly
 * built page onto the navigation stack.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Net.Http;
using System.Net.Http.Headers;
using PCLStorage;
using GarleRo.Entities;
using Newtonsoft.Json;
using Syncfusion.XForms.ProgressBar;

namespace GarleRo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateAccount4 : ContentPage
    {
        public CreateAccount4()
        {
            InitializeComponent();
        }
        
        async void Continue_Clicked(System.Object sender, System.EventArgs e)
        {
            // Only the language picker is checked, so Continue proceeds even when no region is
            // chosen.
            if(pickerLanguage.SelectedItem != null)
            {
                await Navigation.PushAsync(new CreateAccount5());
            }
            else
            {
                await DisplayAlert("GarleRo", "Please select your language and region.", "OK");
            }
        }

        /// <summary>
        /// Selection changes do nothing here, because Continue reads the picker's state directly
        /// when pressed.
        /// </summary>
        void pickerLanguageChanged (System.Object sender, System.EventArgs e)
        {
        }

        void pickerRegionChanged (System.Object sender, System.EventArgs e)
        {
        }

        async void Back_Clicked (System.Object sender, System.EventArgs e)
        {
            // A new instance is pushed rather than the stack being popped, so this page stays
            // beneath it.
            await Navigation.PushAsync(new CreateAccount3());
        }

        async void Home_Clicked (System.Object sender, System.EventArgs e)
        {
            // Every property set here is null, so HomePage receives no account or network details.
            NetworkAuthData na = new NetworkAuthData {
                Logo = null,
                Picture = null,
                Foreground = null,
                Background = null,
                Name = null,
                Id = null
            };
            await Navigation.PushAsync(new HomePage(na));
        }

        async void Pref_Clicked (System.Object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new CreateAccount());
        }
    }
}
