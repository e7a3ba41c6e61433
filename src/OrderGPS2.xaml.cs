/*
 * Collects a customer's email, name, street address, city, state, zip and phone, and prefills
 * email, name, address and phone from text files in local application data. Continue checks each
 * field in turn, then pushes OrderGPS3 with the values. The other buttons push new pages onto the
 * navigation stack. Loading runs as an async void started from the constructor, so saved values
 * can arrive after the page is shown.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using GarleRo.Entities;
using Newtonsoft.Json;
using PCLStorage;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace GarleRo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderGPS2 : ContentPage
    {
        public OrderGPS2()
        {
            InitializeComponent();
            // Not awaited, so the constructor returns before any field is filled.
            loadSavedDetails();
        }

        async void loadSavedDetails()
        {
            // Each saved value has its own file, and a missing file leaves its field unchanged.
            // City, state and zip have no saved file, so they start empty.
            string filename = System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "splash_email.txt");
            if (await IsFileExistAsync(filename))
            {
                email.Text = System.IO.File.ReadAllText(filename);
            }
            filename = System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "splash_fullname.txt");
            if (await IsFileExistAsync(filename))
            {
                fullname.Text = System.IO.File.ReadAllText(filename);
            }
            filename = System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "splash_address.txt");
            if (await IsFileExistAsync(filename))
            {
                address1.Text = System.IO.File.ReadAllText(filename);
            }
            filename = System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "splash_phone.txt");
            if (await IsFileExistAsync(filename))
            {
                phone.Text = System.IO.File.ReadAllText(filename);
            }
        }

        /// <summary>
        /// Returns true only when the entry is a file; a folder with that name, or no entry at all,
        /// gives false. When no folder is given, the check runs against PCLStorage's local storage.
        /// </summary>
        public static async Task<bool> IsFileExistAsync(string fileName, IFolder rootFolder = null)
        {
            if (await (rootFolder ?? FileSystem.Current.LocalStorage).CheckExistsAsync(fileName) == ExistenceCheckResult.FileExists)
                return true;
            else
                return false;
        }

        async void Back_Clicked(System.Object sender, System.EventArgs e)
        {
            // Pushes a new OrderGPS instead of popping this page, so each press adds one page to
            // the stack.
            await Navigation.PushAsync(new OrderGPS());
        }

        async void Continue_Clicked(System.Object sender, System.EventArgs e)
        {
            // Fields are checked in this order and only the first null one is reported. An empty
            // string is not null, so it passes.
            if (email.Text == null)
            {
                await DisplayAlert("GarleRo", "Please enter your email address.", "OK");
                return;
            }
            if (fullname.Text == null)
            {
                await DisplayAlert("GarleRo", "Please enter your full name.", "OK");
                return;
            }
            if (address1.Text == null)
            {
                await DisplayAlert("GarleRo", "Please enter your street address.", "OK");
                return;
            }
            if (city.Text == null)
            {
                await DisplayAlert("GarleRo", "Please enter your city.", "OK");
                return;
            }
            if (state.Text == null)
            {
                await DisplayAlert("GarleRo", "Please enter your state.", "OK");
                return;
            }
            if (zip.Text == null) {
                await DisplayAlert("GarleRo", "Please enter your zipcode.", "OK");
                return;
            }
            if (phone.Text == null)
            {
                await DisplayAlert("GarleRo", "Please enter your phone number.", "OK");
                return;
            }

            // Only the email is lowercased. The other values pass unchanged, in the order
            // OrderGPS3's constructor takes them.
            await Navigation.PushAsync(new OrderGPS3
                            (
                            email.Text.ToLower(),
                      fullname.Text,
                      address1.Text,
                      city.Text,
                      state.Text,
                      zip.Text,
                      phone.Text
                            ));
        }

        async void Home_Clicked(System.Object sender, System.EventArgs e)
        {
            // HomePage receives auth data with every property set to null.
            NetworkAuthData passAuthData = new NetworkAuthData()
            {
                Logo = null,
                Picture = null,
                Foreground = null,
                Background = null,
                Name = null,
                Id = null
            };
            await Navigation.PushAsync(new HomePage(passAuthData));
        }

        async void Pref_Clicked(System.Object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new CreateAccount());
        }
    }
}
