/*
 * Login page that binds a view model built from the injected OAuth2 service and prefills the email
 * and password entries from two text files in local app data. The login button posts the entered
 * credentials as form fields to the server's login endpoint and maps the JSON reply into a UserFF.
 * A reply whose Id is not -1 stores the user's id, email and name in App statics and pushes
 * HomePage. Sign-up pushes CreateAccount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using GarleRo.Controls;
using PCLStorage;
using Xamarin.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Net.Http.Headers;

namespace GarleRo
{
    [DesignTimeVisible(false)]
    public partial class MainPage : ContentPage
    {
        bool canContinue;
		/// <summary>
		/// A single static client is shared by every MainPage instance and every login request.
		/// </summary>
		static HttpClient client = new HttpClient();

		public MainPage(IOAuth2Service oAuth2Service)
        {
            InitializeComponent();

			this.BindingContext = new SocialLoginPageViewModel (oAuth2Service);
			// Because loadSavedLogin is async void, the constructor returns before the files are
			// read, and the entries fill in later on the UI context.
			loadSavedLogin();
		}

		private async void loadSavedLogin()
		{
			string filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_email.txt");

			//checking if the new file exists
			if (await MainPage.IsFileExistAsync(filename))
			{
				//reading the txt file
				if (File.ReadAllText(filename) != "")
				{
					email.Text = File.ReadAllText(filename);
				} 
				else
				{
					// If the email file is empty but the password file exists, the password is
					// cleared here and then refilled from its file below.
					email.Text = null;
					password.Text = null;
				}
			}
			else
			{
				email.Text = null;
				password.Text = null;
			}

			filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_password.txt");

			//checking if the new file exists
			if (await MainPage.IsFileExistAsync(filename))
			{
				//reading the txt file
				password.Text = File.ReadAllText(filename);
			}
		}

		public static async Task<bool> IsFileExistAsync(string fileName, IFolder rootFolder = null)
		{
			// Only FileExists counts as true, so a folder with the same name reports false.
			if (await (rootFolder ?? FileSystem.Current.LocalStorage).CheckExistsAsync(fileName).ConfigureAwait(false) == ExistenceCheckResult.FileExists)
			{
				return true;
			}
			return false;
		}

		private async void LoginClick(object sender, EventArgs e)
        {
			// Only null is rejected; an empty entry is not null, so it is still sent to the
			// server.
			if ((email.Text != null) && (password.Text != null))
			{
				try
				{
					await DoLoginAsync(email.Text, password.Text);
				}
				catch (Exception ex)
				{
					// Network, HTTP and JSON parsing errors all surface here as an alert showing
					// the exception message.
					await this.DisplayAlert("GarleRo", ex.Message, "OK");
				}
			} 
			else
			{
				await this.DisplayAlert("GarleRo", "Please enter your email address and password.", "OK");
			}
		}

        void SignUpClick(object sender, EventArgs e)
        {
            this.Navigation.PushAsync(new CreateAccount());
        }

		private async Task DoLoginAsync(string email, string password)
		{
			// Every field is null, so HomePage receives an empty auth data object for this email
			// login.
			NetworkAuthData networkAuthData = new NetworkAuthData
			{
				Logo = null,
				Picture = null,
				Foreground = null,
				Background = null,
				Name = null,
				Id = null
			};

			// BaseUri is joined by plain concatenation, so it must end with a slash.
			UserFF ff_user = await GetUserAsync(App.BaseUri + "api/SQL/Login", new FormUrlEncodedContent(new Dictionary<string, string> { ["email"] = email, ["password"] = password }));

			// An Id of -1 is the default left by GetUserAsync when the status is unsuccessful, or
			// an id the server itself returned as -1.
			if (ff_user.Id != -1)
			{
				App._userID = ff_user.Id;

				//Save the UserID in app
				App.CurrentUserId = ff_user.Id;
				App.UserEmailId = ff_user.Email;
				App.UserName = ff_user.FullName;

				//Go to Home Page
				await this.Navigation.PushAsync(new HomePage(networkAuthData));
			}
			else
			{
				await DisplayAlert("GarleRo", "Email address and/or password combination is incorrect.", "OK");
			}
		}

		private static async Task<UserFF> GetUserAsync(string path, HttpContent credentials)
		{
			// Set default values in case the JSON data entry is overlooked
			UserFF user = new UserFF
			{
				Id = -1,
				FullName = "",
				Email = "",
				Phone = "",
				Address1 = "",
				Address2 = "",
				City = "",
				State = "",
				Zipcode = "",
				Username = "",
				Password = ""
			};

			using HttpResponseMessage response = await client.PostAsync(path, credentials);
            // On a failed status the defaults above are returned untouched, which makes the caller
            // report bad credentials.
            if (response.IsSuccessStatusCode)
            {
                dynamic data = JObject.Parse(await response.Content.ReadAsStringAsync());
				user.Id = Convert.ToInt32(data.id);
				user.FullName = Convert.ToString(data.full_name);
                user.Email = Convert.ToString(data.email);
                user.Phone = Convert.ToString(data.phone);
                user.Address1 = Convert.ToString(data.address_1);
                user.Address2 = Convert.ToString(data.address_2);
                user.City = Convert.ToString(data.city);
                user.State = Convert.ToString(data.state);
                user.Zipcode = Convert.ToString(data.zipcode);
                user.Username = Convert.ToString(data.username);
                user.Password = Convert.ToString(data.password);
            }
            return user;
		}
	}
}
