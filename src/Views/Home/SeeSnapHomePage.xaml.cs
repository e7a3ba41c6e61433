/*
 * Shows a season-pass page. For user ids 1 to 4 it offers a scanner that turns a scanned
 * comma-separated code into member photo URLs; for any other id it shows a banner and that user's
 * own member code. The constructor sets the scanner delays, loads the beep sound, picks the layout
 * by user id, then starts GetMyMembers without awaiting it. GetMembersAsync fills the shared
 * qrCode list, publishes the joined codes to App._myCode and memberCode, and returns the mapped
 * products, which GetMyMembers stores in MyMembers. scanView_OnScanResult clears ImageCollection,
 * beeps and rebuilds the photo list from the scanned text.
 */
using GarleRo.Entities;
using GarleRo.ShoppingCart.Models;
using Newtonsoft.Json;
using Plugin.SimpleAudioPlayer;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing;

namespace GarleRo.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeeSnapHomePage : ContentPage
    {
        /// <summary>
        /// Backing field for OutputTagsProperty; its setter raises a change notification on every
        /// assignment, even when the value is the same.
        /// </summary>
        private string outputTagsProperty;
        public string OutputTagsProperty
        {
            get
            {
                return outputTagsProperty;    // getter
            }
            set
            {
                outputTagsProperty = value;    // setter
                OnPropertyChanged("OutputTagsProperty");
            }
        }
        ISimpleAudioPlayer _simpleAudioPlayer;
        private readonly HttpClient httpClient = new HttpClient();
        /// <summary>
        /// Image codes built by GetMembersAsync, one per product in list order; the list is cleared
        /// at the start of each call.
        /// </summary>
        public List<string> qrCode = new List<string>();
        private List<RotatorModel> imageCollection = new List<RotatorModel>();
        ObservableCollection<Product> myMembers;

        public SeeSnapHomePage()
        {
            InitializeComponent();
            scanView.Options.DelayBetweenAnalyzingFrames = 5;
            scanView.Options.DelayBetweenContinuousScans = 5;
            _simpleAudioPlayer = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
            var soundFile = GetType().Assembly.GetManifestResourceStream("GarleRo.Sounds.beep.mp3");
            _simpleAudioPlayer.Load(soundFile);

            HeaderView.Title = "Season Pass";
            // Ids 1 through 4 get the scanner layout; every other id gets the banner and member
            // code.
            if (App.CurrentUserId == 1 || App.CurrentUserId == 2 || App.CurrentUserId == 3 || App.CurrentUserId == 4)
            {
                Banner.IsVisible = false;
                memberCode.IsVisible = false;
                adminPhoto.IsVisible = true;
                adminScanner.IsVisible = true;
            }
            else
            {
                Banner.IsVisible = true;
                memberCode.IsVisible = true;
                adminPhoto.IsVisible = false;
                adminScanner.IsVisible = false;
            }
            // Not awaited, so the load finishes after the constructor returns, and any failure
            // appears as an alert from GetMyMembers.
            GetMyMembers();
        }

        private async void GetMyMembers()
        {
            List<Product> myMember;
            try
            {
                myMember = new List<Product>(await GetMembersAsync());
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message, "OK");
                return;
            }
            // A null or empty result leaves MyMembers unchanged, which is null if no earlier load
            // succeeded.
            if (myMember != null && myMember.Count > 0)
            {
                MyMembers = new ObservableCollection<Product>(myMember);
            }
        }

        public ObservableCollection<Product> MyMembers
        {
            get
            {
                return myMembers;
            }
            set
            {
                // Reassigning the same instance skips the change notification.
                if (myMembers == value)
                    return;

                myMembers = value;
                OnPropertyChanged("MyMembers");
            }
        }

        public async Task<List<Product>> GetMembersAsync()
        {
            List<Product> Products = new List<Product>();
            qrCode.Clear();
            try
            {
                var builder = new UriBuilder(App.BaseUri + "api/Member?user=" + App.CurrentUserId);

                var response = await httpClient.GetAsync(builder.ToString());
                if (response.IsSuccessStatusCode)
                {
                    string json = response.Content.ReadAsStringAsync().Result;
                    if (json != null)
                    {
                        var products = JsonConvert.DeserializeObject<List<ProductEntity>>(json);
                        if (products != null)
                        {
                            // Uses AutoMapper's static Mapper, so a ProductEntity to Product map
                            // must be configured before this runs.
                            Products = AutoMapper.Mapper.Map<List<ProductEntity>, List<Product>>(products);

                            for (int i = 0; i < Products.Count; i++)
                            {
                                // Each product needs at least one preview image; an empty
                                // PreviewImages list throws, and the exception reaches
                                // GetMyMembers as an alert.
                                if (Products[i].PreviewImages[0].Image != null)
                                {
                                    string profilePic = Products[i].PreviewImages[0].Image;
                                    // Keeps everything after the first 44 characters; a
                                    // 50-character string yields its last 6, while a non-null
                                    // string shorter than 44 makes Substring throw.
                                    string pic = profilePic.Substring(44, profilePic.Length - 44);
                                    qrCode.Add(pic);
                                }
                                else
                                {
                                    qrCode.Add("splash-profile.png");
                                }
                            }
                        }
                        // Codes are joined with commas, for example "a.png,b.png"; if
                        // deserializing gives null, qrCode stays empty and an empty string is
                        // published.
                        App._myCode = string.Join(",", qrCode);

                        memberCode.Text = string.Join(",", qrCode);
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Products;
        }

        private async void Home_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new MainHomePage());
        }

        public void scanView_OnScanResult(Result result)
        {
            // Marshals the scan result to the main thread before touching the list and the photo
            // control.
            Device.BeginInvokeOnMainThread(async () =>
            {
                ImageCollection.Clear();
                _simpleAudioPlayer.Play();
                string splitVisitCode = result.Text;
                // Splitting on commas reverses the join in GetMembersAsync: "a.png,b.png" yields
                // two RotatorModel entries under UserImages/.
                string[] splitQRCode = splitVisitCode.Split(',');
                foreach (string code in splitQRCode)
                {
                    ImageCollection.Add(new RotatorModel(App.BaseUri + "UserImages/" + code));
                }
                // ToList gives the control a new list on each scan, separate from ImageCollection.
                memberPhotos.ItemsSource = ImageCollection.ToList();
            });
        }

        /// <summary>
        /// Holds one photo URL for a memberPhotos item.
        /// </summary>
        public class RotatorModel
        {
            public RotatorModel(string imageString)
            {
                this.Image = imageString;
            }
            string _image;
            public string Image
            {
                get { return _image; }
                set
                {
                    _image = value;
                }
            }
        }

        public List<RotatorModel> ImageCollection
        {
            get
            {
                return imageCollection;    // getter
            }
            set
            {
                imageCollection = value;    // setter
            }
        }

        protected override void OnDisappearing()
        {
            // Stops scanning when the page leaves the screen.
            scanView.IsScanning = false;
            base.OnDisappearing();
        }
    }
}
