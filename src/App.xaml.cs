/*
 * Sets up the app at startup and chooses its first page. The MockDataService flag picks the path:
 * the mock branch starts the mock type locator, sets the view mode and shopping data file,
 * configures mapping, then checks files in local app data for a signed-in user. The other branch
 * watches connectivity, initializes the shared SQLite database if needed, starts the data-service
 * locator and configures mapping. Static properties hold the current user and related state for
 * the rest of the app.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GarleRo.Views.Forms;
using GarleRo.DataService;
using GarleRo.MockDataService;
using GarleRo.Mapping;
using GarleRo.ShoppingCart.BackupServices;
using System.Threading.Tasks;
using System.IO;
using System;
using System.Collections.Generic;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using GarleRo.ShoppingCart.Models;
using GarleRo.Views.ErrorAndEmpty;
using PCLStorage;
using GarleRo.Views.Home;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]

namespace GarleRo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public static int _userID { get; set; }
        public static List<ProductFF> _myProducts { get; set; }

        public static List<GPSModel> _myGPSProducts { get; set; }

        public static string _viewMode { get; set; }

        public static string _myImage { get; set; }
        public static string _myCode { get; set; }

        public App()
        {
            Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense("YOUR-SYNCFUSION-LICENSE-KEY");
            InitializeComponent();

            // MockDataService starts as true, so this branch runs unless the flag is changed
            // before the App is constructed.
            if (MockDataService)
            {
                GarleRo.MockDataService.TypeLocator.Start();
                _viewMode = "Default";
                ShoppingDataFile = "ecommerce.json";
                MapperConfig.Config();
                // This call is not awaited, so the login page set at the end of the constructor
                // shows first. It may replace MainPage once its file check finishes.
                loadSignedInUser();
            }
            else
            {
                ListenNetworkChanges();

                // Init runs only when the shared database reports it is not yet initialized, so a
                // second construction does not initialize it again.
                if (!SQLiteDatabase.Shared.Initialized)
                {
                    SQLiteDatabase.Shared.Init();
                }

                // Initialize the DI container
                DataService.TypeLocator.Start();

                // Configure AutoMapper
                MapperConfig.Config();
            }

            // Default start page; GetUserInfo or loadSignedInUser may swap it for the home page.
            MainPage = new NavigationPage(new SimpleLoginPage());
        }

        /// <summary>
        /// Zero means no signed-in user; loadSignedInUser sets it to zero when there is no valid
        /// stored id.
        /// </summary>
        public static int CurrentUserId { get; set; }

        public static string UserEmailId { get; set; }

        public static string UserName { get; set; }

        public static string ShoppingDataFile { get; set; }

        public static string BaseUri = "Splash API";
        public static bool MockDataService = true;

        public static string BaseImageUrl { get; set; } = "https://images.example/UserImages/";
        
        /// <summary>
        /// Reads the stored user from SQLite. With none, it shows the login page; otherwise it
        /// copies the id, email and name into the static properties and then opens the home page.
        /// </summary>
        private void GetUserInfo()
        {
               UserInfo userInfo= SQLiteDatabase.Shared.GetUserInfo();

                if (userInfo == null)
                {
                    MainPage = new NavigationPage(new SimpleLoginPage());
                }
                else
                {
                    CurrentUserId = userInfo.UserId;
                    UserEmailId = userInfo.EmailId;
                    UserName = userInfo.UserName;
                    MainPage = new NavigationPage(new MainHomePage());
                }
            
        }

        private static void ListenNetworkChanges()
        {
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
        }

        private static void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            CheckInternet();
        }

        /// <summary>
        /// Set when the no-internet page is pushed, so a later connection pops only a page this
        /// method pushed.
        /// </summary>
        private static bool isInternetNotAvailable;

        /// <summary>
        /// Called on each connectivity change; any access level other than Internet, such as
        /// local-only, counts as offline.
        /// </summary>
        private static void CheckInternet()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                // Connection to internet is not available
                isInternetNotAvailable = true;
                Application.Current.MainPage.Navigation.PushAsync(new NoInternetConnectionPage());
            }
            else if (isInternetNotAvailable)
            {
                Application.Current.MainPage.Navigation.PopAsync();
                isInternetNotAvailable = false;
            }
        }

        protected override void OnStart()
        {
            // Handle when your app starts
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }

        /// <summary>
        /// Restores a signed-in user from three text files in local app data. The id file must hold
        /// a positive integer: "42" signs in user 42, and only then are the email and name files
        /// read. "0", "abc" or a missing file leaves CurrentUserId at 0 and shows the login page.
        /// </summary>
        private async void loadSignedInUser()
        {
            string locationOfFilesplash = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_id.txt");
            if (await IsFileExistAsync(locationOfFilesplash))
            {
                string content = File.ReadAllText(locationOfFilesplash);
                if (int.TryParse(content, out int userId) && userId > 0)
                {
                    CurrentUserId = userId;
                    locationOfFilesplash = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_email.txt");
                    string emailAdd = File.ReadAllText(locationOfFilesplash);
                    locationOfFilesplash = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash_fullname.txt");
                    string fullname = File.ReadAllText(locationOfFilesplash);
                    UserEmailId = emailAdd;
                    UserName = fullname;
                    MainPage = new NavigationPage(new MainHomePage());

                }
                else
                {
                    CurrentUserId = 0;
                    MainPage = new NavigationPage(new SimpleLoginPage());
                }
            }
            else
            {
                CurrentUserId = 0;
                MainPage = new NavigationPage(new SimpleLoginPage());
            }
        }
        /// <summary>
        /// Checks the given folder, or the PCLStorage local storage when none is passed. It returns
        /// true only for FileExists, so a folder or a missing entry gives false.
        /// </summary>
        public async static Task<bool> IsFileExistAsync(string fileName, IFolder rootFolder = null)
        {
            if (await (rootFolder ?? PCLStorage.FileSystem.Current.LocalStorage).CheckExistsAsync(fileName) == ExistenceCheckResult.FileExists)
                return true;
            else
                return false;
        }

    }
}
