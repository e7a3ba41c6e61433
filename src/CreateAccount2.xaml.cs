/*
 * Second page of account creation. The constructor receives five details from the first step,
 * shows four of them, and starts saving and registering. Each detail is written to its own file in
 * local app data, and then a user object is posted as JSON to Splash/AddUser under App.BaseUri.
 * Failures in that request appear as an alert. The button handlers push the next page, the first
 * page again, or the home page.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo
{
    /// <summary>
    /// Step 2 of the sign-up wizard: shows the details of step 1, keeps them in the splash_* files that the
    /// later steps read, and registers the user with the backend.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateAccount2 : ContentPage
    {
        /// <summary>
        /// Fields are set once in the constructor, and SaveAndRegister reads them later.
        /// </summary>
        readonly string email, fullname, password, address, phone;

        public CreateAccount2(string email, string fullname, string password, string address, string phone)
        {
            InitializeComponent();
            this.email = email;
            this.fullname = fullname;
            this.password = password;
            this.address = address;
            this.phone = phone;
            lblFullname.Text = fullname;
            lblEmail.Text = email;
            lblAddress.Text = address;
            lblPhone.Text = phone;
            // An async void method called from the constructor. The page finishes building while
            // the upload is still running, and the constructor cannot observe its result.
            SaveAndRegister();
        }

        async void SaveAndRegister()
        {
            // These files are written before the try block, so they are in place even when the
            // registration request fails.
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            File.WriteAllText(Path.Combine(folder, "splash_email.txt"), email);
            File.WriteAllText(Path.Combine(folder, "splash_fullname.txt"), fullname);
            File.WriteAllText(Path.Combine(folder, "splash_password.txt"), password);
            File.WriteAllText(Path.Combine(folder, "splash_address.txt"), address);
            File.WriteAllText(Path.Combine(folder, "splash_phone.txt"), phone);
            try
            {
                // BaseAddress lets the relative path Splash/AddUser resolve against App.BaseUri.
                var client = new HttpClient { BaseAddress = new Uri(App.BaseUri) };
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // Fields the wizard does not collect are sent as empty strings.
                // EnsureSuccessStatusCode turns a non-success reply into an exception, which the
                // catch then shows.
                var user = new UserFF { FullName = fullname, Email = email, Phone = phone, Address1 = address, Address2 = "", City = "", State = "", Zipcode = "", Username = "", Password = password };
                (await client.PostAsync("Splash/AddUser", new StringContent(JsonConvert.SerializeObject(user), Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();
            }
            catch (Exception ex)
            {
                // Shows network, serialization and status errors alike, using the exception's
                // message.
                await DisplayAlert("Error", ex.Message, "OK");
            }
        }

        /// <summary>
        /// Each handler pushes a new page. Back and Pref push a new first-step page instead of
        /// popping back to the earlier one.
        /// </summary>
        async void Continue_Clicked(object sender, EventArgs e) => await Navigation.PushAsync(new CreateAccount3());

        async void Back_Clicked(object sender, EventArgs e) => await Navigation.PushAsync(new CreateAccount());

        async void Home_Clicked(object sender, EventArgs e) => await Navigation.PushAsync(new HomePage(new NetworkAuthData()));

        async void Pref_Clicked(object sender, EventArgs e) => await Navigation.PushAsync(new CreateAccount());
    }
}
