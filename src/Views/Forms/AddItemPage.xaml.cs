/*
 * Lets the user take or pick a photo, show it in PhotoImage, record its path in App._myImage and
 * upload the file to the server. Both handlers follow the same path: they get a MediaFile from the
 * media plugin, return quietly on cancel, show the photo and store its path, post the file as the
 * form field "file", and dispose the MediaFile. An upload failure, whether thrown or a non-success
 * response, ends in an error alert and does not leave the handler. The constructor binds the page
 * to an AddItemPageViewModel over a data service chosen by App.MockDataService.
 */
using System;

using GarleRo.DataService;
using GarleRo.ViewModels.Forms;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Plugin.Media;
using Plugin.Media.Abstractions;
using RestSharp;
using System.IO;
using System.Net.Http;

namespace GarleRo.Views.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddItemPage : ContentPage
    {
        public AddItemPage()
        {
            InitializeComponent();
            // The mock locator is used when App.MockDataService is true, otherwise the live one.
            IUserDataService data = App.MockDataService ? MockDataService.TypeLocator.Resolve<IUserDataService>() : DataService.TypeLocator.Resolve<IUserDataService>();
            BindingContext = new AddItemPageViewModel(data);
        }
        async void Take_Photo(object sender, EventArgs e)
        {
            // The alert shows when either check fails, so a device whose camera cannot take photos
            // also gets it.
            if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
            {
                await DisplayAlert("No Camera", "Camera is not available.", "OK");
                return;
            }
            // The photo's longer side is limited to 2000 pixels, at quality 75, from the rear
            // camera, and a copy is saved to the album.
            MediaFile photo = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
            {

                SaveToAlbum = true,
                CompressionQuality = 75,
                CustomPhotoSize = 50,
                PhotoSize = PhotoSize.MaxWidthHeight,
                MaxWidthHeight = 2000,
                DefaultCamera = CameraDevice.Rear
            });
            // A null result means the user cancelled, so nothing is shown or uploaded.
            if (photo == null) return;
            // The path is stored before the upload, so it stays set even when the upload fails.
            App._myImage = photo.Path;
            // The image control loads the photo from its file each time, so the MediaFile can be
            // disposed below.
            PhotoImage.Source = ImageSource.FromFile(photo.Path);

            try
            {
                RestClient client = new RestClient(App.BaseUri + "api/Upload/user/PostUserImage");
                client.Timeout = -1;
                RestRequest request = new RestRequest(Method.POST);
                request.AddHeader("Cookie", "ARRAffinity=<affinity-cookie>; ARRAffinitySameSite=<affinity-cookie>");
                request.AddFile("file", photo.Path);
                IRestResponse response = await client.ExecuteAsync(request);
                // Turning a non-success response into an exception lets one catch alert for both
                // transport errors and server rejections; the message falls back to the status
                // description when there is no error message.
                if (!response.IsSuccessful)
                    throw new HttpRequestException(response.ErrorMessage ?? response.StatusDescription);
            }
            catch (Exception er)
            {
                await DisplayAlert("Error", er.Message, "OK");
            }

            // Reached after either a finished upload or its error alert.
            photo.Dispose();
        }
        async void Choose_Photo(object sender, EventArgs e)
        {
            // The picked photo is scaled to the plugin's small size before it is shown and
            // uploaded.
            MediaFile photo = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions
            {
                PhotoSize = PhotoSize.Small
            });
            if (photo == null) return;
            PhotoImage.Source = ImageSource.FromFile(photo.Path);
            App._myImage = photo.Path;
            try
            {
                RestClient client = new RestClient(App.BaseUri + "api/Upload/user/PostUserImage");
                client.Timeout = -1;
                var request = new RestRequest(Method.POST);
                request.AddHeader("Cookie", "ARRAffinity=<affinity-cookie>; ARRAffinitySameSite=<affinity-cookie>");
                request.AddFile("file", photo.Path);

                IRestResponse response = await client.ExecuteAsync(request);
                if (!response.IsSuccessful)
                    throw new HttpRequestException(response.ErrorMessage ?? response.StatusDescription);
            }
            catch (Exception er)
            {
                await DisplayAlert("Error", er.Message, "OK");
            }

            photo.Dispose();
        }

    }
}
