/*
 * Shows an order's name, address and phone details on a Xamarin.Forms page and sends the user to
 * other pages from its buttons. The constructor copies the passed values into the named XAML
 * controls. loadSavedDetails can replace the name, address and phone with text files from local
 * app data, checking each file through the PCLStorage helper first. Every button handler pushes a
 * newly built page onto the navigation stack.
 */
using System;
using System.Threading.Tasks;
using PCLStorage;
using Syncfusion.XForms.ProgressBar;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderGPS3 : ContentPage
    {

        public OrderGPS3(string email, string fullname, string address1, string city, string state, string zip, string phone)
        {

            // InitializeComponent must run first so the named controls exist before their Text is
            // set.
            InitializeComponent();
            this.fullname.Text = fullname;
            this.address1.Text = address1;
            this.city.Text = city;
            this.state.Text = state;
            this.zip.Text = zip;
            this.phone.Text = phone;

        }

        /// <summary>
        /// Each file is read only when the existence check reports a file, so a missing file leaves
        /// that field unchanged. Being async void, this method cannot be awaited by a caller.
        /// </summary>
        private async void loadSavedDetails() {
            String filename = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "splash_fullname.txt");
            if (await OrderGPS3.IsFileExistAsync(filename)) {
                fullname.Text = System.IO.File.ReadAllText(filename);
            }

            filename = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "splash_address.txt");
            if (await OrderGPS3.IsFileExistAsync(filename)) {
                address1.Text = System.IO.File.ReadAllText(filename);
            }

            filename = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "splash_phone.txt");
            if (await OrderGPS3.IsFileExistAsync(filename)) {
                phone.Text = System.IO.File.ReadAllText(filename);
            }
        }

        public static async Task<bool> IsFileExistAsync(string fileName, IFolder rootFolder = null)
        {
            // With no folder given, PCLStorage local storage is used. Any result other than
            // FileExists, such as a folder at that path, gives false.
            if (await (rootFolder ?? FileSystem.Current.LocalStorage).CheckExistsAsync(fileName) == ExistenceCheckResult.FileExists)
            {
                return true;
            }

            return false;
        }

        private async void Back_Clicked(object sender, EventArgs e)
        {
            // Pushes a new page instead of popping, so this page stays on the stack beneath it.
            await Navigation.PushAsync(new OrderGPS());
        }

        private async void Continue_Clicked(object sender, EventArgs e)
        {
            // HomePage receives a NetworkAuthData whose properties are all null.
            NetworkAuthData networkAuth = new NetworkAuthData() { Id = null, Logo = null, Picture = null, Name = null, Foreground=null, Background=null};
            await Navigation.PushAsync(new HomePage(networkAuth));
        }
        private async void Home_Clicked(object sender, EventArgs e)
        {
            NetworkAuthData networkAuth = new NetworkAuthData() { Id = null, Logo = null, Picture = null, Name = null, Foreground=null, Background=null };
            await Navigation.PushAsync(new HomePage(networkAuth));
        }

        private async void Pref_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new OrderGPS2());
        }

    }
}
