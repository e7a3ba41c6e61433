/*
 * Runs the app's master-detail shell. Tapping a menu item either swaps the detail pane or pushes a
 * page onto the app's main navigation stack. The back button asks before closing the app. On
 * construction it starts an unawaited load that fetches table records over a shared static
 * HttpClient, reads their Records array from JSON and stores them as a new list on App. The static
 * Get methods return arrays, and the Do methods copy those arrays into App's lists.
 */
using GarleRo.ViewModels;
using GarleRo.Views.Forms;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainHomePage : MasterDetailPage
    {
        public MainHomePage()
        {
            InitializeComponent();
            // InitializeComponent has to run first, since it builds the XAML-declared MasterPage
            // whose ListView is hooked here.
            MasterPage.ListView.ItemTapped += ListView_ItemTapped;
            // Not awaited, so the constructor returns before App._myProducts is filled; until the
            // request finishes, readers see whatever that field held before.
            getMyProducts();
        }
         
        /// <summary>
        /// async void: no caller observes it, so an exception from the request or JSON parsing is
        /// shown here.
        /// </summary>
        private async void getMyProducts()
        {
            try
            {
                await DoProductAsync("members");
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message, "OK");
            }
        }

        void ListView_ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            var item = e.ItemData as ShoppingCart.Models.HomePageMasterMenuItem;

            // Taps on items that are not menu items are ignored, leaving the drawer open and the
            // selection as it is.
            if (item == null) return;

            Page newPage = null;

            switch (item.Id)
            {
                case 1:
                    newPage = new HomeTabbedPage();
                    // Menu item 1 replaces the detail pane, while items 2 to 4, 6 and 7 push onto the
                    // main page's navigation stack.
                    Detail = new NavigationPage(newPage);
                    break;
                case 2:
                    newPage = new Views.AboutUs.AboutUsSimplePage() { Title = item.Title };
                    Application.Current.MainPage.Navigation.PushAsync(newPage);
                    break;
                case 3:
                    newPage = new Views.ContactUs.ContactUsPage() { Title = item.Title };
                    Application.Current.MainPage.Navigation.PushAsync(newPage);
                    break;
                case 4:
                    var navPage = new SimpleSettingsPage() { Title = item.Title };
                    Application.Current.MainPage.Navigation.PushAsync(navPage);
                    break;
                // Item 5 opens nothing; only the drawer close and selection reset after the switch
                // apply.
                case 5:
                    break;
                case 6:
                    // The signed-in user id and email are cleared before the login page is shown.
                    App.CurrentUserId = 0;
                    App.UserEmailId = "";
                    newPage = new SimpleLoginPage() { Title = item.Title };
                    Application.Current.MainPage.Navigation.PushAsync(newPage);
                    break;
                case 7:
                    newPage = new Views.Bookmarks.WishlistPage() { Title = item.Title };
                    Application.Current.MainPage.Navigation.PushAsync(newPage);
                    break;
                // Unknown ids behave the same as item 1.
                default:
                    newPage = new HomeTabbedPage();
                    Detail = new NavigationPage(newPage);
                    break;
            }

            // Runs for every handled menu item, closing the drawer whichever page was chosen.
            IsPresented = false;

            MasterPage.ListView.SelectedItem = null;
        }
        protected override bool OnBackButtonPressed()
        {
            // The dialog is awaited after this method has already returned true, so the back press
            // is always consumed. The app closes only when the user picks Yes.
            Device.BeginInvokeOnMainThread(async () =>
            {
                var result = await DisplayAlert("Alert", "Are you sure you want to close?", "Yes", "No");
                if (result)
                {
                    base.OnBackButtonPressed();
                    // The null-conditional call leaves the app running if no ICloseApplication
                    // implementation is registered.
                    var closer = DependencyService.Get<DependencyServices.ICloseApplication>();
                    closer?.CloseApp();
                }
            });
            return true;
        }

        /// <summary>
        /// With table "members", the request goes to App.BaseUri followed by
        /// Splash/GetTableJSON?table=members.
        /// </summary>
        private async System.Threading.Tasks.Task DoProductAsync(string table)
        {
            // On a non-success status this is empty.
            var ListOfProducts = await GetProductAsync(App.BaseUri + "Splash/GetTableJSON?table=" + table);

            // The list is replaced, not appended to, so each call drops the earlier products.
            App._myProducts = new System.Collections.Generic.List<ProductFF>();

            // Each entry is copied into a fresh ProductFF.
            foreach (var item in ListOfProducts)
            {
                App._myProducts.Add(new ProductFF()
                {
                    Id = item.Id,
                    Brand = item.Brand,
                    Image = item.Image,
                    GPS = item.GPS,
                    Description = item.Description
                });
            }
        }

        /// <summary>
        /// One client is shared by every instance of this page and by both fetch paths.
        /// </summary>
        static HttpClient client = new HttpClient();

        private static async System.Threading.Tasks.Task<ProductFF[]> GetProductAsync(string path)
        {
            // Only replaced when the status is a success; otherwise callers get no entries.
            ProductFF[] products = new ProductFF[0];
            // Network failures throw here and malformed JSON throws from Parse; neither is caught
            // in this method.
            HttpResponseMessage response = await client.GetAsync(path);
            if (response.IsSuccessStatusCode)
            {
                dynamic json = JObject.Parse(await response.Content.ReadAsStringAsync());

                // The response must be an object with a Records array; for example, three records
                // give an array of length 3, filled at indexes 0 to 2.
                products = new ProductFF[json.Records.Count];

                int index = 0;
                foreach (var item in json.Records)
                {
                    products[index] = new ProductFF();
                    products[index].Id = Convert.ToInt32(item.id);
                    // Brand and GPS are not read from the record and get fixed values, while the
                    // record's name becomes the Description.
                    products[index].Brand = "";
                    products[index].Image = Convert.ToString(item.image_url);
                    products[index].GPS = 0;
                    products[index].Description = Convert.ToString(item.name);
                    index++;
                }
            }
            return products;
        }

        /// <summary>
        /// Uses the same fetch-and-replace pattern as DoProductAsync, but against the SQL endpoint
        /// and into App._myGPSProducts.
        /// </summary>
        private async System.Threading.Tasks.Task DoGPSAsync(string table)
        {
            var ListOfProducts = await GetGPSAsync(App.BaseUri + "SQL/GetTableJSON?table=" + table);

            App._myGPSProducts = new System.Collections.Generic.List<GPSModel>();

            foreach (var item in ListOfProducts)
            {
                App._myGPSProducts.Add(new GPSModel()
                {
                    Id = item.Id,
                    UserId = item.UserId,
                    ProductId = item.ProductId,
                    Location = item.Location,
                    IconId = item.IconId,
                    Battery = item.Battery
                });
            }
        }

        private static async System.Threading.Tasks.Task<GPSModel[]> GetGPSAsync(string path)
        {
            GPSModel[] products = new GPSModel[0];
            HttpResponseMessage response = await client.GetAsync(path);
            if (response.IsSuccessStatusCode)
            {
                dynamic json = JObject.Parse(await response.Content.ReadAsStringAsync());

                // Each record supplies id, user_id, product_id, location, icon_id and battery; the
                // numeric fields go through Convert.ToInt32.
                products = new GPSModel[json.Records.Count];

                int index = 0;
                foreach (var item in json.Records)
                {
                    products[index] = new GPSModel();

                    products[index].Id = Convert.ToInt32(item.id);
                    products[index].UserId = Convert.ToInt32(item.user_id);
                    products[index].ProductId = Convert.ToInt32(item.product_id);
                    products[index].Location = Convert.ToString(item.location);
                    products[index].IconId = Convert.ToInt32(item.icon_id);
                    products[index].Battery = Convert.ToInt32(item.battery);

                    index++;
                }
            }
            return products;
        }
    }
}
