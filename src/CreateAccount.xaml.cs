/*
 * Loads a user's account details into the page's entry fields and collects them for the next step
 * of account creation. The constructor starts an async load without waiting for it. That load
 * first fetches the user from a web API by App._userID and fills the fields, then replaces any
 * field that has a matching local text file. Continue checks the entries and passes them to
 * CreateAccount2, while the other buttons push the home page or a fresh copy of this page. One
 * static HttpClient is shared by all instances.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PCLStorage;

namespace GarleRo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateAccount : ContentPage
    {
        static readonly HttpClient client = new HttpClient();

        public CreateAccount()
        {
            InitializeComponent();
            // The method is async void, so the constructor returns and the page can appear before
            // the fields are filled.
            loadAccountDetails();
        }

        private async void loadAccountDetails()
        {

            try
            {
                // If the fetch throws, an alert is shown and the local files are still read
                // afterwards.
                await GetUserAsync(App._userID);
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message, "OK");
            }
            // The files are read after the server values are set, so any file that exists
            // overrides the server's value. The title changes only when the email file exists.
            string filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_email.txt");
            if (await IsFileExistAsync(filename))
            {
                lblTitle.Text = "Manage your account";
                email.Text = File.ReadAllText(filename);
            }

            filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_fullname.txt");
            if (await IsFileExistAsync(filename))
            {
                fullname.Text = File.ReadAllText(filename);
            }

            filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_password.txt");
            if (await IsFileExistAsync(filename))
            {
                password1.Text = File.ReadAllText(filename);
                // Both entries get the same text, so the retype check in Continue_Clicked passes
                // without the user typing anything.
                password2.Text = File.ReadAllText(filename);
            }

            filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_address.txt");
            if (await IsFileExistAsync(filename))
            {
                address.Text = File.ReadAllText(filename);
            }

            filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_phone.txt");
            if (await IsFileExistAsync(filename))
            {
                phone.Text = File.ReadAllText(filename);
            }

        }

        /// <summary>
        /// This function checks that a file exists in the local folder
        /// </summary>
        public static async Task<bool> IsFileExistAsync(string fileName, IFolder rootFolder = null)
        {
            // Only a file counts; a missing name or a folder of that name returns false. When
            // rootFolder is null, the app's LocalStorage folder is checked.
            if (await (rootFolder ?? FileSystem.Current.LocalStorage).CheckExistsAsync(fileName) == ExistenceCheckResult.FileExists)
            {
                return true;
            }

            return false;
        }

        private async void Continue_Clicked(object sender, EventArgs e)
        {

            // The checks run in order and the first failure shows its alert and stops; address and
            // phone are optional.
            if (string.IsNullOrEmpty(email.Text))
            {

                await DisplayAlert("GarleRo", "Please enter your email address.", "OK");
                return;
            }
            if (string.IsNullOrEmpty(fullname.Text))
            {

                await DisplayAlert("GarleRo", "Please enter your full name.", "OK");
                return;
            }
            if (string.IsNullOrEmpty(password1.Text))
            {

                await DisplayAlert("GarleRo", "Please enter your password.", "OK");
                return;
            }
            // An exact, case-sensitive comparison, so "Abc" and "abc" are rejected as different.
            if (password1.Text != password2.Text)
            {

                await DisplayAlert("GarleRo", "Please retype the same password.", "OK");
                return;
            }
            // Null becomes an empty string, so CreateAccount2 never receives null for address or
            // phone.
            string addressText = "";
            if (address.Text!= null)
            {
                addressText = address.Text;
            }
            string phoneText = "";
            if (phone.Text != null)
            {
                phoneText = phone.Text;
            }
            
            await Navigation.PushAsync(new CreateAccount2(email.Text.ToLower(), fullname.Text, password1.Text, addressText, phoneText));
        }

        private async void Home_Clicked(object sender, EventArgs e)
        {
            // Every property is set to null before the data is handed to HomePage.
            NetworkAuthData data = new NetworkAuthData();
            data.Logo = null;
            data.Picture = null;
            data.Foreground = null;
            data.Background = null;
            data.Name = null;
            data.Id = null;
           

            await Navigation.PushAsync(new HomePage(data));
        }

        private async void Pref_Clicked(object sender, EventArgs e)
        {

            
            // Pushes a new instance, which reloads the details from the server and the files
            // again.
            await Navigation.PushAsync(new CreateAccount());

        }

        private async Task GetUserAsync(int id)
        {

            
            // For id 7 the path is App.BaseUri followed by "api/SQL/GetUser?id=7", and the string
            // overload does the request.
            UserFF user = await GetUserAsync(App.BaseUri + "api/SQL/GetUser?id=" + id);

            email.Text = user.Email;
            fullname.Text = user.FullName;
            password1.Text = user.Password;
            password2.Text = user.Password;
            address.Text = user.Address1;
            phone.Text = user.Phone;
        }


        /// <summary>
        /// A non-success status does not throw; it returns a UserFF with no fields set. Exceptions
        /// from GetAsync reach the caller's catch.
        /// </summary>
        private static async Task<UserFF> GetUserAsync(string path)
        {

            UserFF user = new UserFF();

            HttpResponseMessage response = await client.GetAsync(path);
            if (response.IsSuccessStatusCode)
            {
                // Each snake_case JSON key is copied into its matching property, and a missing key
                // gives a null token to convert.
                dynamic item = JObject.Parse(await response.Content.ReadAsStringAsync());

                user.Id = Convert.ToInt32(item["id"]);
                user.FullName = Convert.ToString(item["full_name"]);
                user.Email = Convert.ToString(item["email"]);
                user.Phone = Convert.ToString(item["phone"]);
                user.Address1 = Convert.ToString(item["address_1"]);
                user.Address2 = Convert.ToString(item["address_2"]);
                user.City = Convert.ToString(item["city"]);
                user.State = Convert.ToString(item["state"]);
                user.Zipcode = Convert.ToString(item["zipcode"]);
                user.Username = Convert.ToString(item["username"]);
                user.Password = Convert.ToString(item["password"]);


            }
            return user;
        }
    }
}
