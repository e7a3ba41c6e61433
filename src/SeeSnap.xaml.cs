/*
 * A Xamarin.Forms page that gets a photo from the camera or from a platform picker service, runs
 * it through the on-device image classifier, shows it, and publishes the most likely tag through
 * the bound OutputTagsProperty. Both photo handlers set the shared canContinue flag, and
 * Continue_Clicked only moves on to SeeSnap2, carrying that tag, once it is set. The constructor's
 * mode string picks the header image and title. The remaining buttons push other pages.
 */
using System;
using System.IO;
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
        /// <summary>
        /// Set to true by either photo handler before classification runs and never reset, so it
        /// only records that a photo was obtained at some point.
        /// </summary>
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
                // Raising PropertyChanged is what refreshes the bound tag label after each
                // classification.
                OnPropertyChanged(nameof(OutputTagsProperty));
            }
        }

        public SeeSnap(string mode)
        {
            InitializeComponent();
            // The detected tag label binds OutputTagsProperty on this page.
            BindingContext = this;
            viewMode = mode;
            // Only "MyCloset" and "SeeSnap" change the header; any other mode keeps whatever the
            // XAML sets.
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
            // The device must have a camera and support taking photos; otherwise the user gets an
            // alert and nothing else runs.
            if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
            {
                await DisplayAlert("No Camera", "Camera is not available.", "OK");
                return;
            }

            // MaxWidthHeight keeps the photo's aspect ratio while capping its longer side at 2000
            // pixels.
            var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
            {
                SaveToAlbum = true,
                CompressionQuality = 75,
                CustomPhotoSize = 50,
                PhotoSize = PhotoSize.MaxWidthHeight,
                MaxWidthHeight = 2000,
                DefaultCamera = CameraDevice.Rear
            });

            // A null file means the user cancelled the camera, so the flag and the tag stay as
            // they were.
            if (file == null)
                return;
            canContinue = true;

            // The using declaration keeps the stream open until the method ends, after
            // classification has read it.
            using var photoStream = file.GetStream();
            var result = await CrossImageClassifier.Current.ClassifyImage(photoStream);
            // Keeps only the tag with the highest probability; an empty result leaves no tag.
            OutputTagsProperty = result.OrderByDescending(c => c.Probability).FirstOrDefault()?.Tag;
            
            // The image loads the photo from its file, so the MediaFile can be disposed here.
            PhotoImage.Source = ImageSource.FromFile(file.Path);
            file.Dispose();

            
        }

        async void Choose_Photo(object sender, EventArgs e)
        {
            using var imageStream = await DependencyService.Get<IPhotoPickerService>().GetImageStreamAsync();

            // A null stream means nothing was picked.
            if (imageStream == null)
                return;
            // The picked photo is kept in memory: the classifier reads one copy, the image another.
            canContinue = true;
            var picked = new MemoryStream();
            await imageStream.CopyToAsync(picked);
            // After CopyToAsync the position of picked is at its end, so the classifier gets a
            // fresh stream over the same bytes.
            var result = await CrossImageClassifier.Current.ClassifyImage(new MemoryStream(picked.ToArray()));
            OutputTagsProperty = result.OrderByDescending(c => c.Probability).FirstOrDefault()?.Tag;
            // The factory builds a new stream each time the image needs the data, so repeated
            // loads never find a consumed stream.
            PhotoImage.Source = ImageSource.FromStream(() =>
            {
                return new MemoryStream(picked.ToArray());
            });
        }

        void Real_Time(object sender, EventArgs e)
        {
            Navigation.PushAsync(new MyiOsPage());
        }

        async void Continue_Clicked(object sender, EventArgs e)
        {

            // The tag passed on can still be null when the classifier returned no results.
            if (canContinue)
            {
                await Navigation.PushAsync(new SeeSnap2(OutputTagsProperty));
            }
            else
            {
                await DisplayAlert("GarleRo", "Please snap a photo.", "OK");
            }

        }

        async void Home_Clicked(object sender, EventArgs e)
        {
            // Every property is null, so HomePage gets an empty profile.
            NetworkAuthData networkAuth = new NetworkAuthData()
            {
                Logo = null,
                Picture = null,
                Foreground = null,
                Background = null,
                Name = null,
                Id = null
            };
            await Navigation.PushAsync(new HomePage(networkAuth));
        }

        async void Pref_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new CreateAccount());
        }



    }
}
