/*
 * Shows one closet product on a page whose control template adds a title bar with a back button,
 * with a view model built from catalog, cart and wishlist services that are taken from the mock or
 * the real locator according to App.MockDataService. The camera and gallery handlers take or pick
 * a photo, store its path in App._myImage, show it at once in Rotator and upload the file. After a
 * successful upload they call UpdatePhotoClicked, which posts only the file name and the member ID
 * as a JSON record, then opens a progress popup. OnSizeAllocated switches the rotator template
 * between landscape and portrait.
 */
using Rg.Plugins.Popup.Extensions;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using GarleRo.Controls;
using GarleRo.DataService;
using GarleRo.MockDataService;
using GarleRo.ShoppingCart.Models;
using GarleRo.Views.Detail;
using Newtonsoft.Json;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using System.Text;
using RestSharp;
using System.IO;
using Method = RestSharp.Method;


namespace GarleRo.Views.Detail
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClosetDetailPage : ContentPage
    {
        /// <summary>
        /// Set from the selected product's ID and later sent as the Id of the photo update record.
        /// </summary>
        public int memberID;
        public ClosetDetailPage(Product selectedProduct)
        {
            InitializeComponent();
            // The template is built before BindingContext is assigned; its back button binds
            // through this page, so the binding still resolves once the view model is set below.
            ControlTemplate = new ControlTemplate(LoadDataTemplate);
            Console.WriteLine("Selected Product Name: " + selectedProduct.Name.ToString());
            Console.WriteLine("Selected Product ID: " + selectedProduct.ID);
            memberID = selectedProduct.ID;
            var closetDataService = App.MockDataService ? GarleRo.MockDataService.TypeLocator.Resolve<IClosetCatalogDataService>() : GarleRo.DataService.TypeLocator.Resolve<IClosetCatalogDataService>();
            var closetCartDataService = App.MockDataService ? GarleRo.MockDataService.TypeLocator.Resolve<IClosetCartDataService>() : GarleRo.DataService.TypeLocator.Resolve<IClosetCartDataService>();
            var wishListDataService = App.MockDataService ? GarleRo.MockDataService.TypeLocator.Resolve<IWishlistDataService>() : GarleRo.DataService.TypeLocator.Resolve<IWishlistDataService>();
            BindingContext = new ViewModels.Detail.ClosetDetailPageViewModel(closetDataService, closetCartDataService, wishListDataService, selectedProduct);
            
        }

        /// <summary>
        /// Checks the camera first, unlike Choose_Photo; the rest of the flow is the same.
        /// </summary>
        async void Take_Photo(System.Object sender, System.EventArgs e)
        {
            if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
            {
                await DisplayAlert("No Camera", "Camera is not available.", "OK");
                return;
            }

            // A null result means no photo was returned, and the handler stops before touching
            // App._myImage or Rotator.
            MediaFile file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
            {
                DefaultCamera = CameraDevice.Rear,
                CustomPhotoSize = 50,
                PhotoSize = PhotoSize.MaxWidthHeight,
                MaxWidthHeight = 2000,
                SaveToAlbum = true,
                CompressionQuality = 75
            }); 
            if (file == null)
                return;
            // App._myImage is static shared state, and UpdatePhotoClicked reads it back rather
            // than getting the path as an argument.
            App._myImage = file.Path;

            var rotatorListClosetCatalog = new List<RotatorModel>
            {
                new RotatorModel (App._myImage)
            };

            // Replacing ItemsSource with a one-item list shows the new photo right away, before
            // the upload finishes or even if it fails.
            Rotator.ItemsSource = rotatorListClosetCatalog;

            try
            {
                var client = new RestClient(App.BaseUri + "api/Upload/user/PostUserImage");
                // A timeout of -1 lets the upload wait with no time limit; the page stays
                // responsive while it runs.
                client.Timeout = -1;
                var request = new RestRequest(Method.POST);
                request.AddHeader("Cookie", "ARRAffinity=<affinity-cookie>; ARRAffinitySameSite=<affinity-cookie>");
                request.AddFile("file", file.Path);
                IRestResponse response = await client.ExecuteAsync(request);
                // Here a failed response does not throw by itself, so it is turned into an
                // exception. ErrorMessage covers transport failures, and StatusDescription covers
                // a server reply such as a 500.
                if (!response.IsSuccessful)
                    throw new HttpRequestException(response.ErrorMessage ?? response.StatusDescription);
                // Not awaited, because it returns void; it shows its own errors, so a failure
                // there never reaches the catch below.
                UpdatePhotoClicked();
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message, "OK");
            }
            // Disposal runs even after a failed upload; the photo update only follows a successful one.
            file.Dispose();
        }

        /// <summary>
        /// Picks from the gallery at PhotoSize.Small, then follows the same preview, upload and
        /// update steps as Take_Photo.
        /// </summary>
        async void Choose_Photo(System.Object sender, System.EventArgs e)
        {
            
            MediaFile file = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions
            {
                PhotoSize = PhotoSize.Small
            });

            if (file == null)
                return;
            App._myImage = file.Path;

            var rotatorListClosetCatalog = new List<RotatorModel>
            {
                new RotatorModel (App._myImage)
            };

            Rotator.ItemsSource = rotatorListClosetCatalog;

            try
            {
                var client = new RestClient(App.BaseUri + "api/Upload/user/PostUserImage");
                client.Timeout = -1;
                var request = new RestRequest(Method.POST);
                request.AddHeader("Cookie", "ARRAffinity=<affinity-cookie>; ARRAffinitySameSite=<affinity-cookie>");
                request.AddFile("file", file.Path);
                IRestResponse response = await client.ExecuteAsync(request);
                if (!response.IsSuccessful)
                    throw new HttpRequestException(response.ErrorMessage ?? response.StatusDescription);
                UpdatePhotoClicked();
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message, "OK");
            }
            file.Dispose();
        }


        /// <summary>
        /// Runs only after an upload has succeeded. The popup opens only when UpdatePhotoAsync
        /// completes without throwing, and any exception, including a non-success status, ends up
        /// in the alert.
        /// </summary>
        private async void UpdatePhotoClicked()
        {
            
            try
            {
                if (App._myImage != "")
                {
                    // Only the file name is sent: a path such as /storage/DCIM/IMG_1.jpg becomes
                    // IMG_1.jpg.
                    string imageName = Path.GetFileName(App._myImage);
                    await UpdatePhotoAsync(memberID, imageName);
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new ProgressBarPopup());
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert("Alert", "Take a photo of the member to continue.", "OK");
                }
            }
            catch (Exception ex)
            {
                await App.Current.MainPage.DisplayAlert("Error", ex.Message, "OK");
            }
        }

        /// <summary>
        /// Builds a ProductFF that carries the given id, the image name and the current user, with
        /// fixed values in every other field. It posts it as UTF-8 JSON and throws on any non-2xx
        /// status.
        /// </summary>
        private static async Task UpdatePhotoAsync(int id, string image)
        {
            using var httpClient = new HttpClient();
            // The relative path in PostAsync resolves against this address, so App.BaseUri is
            // expected to end in '/'. The RestSharp URLs above are formed by plain concatenation
            // on the same assumption.
            httpClient.BaseAddress = new Uri(App.BaseUri);
            httpClient.DefaultRequestHeaders.Accept.Clear();
            httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

            // Convert Product to json
            var product = new ProductFF()
            {
                Id = id,
                Type = "1",
                Brand = "1",
                Title = "null",
                Description = "null",
                Store = "1",
                Price = 100.0,
                Discount = .3,
                Image = image,
                Color = "5",
                UserId = App.CurrentUserId,
        };

            // Serialization runs on a thread-pool thread; the resulting string is the request
            // body.
            var json = await Task.Run(() => JsonConvert.SerializeObject(product));
            var httpContent = new StringContent(json, Encoding.UTF8, "application/json");

            // Do the actual request and await the response
            var httpResponse = await httpClient.PostAsync("Splash/UpdatePhoto", httpContent);
            // Throws HttpRequestException on a non-success status, which UpdatePhotoClicked
            // catches and shows.
            httpResponse.EnsureSuccessStatusCode();
            // If the response contains content we want to read it!
            if (httpResponse.Content != null)
            {
                var responseContent = await httpResponse.Content.ReadAsStringAsync();

            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Width must be strictly greater: 800x400 picks LandscapeTemplate, while a square
            // 500x500 falls to PortraitTemplate.
            if (width > height)
            {
                Rotator.ItemTemplate = (DataTemplate)Resources["LandscapeTemplate"];
            }
            else //Portrait
            {
                Rotator.ItemTemplate = (DataTemplate)Resources["PortraitTemplate"];
            }
        }

        #region private methods

        /// <summary>
        /// Builds the page chrome: a TitleView holding the back button, stacked above a
        /// ContentPresenter where the page's own XAML content is placed, with no gap between them.
        /// </summary>
        private object LoadDataTemplate()
        {
            // Back button
            var backButton = new Syncfusion.XForms.Buttons.SfButton()
            {
                StyleId = "backButton",
                CornerRadius = 4,
                Style = (Style)Application.Current.Resources["IconButtonStyle"],
                Text = (string)Application.Current.Resources["Back"]
            };
            backButton.SetBinding(Syncfusion.XForms.Buttons.SfButton.CommandProperty, new Binding(path: "BindingContext.BackButtonCommand", source: this));
            // The button passes itself to BackButtonCommand, so the command receives the control
            // that was tapped.
            backButton.CommandParameter = backButton;

            var titleView = new TitleView()
            {
                Title = "My Membership",
                LeadingView = backButton
            };

            return new StackLayout()
            {
                Children = {
                         titleView,
                        new ContentPresenter()
                    },
                Spacing = 0
            };
        }

        #endregion
    }
}
