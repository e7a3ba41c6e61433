/*
 * Backs a sign-up form. It holds the name and password fields the view binds to, supplies fixed
 * lookup lists for age, gender, region and interest, and keeps a media asset list that an injected
 * media service fills through an event. The constructor hooks that event into MediaAssets and
 * registers the collection with Xamarin.Forms collection synchronization. LoadMediaAssets and
 * CancelMediaAssets share one CancellationTokenSource, and a load replaces it once it has been
 * cancelled. The sign-up command checks the fields, posts a JSON user record over HTTP through
 * AddUserAsync and, on success, makes a login page the new main page.
 */
using GarleRo.Commands;
using GarleRo.DataService;
using GarleRo.ShoppingCart.Models;
using GarleRo.Views.Forms;
using GarleRo.Views.Home;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace GarleRo.ViewModels.Forms
{
    /// <summary>
    /// Preserve with AllMembers keeps every member of this class through linking, so members
    /// reached only by bindings stay in the build.
    /// </summary>
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public class SignUpPageViewModel : LoginViewModel, INotifyPropertyChanged
    {
        #region Data Members

        /// <summary>
        /// Holds the token of the current source. It is refreshed at the start of each
        /// LoadMediaAssets call and passed to the media service.
        /// </summary>
        CancellationToken token;

        string name;

        string password;

        string confirmPassword;

        /// <summary>
        /// Injected through the constructor and kept for the life of the view model.
        /// </summary>
        readonly IUserDataService userDataService;
        readonly IMediaService mediaService;
        ObservableCollection<Age> ageCollection;
        ObservableCollection<Gender> genderCollection;
        ObservableCollection<Region> regionCollection;
        ObservableCollection<Interest> interestCollection;
        public string SearchText { get; set; }
        public ObservableCollection<MediaAssest> MediaAssets { get; set; }
        public ICommand ItemTappedCommand { get; set; }
        /// <summary>
        /// Shared by LoadMediaAssets and CancelMediaAssets. It is reassigned after a cancellation,
        /// so a load never keeps a token that was cancelled earlier.
        /// </summary>
        CancellationTokenSource source = new CancellationTokenSource();
        #endregion

        #region Constructor

        public SignUpPageViewModel(IUserDataService userDataService, IMediaService mediaService)
        {
            this.mediaService = mediaService; 
            mediaService.OnMediaAssetLoaded += OnMediaAssetLoaded;
            MediaAssets = new ObservableCollection<MediaAssest>();
            // A null context is passed, so ObservableCollectionCallback gets no extra state. Each
            // access Xamarin.Forms makes to MediaAssets goes through that callback.
            BindingBase.EnableCollectionSynchronization(MediaAssets, null, ObservableCollectionCallback);
            this.userDataService = userDataService;
            // Each command wraps one private handler from the Events Handlers region.
            LoginCommand = new DelegateCommand(LoginClicked);
            SignUpCommand = new DelegateCommand(SignUpClicked);
            CancelCommand = new DelegateCommand(CancelClicked);


			// Eight fixed age bands with IDs 1 to 8, in display order.
			ageCollection = new ObservableCollection<Age>();
			ageCollection.Add(new Age() { ID = 1, Name = "Under 18" });
			ageCollection.Add(new Age() { ID = 2, Name = "18 - 25" });
			ageCollection.Add(new Age() { ID = 3, Name = "25 - 30" });
			ageCollection.Add(new Age() { ID = 4, Name = "30 - 35" });
			ageCollection.Add(new Age() { ID = 5, Name = "35 - 40" });
			ageCollection.Add(new Age() { ID = 6, Name = "40 - 45" });
			ageCollection.Add(new Age() { ID = 7, Name = "45 - 50" });
			ageCollection.Add(new Age() { ID = 8, Name = "Over 50" });


			// Three fixed gender options with IDs 1 to 3.
			genderCollection = new ObservableCollection<Gender>();
            genderCollection.Add(new Gender() { ID = 1, Name = "Male" });
            genderCollection.Add(new Gender() { ID = 2, Name = "Female" });
            genderCollection.Add(new Gender() { ID = 3, Name = "Other" });

            // Forty-four fixed region entries with IDs 1 to 44. The ID is only the position in
            // this list.
            regionCollection = new ObservableCollection<Region>();
            regionCollection.Add(new Region() { ID = 1, Name = "United States" });
            regionCollection.Add(new Region() { ID = 2, Name = "Afghanistan" });
            regionCollection.Add(new Region() { ID = 3, Name = "Antarctica" });
            regionCollection.Add(new Region() { ID = 4, Name = "Argentina" });
            regionCollection.Add(new Region() { ID = 5, Name = "Australia" });
            regionCollection.Add(new Region() { ID = 6, Name = "Bahamas" });
            regionCollection.Add(new Region() { ID = 7, Name = "Bermuda" });
            regionCollection.Add(new Region() { ID = 8, Name = "Brazil" });
            regionCollection.Add(new Region() { ID = 9, Name = "Canada" });
            regionCollection.Add(new Region() { ID = 10, Name = "Colombia" });
            regionCollection.Add(new Region() { ID = 11, Name = "Cuba" });
            regionCollection.Add(new Region() { ID = 12, Name = "Dominican Republic" });
            regionCollection.Add(new Region() { ID = 13, Name = "Equador" });
            regionCollection.Add(new Region() { ID = 14, Name = "France" });
            regionCollection.Add(new Region() { ID = 15, Name = "Ghana" });
            regionCollection.Add(new Region() { ID = 16, Name = "Guatemala" });
            regionCollection.Add(new Region() { ID = 17, Name = "Haiti" });
            regionCollection.Add(new Region() { ID = 18, Name = "Honduras" });
            regionCollection.Add(new Region() { ID = 19, Name = "India" });
            regionCollection.Add(new Region() { ID = 20, Name = "Indonesia" });
            regionCollection.Add(new Region() { ID = 21, Name = "Ireland" });
            regionCollection.Add(new Region() { ID = 22, Name = "Jamaica" });
            regionCollection.Add(new Region() { ID = 23, Name = "Kenya" });
            regionCollection.Add(new Region() { ID = 24, Name = "Liberia" });
            regionCollection.Add(new Region() { ID = 25, Name = "Malaysia" });
            regionCollection.Add(new Region() { ID = 26, Name = "Mexico" });
            regionCollection.Add(new Region() { ID = 27, Name = "New Zealand" });
            regionCollection.Add(new Region() { ID = 28, Name = "Puerto Rico" });
            regionCollection.Add(new Region() { ID = 29, Name = "Qatar" });
            regionCollection.Add(new Region() { ID = 30, Name = "Russia" });
            regionCollection.Add(new Region() { ID = 31, Name = "Saudi Arabia" });
            regionCollection.Add(new Region() { ID = 32, Name = "Singapore" });
            regionCollection.Add(new Region() { ID = 33, Name = "Switzerland" });
            regionCollection.Add(new Region() { ID = 34, Name = "Taiwan" });
            regionCollection.Add(new Region() { ID = 35, Name = "Thailand" });
            regionCollection.Add(new Region() { ID = 36, Name = "United Kingdom" });
            regionCollection.Add(new Region() { ID = 37, Name = "United States" });
            regionCollection.Add(new Region() { ID = 38, Name = "Uruguay" });
            regionCollection.Add(new Region() { ID = 39, Name = "Venezuela" });
            regionCollection.Add(new Region() { ID = 40, Name = "Vietnam" });
            regionCollection.Add(new Region() { ID = 41, Name = "Virgin Islands" });
            regionCollection.Add(new Region() { ID = 42, Name = "Yemen" });
            regionCollection.Add(new Region() { ID = 43, Name = "Zambia" });
            regionCollection.Add(new Region() { ID = 44, Name = "Zimbabwe" });

            // Twenty-one fixed interest categories with IDs 1 to 21.
            interestCollection = new ObservableCollection<Interest>();
            interestCollection.Add(new Interest() { ID = 1, Name = "Automotive" });
            interestCollection.Add(new Interest() { ID = 2, Name = "Beauty & Fitness" });
            interestCollection.Add(new Interest() { ID = 3, Name = "Books & Literature" });
            interestCollection.Add(new Interest() { ID = 4, Name = "Business & Industrial" });
            interestCollection.Add(new Interest() { ID = 5, Name = "Computers & Electronics" });
            interestCollection.Add(new Interest() { ID = 6, Name = "Food & Drink" });
            interestCollection.Add(new Interest() { ID = 7, Name = "Gaming" });
            interestCollection.Add(new Interest() { ID = 8, Name = "Hobbies & Leisure" });
            interestCollection.Add(new Interest() { ID = 9, Name = "Home & Garden" });
            interestCollection.Add(new Interest() { ID = 10, Name = "Internet & Telecom" });
            interestCollection.Add(new Interest() { ID = 11, Name = "Jobs & Education" });
            interestCollection.Add(new Interest() { ID = 12, Name = "Law & Government" });
            interestCollection.Add(new Interest() { ID = 13, Name = "Movies & Television" });
            interestCollection.Add(new Interest() { ID = 14, Name = "Music & Radio" });
            interestCollection.Add(new Interest() { ID = 15, Name = "Personal Finance" });
            interestCollection.Add(new Interest() { ID = 16, Name = "Pets" });
            interestCollection.Add(new Interest() { ID = 17, Name = "Science" });
            interestCollection.Add(new Interest() { ID = 18, Name = "Sports" });
            interestCollection.Add(new Interest() { ID = 19, Name = "Style and Fashion" });
            interestCollection.Add(new Interest() { ID = 20, Name = "Technology" });
            interestCollection.Add(new Interest() { ID = 21, Name = "Travel" });

		}
        #endregion
        #region Methods
        /// <summary>
        /// Runs the access Xamarin.Forms asks for while holding a lock on the collection object
        /// itself. Any other code that locks the same collection is serialized against it. A null
        /// access delegate returns without doing anything.
        /// </summary>
        private void ObservableCollectionCallback(IEnumerable collection, object context, Action accessMethod, bool writeAccess)
        {

            lock (collection)
            {

                if (accessMethod == null)
                    return;

                accessMethod();
            }
        }
        /// <summary>
        /// Appends each asset the media service reports. Any exception from Add is swallowed, so
        /// the event source never sees a failure from this handler.
        /// </summary>
        private void OnMediaAssetLoaded(object sender, MediaEventArgs e)
        {
            try
            {
                MediaAssets.Add(e.Media);
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Resets the asset list, then asks the media service to retrieve assets under a fresh or
        /// still-valid token. Items added by OnMediaAssetLoaded during or after the call land after
        /// the placeholder.
        /// </summary>
        public async Task LoadMediaAssets()
        {
            try
            {
                // A cancelled CancellationTokenSource cannot be reset. After CancelMediaAssets, a
                // new source is made so this load does not start with an already-cancelled token.
                if (source.IsCancellationRequested)
                {
                    source = new CancellationTokenSource();
                    token = source.Token;

                }
                else
                {
                    token = source.Token;
                }
                // Clearing first and then adding the placeholder makes the non-selectable
                // group.png preview always the first item of a fresh load.
                MediaAssets.Clear();
                MediaAssest placeholder = new MediaAssest();
                placeholder.PreviewPath = "group.png";
                placeholder.IsSelectable = false;
                MediaAssets.Add(placeholder);
                // Only TaskCanceledException is caught below. Any other exception from the service
                // propagates to the caller of LoadMediaAssets.
                await mediaService.RetrieveMediaAssetsAsync(token);


            }
            catch (TaskCanceledException)
            {
                Console.WriteLine("Task was cancelled");
            }
        }
        /// <summary>
        /// Cancels the shared source. Because a cancelled source cannot be reused, the next
        /// LoadMediaAssets call builds a new one. Calling this twice is harmless, since Cancel on
        /// an already-cancelled source has no further effect.
        /// </summary>
        public void CancelMediaAssets()
        {
            source.Cancel();
        }
		#endregion

		#region Properties

		/// <summary>
		/// Assigning a new collection here raises no property change. A view already bound keeps
		/// showing the old instance, while edits made inside the current collection still reach the
		/// view.
		/// </summary>
		public ObservableCollection<Age> AgeCollection
		{
			get { return ageCollection; }
			set
			{
				ageCollection = value;
			}
		}

        public ObservableCollection<Gender> GenderCollection
        {
            get { return genderCollection; }
            set
            {
                genderCollection = value;
            }
        }

        public ObservableCollection<Region> RegionCollection
        {
            get { return regionCollection; }
            set
            {
                regionCollection = value;
            }
        }

        public ObservableCollection<Interest> InterestCollection
        {
            get { return interestCollection; }
            set
            {
                interestCollection = value;
            }
        }

        /// <summary>
        /// The equality check skips the change notification when the same text is assigned again.
        /// Password and ConfirmPassword follow the same pattern.
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {

                if (name == value)
                    return;

                name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Password
        {
            get { return password; }
            set
            {

                if (password == value)
                    return;

                password = value;
                OnPropertyChanged("Password");

            }
        }

        public string ConfirmPassword
        {
            get { return confirmPassword; }
            set
            {
                if (confirmPassword == value)
                    return;

                confirmPassword = value;
                OnPropertyChanged("ConfirmPassword");
            }
        }
        #endregion

        #region Command Properties
        /// <summary>
        /// Created in the constructor. The public setter lets other code replace a command, and the
        /// view sees the change only if it binds again.
        /// </summary>
        public DelegateCommand LoginCommand { get; set; }

        public DelegateCommand SignUpCommand { get; set; }

        public DelegateCommand CancelCommand { get; set; }


        #endregion

        #region Events Handlers
        /// <summary>
        /// Pushes a new login page onto the current main page's navigation stack rather than
        /// replacing the main page.
        /// </summary>
        private async void LoginClicked(object obj)
        {
            await Application.Current.MainPage.Navigation.PushAsync(new SimpleLoginPage());
        }

        /// <summary>
        /// Pushes the home page instead of popping, so the sign-up page stays underneath it on the
        /// stack.
        /// </summary>
        private async void CancelClicked(object obj)
		{
			await Application.Current.MainPage.Navigation.PushAsync(new MainHomePage());
		}

        /// <summary>
        /// Checks run in order: the four required fields, then the email check, then password
        /// equality, and only then the network call. Email and IsInvalidEmail are inherited
        /// members. An invalid email returns with no alert here.
        /// </summary>
        private async void SignUpClicked(object obj)
        {
            try
            {
                // Any one of Name, Email, Password or ConfirmPassword being null or empty shows
                // the same alert. For example, an empty ConfirmPassword with the other three
                // filled still stops here.
                if (string.IsNullOrEmpty(Name) ||
                   string.IsNullOrEmpty(Email) ||
                   string.IsNullOrEmpty(Password) ||
                   string.IsNullOrEmpty(ConfirmPassword))
                {
                    await Application.Current.MainPage.DisplayAlert("Splash Alert",
                        "Please enter your name and email address.",
                        "OK");
                    return;
                }

                if (IsInvalidEmail)
                    return;

                // string.Equals is ordinal and case-sensitive. "Secret1" and "secret1" count as a
                // mismatch and show the mismatch alert.
                if (string.Equals(Password, ConfirmPassword))
                {
						// AddUserAsync throws when the server answers with a non-success status.
						// The catch below then shows the exception message, and the page swap
						// after this line does not run.
						await AddUserAsync(Email, Name, Password, "123 Main Street", "555-1212");

						// Replacing MainPage with a new NavigationPage drops the whole current
						// navigation stack. Back navigation cannot return to the sign-up form.
						Application.Current.MainPage = new NavigationPage(new SimpleLoginPage());
				}
                else
                    await Application.Current.MainPage.DisplayAlert("Alert", "Password is mismatched", "OK");
            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert("Error", ex.Message, "OK");
            }
        }

		/// <summary>
		/// Posts one user record as JSON to the relative path Splash/AddUser, resolved against
		/// App.BaseUri. The address and phone arguments are written as given, and the other address
		/// and username fields are sent as empty strings.
		/// </summary>
		private static async Task AddUserAsync(string email, string fullname, string password, string address, string phone)
		{
			using HttpClient client = new HttpClient();
			// The using declaration disposes the client when the method returns or throws, so each
			// sign-up uses its own connection setup.
			client.BaseAddress = new Uri(App.BaseUri);
			client.DefaultRequestHeaders.Accept.Clear();
			client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

			UserFF user = new UserFF
			{
				FullName = fullname,
				Email = email,
				Phone = phone,
				Address1 = address,
				Address2 = "",
				City = "",
				State = "",
				Zipcode = "",
				Username = "",
				Password = password,
			};

			// Serialization runs through Task.Run, so the Json.NET work happens on a pool thread
			// and not on the calling thread. The body is sent as UTF-8 with an application/json
			// content type.
			StringContent json = new StringContent(await Task.Run(() => JsonConvert.SerializeObject(user)), Encoding.UTF8, "application/json");

			var response = await client.PostAsync("Splash/AddUser", json);
			// Throws HttpRequestException on any status outside 2xx. That exception is the error
			// SignUpClicked shows in its alert.
			response.EnsureSuccessStatusCode();
			// The response body is read to its end, but its text is not used.
			if (response.Content != null)
				await response.Content.ReadAsStringAsync();

		}

		#endregion

        /// <summary>
        /// Explicit implementation that forwards add and remove to the PropertyChanged event this
        /// class can already reach. Handlers attached through the interface therefore receive the
        /// notifications raised by OnPropertyChanged.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { PropertyChanged += value; }
            remove { PropertyChanged -= value; }
        }

		#region Classes

		/// <summary>
		/// A plain ID and Name pair used as the item type of AgeCollection. Gender, Region and
		/// Interest below have the same shape for their own collections.
		/// </summary>
		public class Age
		{
			int id;
			string name;

			public int ID
			{
				get { return id; }
				set
				{
					id = value;
				}
			}

			public string Name
			{
				get { return name; }
				set
				{
					name = value;
				}
			}

		}

		public class Gender
        {
            int id;
            string name;

            public int ID
            {
                get { return id; }
                set
                {
                    id = value;
                }
            }

            public string Name
            {
                get { return name; }
                set
                {
                    name = value;
                }
            }
        }

        public class Region
        {
            int id;
            string name;

            public int ID
            {
                get { return id; }
                set
                {
                    id = value;
                }
            }

            public string Name
            {
                get { return name; }
                set
                {
                    name = value;
                }
            }
        }

        public class Interest
        {
            int id;
            string name;

            public int ID
            {
                get { return id; }
                set
                {
                    id = value;
                }
            }

            public string Name
            {
                get { return name; }
                set
                {
                    name = value;
                }
            }
        }
		#endregion
	}
}
