/*
 * Acts as the home screen, bound to the sign-in data passed in. On construction it fetches four
 * menu captions and the product list from the server's GetTableJSON endpoint through one shared
 * HttpClient. Captions go into the Menu1 to Menu4 labels and products into App._myProducts. Tap
 * handlers set App._viewMode before pushing the matching page, so later pages can read which entry
 * was chosen. Logout signs out of Facebook or Google according to the bound Name, then pops the
 * modal page.
 */
using GarleRo.Views.Home;
using Newtonsoft.Json.Linq;
using PCLStorage;
using Plugin.FacebookClient;
using Plugin.GoogleClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GarleRo
{
    public partial class HomePage : ContentPage
    {
        /// <summary>
        /// Static, so every HomePage instance shares this one client.
        /// </summary>
        static HttpClient client = new HttpClient();
        private IOAuth2Service oAuth2Service;

        public HomePage(NetworkAuthData networkAuthData)
        {
            // Logout_Clicked reads this context back to decide which provider to sign out of.
            this.BindingContext = networkAuthData;

            InitializeComponent();
            // Both loaders are async void and are not awaited: the constructor returns before
            // captions or products arrive, so each loader shows its own failure.
            getMenuCaptions();
            getMyProducts();
        }

        private async void getMyProducts()
        {
            try
            {
                await DoProductAsync("view_products");
            }
            catch (Exception ex)
            {
                // Network, JSON and label errors all land here, and the exception message is shown
                // as it is.
                await DisplayAlert("Error", ex.Message, "OK");
            }
        }

        private async void getMenuCaptions()
        {
            try
            {
                await DoDataAsync("menus");
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message, "OK");
            }

            // Runs whether or not caption loading succeeded, because the catch above does not
            // return.
            await IsFileExistAsync(Path.Combine(
                                   Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                                    "splash_email.txt"));
            
        }

        /// <summary>
        /// Checks through PCLStorage, using the app's local storage folder when no folder is given.
        /// Only ExistenceCheckResult.FileExists gives true, so a missing entry or a folder of that
        /// name gives false.
        /// </summary>
        public static async Task<bool> IsFileExistAsync(string fileName, IFolder rootFolder = null)
        {
            
            ExistenceCheckResult result = await (rootFolder ?? FileSystem.Current.LocalStorage).CheckExistsAsync(fileName);
            if(result == ExistenceCheckResult.FileExists)
            {
                return true;
            }
            return false;
        }

        private void BuyNowTapped(object sender, EventArgs e)
        {
            Navigation.PushAsync(new ShopPage());
        }

        private void MyClosetTapped(object sender, EventArgs e)
        {
            // Set before navigating so that pages reading the shared App._viewMode see this entry.
            App._viewMode = "MyCloset";
            Navigation.PushAsync(new SeeSnap3("MyCloset","*"));
        }

        private void SeeSnapTapped(object sender, EventArgs e)
        {
            App._viewMode = "SeeSnap";
            Navigation.PushAsync(new SeeSnap("SeeSnap"));
        }

        private void ShopRegisterTapped(object sender, EventArgs e)
        {
            App._viewMode = "ShopRegister";
            Navigation.PushAsync(new SeeSnap3("ShopRegister","*"));
        }

        private void OrderGPSTapped(object sender, EventArgs e)
        {
            App._viewMode = "OrderGPS";
            Navigation.PushAsync(new OrderGPS());
        }

        private void FindFashionTapped(object sender, EventArgs e)
        {
            App._viewMode = "FindFashion";
            Navigation.PushAsync(new SeeSnap3("FindFashion","*"));
        }

        private async void Logout_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The as-cast gives null for any other context type, and then nothing happens: no
                // sign-out and no pop.
                NetworkAuthData networkAuthDataObj = this.BindingContext as NetworkAuthData;

                if (networkAuthDataObj != null)
                {
                    // Providers are matched by exact name, so any other Name skips provider logout
                    // and only pops the modal.
                    if (networkAuthDataObj.Name == "Facebook")
                        CrossFacebookClient.Current.Logout();

                    if (networkAuthDataObj.Name == "Google")
                        CrossGoogleClient.Current.Logout();

                    await Navigation.PopModalAsync();
                }

            }
            catch (Exception exc)
            {
                // Any failure while signing out or popping falls back to pushing MainPage with the
                // oAuth2Service field.
                await Navigation.PushAsync(new MainPage(oAuth2Service));
            }
        }


        private async void Home_Clicked(object sender, EventArgs e)
        {
            // Unlike MyClosetTapped, this does not set App._viewMode, so that field keeps whatever
            // value earlier navigation left.
            await Navigation.PushAsync(new SeeSnap3("MyCloset","*"));
        }

        private async Task DoDataAsync(string table)
        {
            // The table name is appended without URL encoding; for example, "menus" gives BaseUri
            // + "SQL/GetTableJSON?table=menus".
            String myPath = App.BaseUri + "SQL/GetTableJSON?" +
                            "table=" + table;

            HomePageMenu homepage = await GetDataAsync(myPath);

            Menu1.Text = homepage.Caption1;
            Menu2.Text = homepage.Caption2;
            Menu3.Text = homepage.Caption3;
            Menu4.Text = homepage.Caption4;
        }

        private static async Task<HomePageMenu> GetDataAsync(string path)
        {
            // Returned unfilled when the status isn't a success, so the labels get null captions
            // instead of an exception.
            HomePageMenu homepage = new HomePageMenu();
            HttpResponseMessage response = await client.GetAsync(path);

            if (response.IsSuccessStatusCode)
            {
                string result = await response.Content.ReadAsStringAsync();

                JObject json = JObject.Parse(result);
                // Captions map by position, Records[0] through Records[3] to Menu1 through Menu4.
                // With fewer records, SelectToken gives null and Convert.ToString turns that into
                // an empty string.
                homepage.Caption1 = Convert.ToString(json.SelectToken("Records[0].menu_caption"));
                homepage.Caption2 = Convert.ToString(json.SelectToken("Records[1].menu_caption"));
                homepage.Caption3 = Convert.ToString(json.SelectToken("Records[2].menu_caption"));
                homepage.Caption4 = Convert.ToString(json.SelectToken("Records[3].menu_caption"));
            }
            return homepage;
        }

        private async Task DoProductAsync(string table)
        {
            String myPath = App.BaseUri + "SQL/GetTableJSON?" +
                            "table=" + table;

            var myProducts = await GetProductAsync(myPath);

            // A fresh list on each load keeps earlier results from piling up. An empty array from
            // a failed request leaves it empty.
            App._myProducts = new List<ProductFF>();
            foreach (var product in myProducts)
            {
                // Copies each fetched product into a new ProductFF.
                App._myProducts.Add(new ProductFF
                {
                    Id = product.Id,
                    Brand = product.Brand,
                    Image = product.Image,
                    GPS = product.GPS,
                    Description = product.Description
                });
            }
        }

        private static async Task<ProductFF[]> GetProductAsync(string path)
        {
            // Returned empty on a non-success status, so the loop in DoProductAsync adds nothing.
            var products = new ProductFF[0];
            HttpResponseMessage response = await client.GetAsync(path);

            if (response.IsSuccessStatusCode)
            {
                string result = await response.Content.ReadAsStringAsync();

                JObject json = JObject.Parse(result);
                // If "Records" is absent, SelectToken returns null and Count() throws. That
                // exception reaches the alert in getMyProducts.
                int arrayCount = json.SelectToken("Records").Count();
                products = new ProductFF[arrayCount];
                int count = 0;
                foreach (var obj in json.SelectToken("Records"))
                {
                    products[count] = new ProductFF();
                    // A missing id becomes 0, because Convert.ToInt32 maps null to 0.
                    products[count].Id = Convert.ToInt32(obj.SelectToken("id"));
                    products[count].Brand = Convert.ToString(obj.SelectToken("brand"));
                    products[count].Image = Convert.ToString(obj.SelectToken("image_url"));
                    // A missing gps_id and an explicit JSON null both give GPS 0.
                    if (obj.SelectToken("gps_id") != null && obj.SelectToken("gps_id").Type != JTokenType.Null)
                    {
                        products[count].GPS = Convert.ToInt32(obj.SelectToken("gps_id"));
                    }
                    else
                    {
                        products[count].GPS = 0;
                    }
                    products[count].Description = Convert.ToString(obj.SelectToken("description"));
                    count++;
                }
            }
            return products;
        }
    }
}
