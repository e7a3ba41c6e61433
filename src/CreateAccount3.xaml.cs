/*
 * Third step of an account-creation flow. On construction it reloads email, name, password,
 * address and phone from text files in the local application data folder into public fields. Going
 * back hands those values to CreateAccount2. Continue moves on to CreateAccount4 only once a
 * picker item is chosen. Other buttons open HomePage with an empty NetworkAuthData or restart at
 * CreateAccount, and every move pushes a new page, so the navigation stack grows with each tap.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.IO;
using Newtonsoft.Json;
using Xamarin.Essentials;
using ImageCircle.Forms.Plugin.Abstractions;
using Plugin.FacebookClient;
using PCLStorage;
using Plugin.GoogleClient;


namespace GarleRo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateAccount3 : ContentPage
    {
        /// <summary>
        /// Filled from the splash_*.txt files; each field stays null when its file is not found.
        /// </summary>
        public string email, fullname, password, address, phone;
       

        public CreateAccount3()
        {
            InitializeComponent();
            // Not awaited, so the fields are filled after the constructor returns, as each read
            // completes.
            loadSavedDetails();
        }

        async void loadSavedDetails()
        {
            string filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_email.txt");
            if (await IsFileExistAsync(filename))
            {
                email = File.ReadAllText(filename);
            }


            filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_fullname.txt");
            if (await IsFileExistAsync(filename))
            {
                fullname = File.ReadAllText(filename);
            }


            filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_password.txt");
            if (await IsFileExistAsync(filename))
            {
                password = File.ReadAllText(filename);
            }

            filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_address.txt");
            if (await IsFileExistAsync(filename))
            {
                address = File.ReadAllText(filename);
            }

            filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_phone.txt");
            if (await IsFileExistAsync(filename))
            {
                phone = File.ReadAllText(filename);
            }
        }

        /// <summary>
        /// Yields true only when the check reports FileExists; a missing entry or a folder of that
        /// name gives false. With no rootFolder it checks PCLStorage's local storage.
        /// </summary>
        public static async Task<bool> IsFileExistAsync(string fileName, IFolder rootFolder = null)
        {
            if (await (rootFolder ?? PCLStorage.FileSystem.Current.LocalStorage).CheckExistsAsync(fileName) == ExistenceCheckResult.FileExists)
                return true;
            else
                return false;
        }

        async void Continue_Clicked(object sender, EventArgs e)
        {
            if (pickerIdentify.SelectedItem != null)
            {                

                await Navigation.PushAsync(new CreateAccount4());
            }
            else await DisplayAlert("GarleRo", "Please select your gender.", "OK");
        }

        void pickerChanged(object sender, EventArgs e)
        {

        }

        async void Back_Clicked(object sender, EventArgs e)
        {

            // Passes the current field values, which may still be null, so the earlier page can
            // refill its inputs.
            await Navigation.PushAsync(new CreateAccount2(email, fullname, password, address, phone));

        }

        async void Home_Clicked(object sender, EventArgs e)
        {
            // Every property is null, giving HomePage a user with no network identity.
            NetworkAuthData user = new NetworkAuthData
            {
                Logo = null,
                Picture = null,
                Foreground = null,
                Background = null,
                Name = null,
                Id = null
            };


            await Navigation.PushAsync(new HomePage(user));

        }

        async void Pref_Clicked(object sender, EventArgs e)
        {

            await Navigation.PushAsync(new CreateAccount());

        }
    }
}
