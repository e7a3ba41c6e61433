using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.ProgressBar;
using Newtonsoft.Json.Linq;
using Xam.Plugins.OnDeviceCustomVision;
using Plugin.Media;
using Plugin.Media.Abstractions;

namespace GarleRo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeeSnap : ContentPage
    {
        bool canContinue;
        public string viewMode;
        private string outputTagsProperty;
        public string OutputTagsProperty
        {
            get
            {
                return outputTagsProperty;
            }
            set
            {
                outputTagsProperty = value;
                // Raises change notification so bindings on OutputTagsProperty, such as the label
                // in the XAML, pick up the new tag.
                OnPropertyChanged(nameof(OutputTagsProperty));
            }
        }

        public SeeSnap(string mode)
        {
            InitializeComponent();
            // The detected tag label binds OutputTagsProperty on this page.
            BindingContext = this;
            viewMode = mode;
            // Only "MyCloset" and "SeeSnap" change the header; any other mode keeps the image and
            // title set in the XAML.
            switch (viewMode)
            {
                case "MyCloset":
                    imgTitle.Source = "im1";
                    lblTitle.Text = "My Closet";
                    break;
                case "SeeSnap":
                    imgTitle.Source = "im2";
                    lblTitle.Text = "See and Snap";
                    break;
                default:
                    break;
            }
        }

        async void Take_Photo(object sender, EventArgs e)
        {
            if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
            {
                await DisplayAlert("No Camera", "Camera is not available.", "OK");
                return;
            }

            var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
            {
                SaveToAlbum = true,
                CompressionQuality = 75,
                CustomPhotoSize = 50,
                PhotoSize = PhotoSize.MaxWidthHeight,
                MaxWidthHeight = 2000,
                DefaultCamera = CameraDevice.Rear
            });

            // A null file means the user left the camera without taking a photo, so nothing
            // changes.
            if (file == null)
                return;
            // Set before classification, so Continue is allowed once a photo exists even if
            // classification has not finished.
            canContinue = true;

            var result = await CrossImageClassifier.Current.ClassifyImage(file.GetStream());
            // Keeps only the tag with the highest probability. An empty result makes First throw.
            OutputTagsProperty = result.OrderByDescending(c => c.Probability).First().Tag;
            
            // The stream for the classifier is taken before this point because the factory
            // disposes the MediaFile once it has handed its stream to the image.
            PhotoImage.Source = ImageSource.FromStream(() =>
            {
                var s = file.GetStream();
                file.Dispose();
                return s;
            });

            
        }

        async void Choose_Photo(object sender, EventArgs e)
        {
            var imageStream = await DependencyService.Get<IPhotoPickerService>().GetImageStreamAsync();

            if (imageStream == null)
                return;
            // Picking a photo does not run the classifier, so OutputTagsProperty keeps whatever
            // value it already held.
            canContinue = true;
            PhotoImage.Source = ImageSource.FromStream(() =>
            {
                return imageStream;
            });
        }

        void Real_Time(object sender, EventArgs e)
        {
            Navigation.PushAsync(new MyiOsPage());
        }

        async void Continue_Clicked(object sender, EventArgs e)
        {

            if (canContinue)
            {
                // The next page receives only the single top tag, not the full list of results.
                await Navigation.PushAsync(new SeeSnap2(OutputTagsProperty));
            }
            else
            {
                await DisplayAlert("GarleRo", "Please snap a photo.", "OK");
            }

        }

        async void Home_Clicked(object sender, EventArgs e)
        {
            // HomePage is opened with a NetworkAuthData whose fields are all null.
            NetworkAuthData test = new NetworkAuthData()
            {
                Logo = null,
                Picture = null,
                Foreground = null,
                Background = null,
                Name = null,
                Id = null
            };
            await Navigation.PushAsync(new HomePage(test));
        }

        async void Pref_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new CreateAccount());
        }



    }
}
