/*
 * Backs a settings screen. The constructor wires four commands to their handlers, fills fixed
 * lists of ages, genders, regions and interests for selection controls, and preloads the name from
 * App and a password stored in local storage. Logout clears App's user id and email, overwrites
 * the four remembered-login text files, then navigates to the login page. A password update first
 * checks that all four text fields are filled, that the email flag is clear and that both password
 * entries match, then sends the user id and new password to a server endpoint. The save and load
 * routines share data only through fixed file names in the application-data folder.
 */
using GarleRo.Commands;
using GarleRo.DataService;
using GarleRo.Views.Forms;
using PCLStorage;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GarleRo.ViewModels.Forms
{
    [Xamarin.Forms.Internals.PreserveAttribute(AllMembers = true)]
    public class SettingsPageViewModel : LoginViewModel
    {
        #region Private Members
        private string name;
        private string password;
        private string confirmPassword;        
        private readonly IUserDataService userDataService;

        /// <summary>
        /// Lists for the selection controls, built once in the constructor; their properties raise
        /// no change notification, so replacing a whole list after binding will not refresh the
        /// view, while adding to the existing collection will.
        /// </summary>
        ObservableCollection<Age> ageCollection;
        ObservableCollection<Gender> genderCollection;
        ObservableCollection<Region> regionCollection;
        ObservableCollection<Interest> interestCollection;

        #endregion

        #region Constructor

        /// <summary>
        /// Commands and lists are ready before loadSavedPassword starts; that call is async void
        /// and is not awaited, so Name is set before the constructor returns but Password may
        /// arrive later and reach the view through its setter's notification.
        /// </summary>
        public SettingsPageViewModel(IUserDataService userDataService)
        {
            this.userDataService = userDataService;
            LoginCommand = new DelegateCommand(LoginClicked);
            UpdatePasswordCommand = new DelegateCommand(UpdatePasswordClicked);
            LogoutCommand = new DelegateCommand(LogoutClicked);
            CancelCommand = new DelegateCommand(CancelClicked);

            // IDs run from 1 in list order, so each ID is its index plus one; for example "18 -
            // 25" is ID 2 at index 1.
            ageCollection = new ObservableCollection<Age>();
            ageCollection.Add(new Age() { ID = 1, Name = "Under 18" });
            ageCollection.Add(new Age() { ID = 2, Name = "18 - 25" });
            ageCollection.Add(new Age() { ID = 3, Name = "25 - 30" });
            ageCollection.Add(new Age() { ID = 4, Name = "30 - 35" });
            ageCollection.Add(new Age() { ID = 5, Name = "35 - 40" });
            ageCollection.Add(new Age() { ID = 6, Name = "40 - 45" });
            ageCollection.Add(new Age() { ID = 7, Name = "45 - 50" });
            ageCollection.Add(new Age() { ID = 8, Name = "Over 50" });

            genderCollection = new ObservableCollection<Gender>();
            genderCollection.Add(new Gender() { ID = 1, Name = "Male" });
            genderCollection.Add(new Gender() { ID = 2, Name = "Female" });
            genderCollection.Add(new Gender() { ID = 3, Name = "Other" });

            // "United States" appears twice, as ID 1 and ID 37, so a lookup by name finds ID 1
            // first, while a lookup by ID tells the two apart.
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

            // Interest IDs run from 1 to 21 in list order, the same pattern as the other lists.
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

            // Runs last, once the object is otherwise set up; see the note on the constructor
            // about it not being awaited.
            loadSavedPassword();
        }
        #endregion

        #region Public Properties

        public ObservableCollection<Age> AgeCollection
        {
            get { return ageCollection; }
            set { ageCollection = value; }
        }

        public ObservableCollection<Gender> GenderCollection
        {
            get { return genderCollection; }
            set { genderCollection = value; }
        }

        public ObservableCollection<Region> RegionCollection
        {
            get { return regionCollection; }
            set { regionCollection = value; }
        }

        public ObservableCollection<Interest> InterestCollection
        {
            get { return interestCollection; }
            set { interestCollection = value; }
        }

        /// <summary>
        /// As with Email, the equality check skips the notification when the value is unchanged;
        /// string equality compares contents, so assigning an equal string raises nothing.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (name == value)
                {
                    return;
                }
                name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Filled from the saved password file on construction if that file exists, otherwise it
        /// stays null until the user types.
        /// </summary>
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                if (password == value)
                {
                    return;
                }
                password = value;
                OnPropertyChanged("Password");
            }
        }

        public string ConfirmPassword
        {
            get
            {
                return confirmPassword;
            }
            set
            {
                if (confirmPassword == value)
                {
                    return;
                }
                confirmPassword = value;
                OnPropertyChanged("ConfirmPassword");
            }            
        }
        #endregion

        #region Command Members
        public DelegateCommand LoginCommand { get; set; }
        public DelegateCommand UpdatePasswordCommand { get; set; }
        public DelegateCommand CancelCommand { get; set; }

        public DelegateCommand LogoutCommand { get; set; }

        /// <summary>
        /// Pushes a new login page rather than replacing the main page, so this page stays beneath
        /// it on the navigation stack.
        /// </summary>
        async void LoginClicked(object obj)
        {
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new SimpleLoginPage());
        }

        /// <summary>
        /// App's in-memory user id and email are reset before anything else; saveRememberedLogin is
        /// async void and cannot be awaited, so its writes after its first await may finish after
        /// navigation has begun.
        /// </summary>
        async void LogoutClicked(object obj)
        {
            App.CurrentUserId = 0;
            App.UserEmailId = "";
            // The empty strings and "0" overwrite every remembered value, and the "0" id matches
            // the CurrentUserId reset just above.
            saveRememberedLogin("", "", "0", "");
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new SimpleLoginPage());
        }

        /// <summary>
        /// Each value goes to its own text file under the local application-data folder;
        /// File.WriteAllText creates the file or replaces its contents, so both branches of the
        /// existence check end with the same email file.
        /// </summary>
        async void saveRememberedLogin(string email, string password, string id, string fullname)
        {
            //email
            string filename = System.IO.Path.Combine(
                            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                "splash_email.txt");

            if (!await IsFileExistAsync(filename))
            {
                System.IO.File.WriteAllText(filename, email);
            }
            else
            {
                System.IO.File.WriteAllText(filename, email);
            }

            //password
            filename = System.IO.Path.Combine(
                  Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                      "splash_pwd.txt");

            // The password is written exactly as given, and this is the file loadSavedPassword
            // later reads back into Password.
            System.IO.File.WriteAllText(filename, password);

            //id
            filename = System.IO.Path.Combine(
                 Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                     "splash_id.txt");

            System.IO.File.WriteAllText(filename, id);

            //name
            filename = System.IO.Path.Combine(
                 Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                     "splash_fullname.txt");

            System.IO.File.WriteAllText(filename, fullname);
        }

        /// <summary>
        /// Pushes a new home page on top of the stack instead of popping this page.
        /// </summary>
        async void CancelClicked(object obj)
        {
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new Views.Home.MainHomePage());
        }

        /// <summary>
        /// Checks run in order: any empty field shows a fill-out alert and stops; a set
        /// IsInvalidEmail ends the method with no message; mismatched entries show a mismatch
        /// alert; only then is the server called.
        /// </summary>
        async void UpdatePasswordClicked(object obj)
        {            
            try
            {
                if (string.IsNullOrEmpty(Name) || string.IsNullOrEmpty(Email) || string.IsNullOrEmpty(Password) || string.IsNullOrEmpty(ConfirmPassword))
                {
                    await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Alert", "Please fill out password fields", "OK");
                    return;
                }
                else
                {
                    if (!IsInvalidEmail)
                    {
                        // String.Equals on two strings is ordinal and case-sensitive, so "Secret"
                        // and "secret" count as a mismatch.
                        if (String.Equals(Password, ConfirmPassword))
                        {
                            // IsBusy wraps the network call; if the call throws, the reset below
                            // it is skipped and the catch block clears the flag instead.
                            IsBusy = true;

                            // The current user id is sent as text; after a logout
                            // App.CurrentUserId is 0, so "0" would be sent.
                            await UpdatePasswordAsync(Convert.ToString(App.CurrentUserId), Password);

                            IsBusy = false;
                            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Alert", "Your password has been updated", "OK");

                        }
                        else
                        {
                            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Alert", "Password entries do not match", "OK");
                        }
                    }                    
                }

                  
            }
            catch (Exception e)
            {
                // Any exception, including the one EnsureSuccessStatusCode throws for a
                // non-success status, ends here with its message shown in an error alert.
                IsBusy = false;
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Error", e.Message, "OK");
            }
        }

        /// <summary>
        /// Creates an HttpClient per call, disposed by the using declaration when the method ends,
        /// and sends id and pwd as a form-encoded body with the DELETE method. The relative path is
        /// resolved against App.BaseUri by standard URI rules, so a base ending in a segment
        /// without a trailing slash loses that last segment, while a base ending in a slash keeps
        /// it and gets the path appended after it.
        /// </summary>
        private static async Task UpdatePasswordAsync(string id, string pwd)
       {
            using HttpClient client = new HttpClient();
            client.BaseAddress = new Uri(App.BaseUri);

            var response = await client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, "Splash/UpdatePassword")
            {
                Content = new FormUrlEncodedContent(new Dictionary<string, string> { ["id"] = id, ["pwd"] = pwd })
            });
            // Throws for any non-success status, so reaching the lines below means the server
            // accepted the request.
            response.EnsureSuccessStatusCode();
            if (response.Content != null)
            {
                var responseString = await response.Content.ReadAsStringAsync();
            }
        }



        #endregion

        #region Methods

        /// <summary>
        /// Name is copied from App synchronously before the first await; Password is set only if
        /// the saved file exists, so with no file it stays null and UpdatePasswordClicked's
        /// empty-field check catches it.
        /// </summary>
        async void loadSavedPassword()
        {
            Name = App.UserName;
            string filename = System.IO.Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "splash_pwd.txt");

            if (await IsFileExistAsync(filename))
            {
                Password = System.IO.File.ReadAllText(filename);
            }
        }

        /// <summary>
        /// Falls back to the PCLStorage local storage folder when no folder is passed, and returns
        /// true only for ExistenceCheckResult.FileExists, so a folder at that path or a missing
        /// entry both give false. Callers here pass full paths built from LocalApplicationData.
        /// </summary>
        public static async Task<bool> IsFileExistAsync(string fileName, IFolder rootFolder = null)
        {
            // get hold of the file system  
            IFolder folder = rootFolder ?? FileSystem.Current.LocalStorage;
            ExistenceCheckResult result = await folder.CheckExistsAsync(fileName);

            if (result == ExistenceCheckResult.FileExists)
            {
                return true;
            }
            return false;
        } 

        #endregion

        #region Model

        /// <summary>
        /// Plain ID and name holder with no change notification, nested in the view model so
        /// outside code names it SettingsPageViewModel.Age; it fills AgeCollection.
        /// </summary>
        public class Age
        {
            private int id;
            private string name;

            public int ID
            {
                get
                {
                    return id;
                }

                set
                {
                    this.id = value;
                }
            }
            public string Name
            {
                get
                {
                    return name;
                }

                set
                {
                    this.name = value;
                }
            }
        }

        /// <summary>
        /// Same shape as Age, used for GenderCollection.
        /// </summary>
        public class Gender
        {
            private int id;
            private string name;

            public int ID
            {
                get
                {
                    return id;
                }

                set
                {
                    this.id = value;
                }
            }
            public string Name
            {
                get
                {
                    return name;
                }

                set
                {
                    this.name = value;
                }
            }
        }


        /// <summary>
        /// Same shape as Age, used for RegionCollection; IDs are not unique by name, as noted in
        /// the constructor.
        /// </summary>
        public class Region
        {
            private int id;
            private string name;

            public int ID
            {
                get
                {
                    return id;
                }

                set
                {
                    this.id = value;
                }
            }
            public string Name
            {
                get
                {
                    return name;
                }

                set
                {
                    this.name = value;
                }
            }
        }
        /// <summary>
        /// Same shape as Age, used for InterestCollection.
        /// </summary>
        public class Interest
        {
            private int id;
            private string name;

            public int ID
            {
                get
                {
                    return id;
                }

                set
                {
                    this.id = value;
                }
            }
            public string Name
            {
                get
                {
                    return name;
                }

                set
                {
                    this.name = value;
                }
            }
        }
        #endregion
    }
}
