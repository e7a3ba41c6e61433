/*
 * Binds the login view model to a mock or real user data service, then pre-fills the password and
 * ticks the remember box when a saved password file exists in local app data.
 */
using GarleRo.ViewModels.Forms;
using PCLStorage;
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Preserve(AllMembers = true)]
    public partial class SimpleLoginPage : ContentPage
    {
        public SimpleLoginPage()
        {
            InitializeComponent();

            var service = App.MockDataService ? MockDataService.TypeLocator.Resolve<DataService.IUserDataService>() :
                                      DataService.TypeLocator.Resolve<DataService.IUserDataService>();

            base.BindingContext = new LoginPageViewModel(service);


            // Runs without being awaited because the method is async void, so the constructor
            // returns before the file check finishes and the controls are set afterwards.
            loadRememberedPassword();
        }

        async void loadRememberedPassword()
        {
            var localStorageFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            var filename = Path.Combine(localStorageFolder, "splash_pwd.txt");
            if (await IsFileExistAsync(filename))
            {
                RememberCheckbox.IsChecked = true;
                // The whole file text becomes the password, unchanged.
                PasswordEntry.Text = System.IO.File.ReadAllText(filename);
            }
            else
            {
                RememberCheckbox.IsChecked = false;
            }


        }
        public async static Task<bool> IsFileExistAsync(string fileName, IFolder rootFolder = null)
        {
            // A null folder falls back to PCLStorage's local storage.
            var folder = rootFolder ?? FileSystem.Current.LocalStorage;

            var result = await folder.CheckExistsAsync(fileName);

            // Only a file counts; a folder with that name or no entry gives false.
            return result == ExistenceCheckResult.FileExists;
        }

    }
}
