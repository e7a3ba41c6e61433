/*
 * Backs the add-item form with bindable text fields and three fixed pick lists, and turns the add
 * and cancel commands into navigation or an HTTP post. The constructor wires both commands and
 * fills the product-type, tracker and privacy lists before any binding reads them. Adding posts
 * only when Title is non-empty and App._myImage differs from the empty string. It sends the image
 * file name, title and description, with the remaining product fields fixed, and then pushes a
 * progress popup. Any exception on that path is shown as an alert with its message.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using GarleRo.Commands;
using GarleRo.DataService;
using GarleRo.Views.Home;
using MvvmHelpers;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace GarleRo.ViewModels.Forms
{
    /// <summary>
    /// Preserve(AllMembers) keeps the linker from stripping members that are reached only through
    /// data binding.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class AddItemPageViewModel : ShopBaseViewModel
    {
        /// <summary>
        /// ProductType, GPSTracker and Privacy share one shape, an integer ID plus a display Name.
        /// None raise change notification, so editing an item after it is shown does not refresh
        /// the view.
        /// </summary>
        public class ProductType
        {
            private int id;
            public int ID 
            {
                get { return id; }
                set { id = value; }
            }

            private string name;
            public string Name 
            {
                get { return name; }
                set { name = value; } 
            }
        }

        public class GPSTracker
        {
            private int id;
            public int ID 
            {
                get { return id; }
                set { id = value; }
            }

            private string name;
            public string Name 
            {
                get { return name; }
                set { name = value; } 
            }
        }

        public class Privacy
        {
            private int id;
            public int ID 
            {
                get { return id; }
                set { id = value; }
            }

            private string name;
            public string Name 
            {
                get { return name; }
                set { name = value; } 
            }
        }

        private string myImage;
        private string title;
        private string description;
        private string location;
        private string price;
        private readonly IUserDataService userDataService;
        private ObservableCollection<ProductType> productTypeCollection;
        private ObservableCollection<GPSTracker> gpsTrackerCollection;
        private ObservableCollection<Privacy> privacyCollection;

        /// <summary>
        /// Each list is filled here, so every picker starts with the same entries, with IDs
        /// counting from 1 in insertion order. Setting MyImage last goes through its setter and
        /// raises a change notification for "sp5.png".
        /// </summary>
        public AddItemPageViewModel(IUserDataService userDataService)
        {
            this.userDataService = userDataService;
            CancelCommand = new DelegateCommand(CancelClicked);
            AddItemCommand = new DelegateCommand(AddItemClicked);

            productTypeCollection = new ObservableCollection<ProductType>();
            productTypeCollection.Add(new ProductType() { ID = 1, Name = "Handbag" });
            productTypeCollection.Add(new ProductType() { ID = 2, Name = "Watch" });
            productTypeCollection.Add(new ProductType() { ID = 3, Name = "Sunglasses" });
            productTypeCollection.Add(new ProductType() { ID = 4, Name = "Shoes" });

            gpsTrackerCollection = new ObservableCollection<GPSTracker>();
            gpsTrackerCollection.Add(new GPSTracker() { ID = 1, Name = "5550100128" });
            gpsTrackerCollection.Add(new GPSTracker() { ID = 2, Name = "5550100129" });

            privacyCollection = new ObservableCollection<Privacy>();
            privacyCollection.Add(new Privacy() { ID = 1, Name = "Private (My Closet)" });
            privacyCollection.Add(new Privacy() { ID = 2, Name = "Public (Marketplace)" });

            MyImage = "sp5.png";
        }

        /// <summary>
        /// These setters assign without notifying, so replacing a whole collection after binding
        /// leaves the view on the old one. Adding to the existing collection does update it,
        /// through ObservableCollection's own events.
        /// </summary>
        public ObservableCollection<ProductType> ProductTypeCollection
        {
            get { return productTypeCollection; }
            set { productTypeCollection = value; }
        }

        public ObservableCollection<GPSTracker> GPSTrackerCollection
        {
            get { return gpsTrackerCollection; }
            set { gpsTrackerCollection = value; }
        }

        public ObservableCollection<Privacy> PrivacyCollection
        {
            get { return privacyCollection; }
            set { privacyCollection = value; }
        }

        /// <summary>
        /// Each text setter returns early on an equal value, so PropertyChanged fires only on a
        /// real change. For example, setting Title to "Watch" twice raises one notification.
        /// </summary>
        public string MyImage 
        {
            get { return myImage; } 
            set 
            { 
                if (myImage == value)
                    return;

                myImage = value; 
                OnPropertyChanged("MyImage");
            } 
        }

        public string Title 
        {
            get { return title; }
            set
            {
                if (title == value)
                    return;

                title = value;
                OnPropertyChanged("Title");
            }
        }

        public string Description 
        {
            get { return description; }
            set
            {
                if (description == value)
                    return;

                description = value;
                OnPropertyChanged("Description");
            }
        }

        public string Location
        {
            get { return location; }
            set
            {
                if (location == value)
                    return;

                location = value;
                OnPropertyChanged("Location");
            }
        }

        public string Price
        {
            get { return price; }
            set
            {
                if (price == value)
                    return;

                price = value;
                OnPropertyChanged("Price");
            }
        }

        public DelegateCommand CancelCommand { get; set; }
        public DelegateCommand AddItemCommand { get; set; }

        /// <summary>
        /// Pushes a new MainHomePage instance onto the current navigation stack.
        /// </summary>
        private async void CancelClicked(object obj)
        {
            await App.Current.MainPage.Navigation.PushAsync(new GarleRo.Views.Home.MainHomePage());
        }

        /// <summary>
        /// The guard reads the app-wide App._myImage, not this view model's MyImage.
        /// Path.GetFileName drops the directory, so "/data/photo.jpg" is sent as "photo.jpg".
        /// </summary>
        private async void AddItemClicked(object obj)
        {
            try
            {
                if (!string.IsNullOrEmpty(Title) && App._myImage != "")
                {
                    await AddProductAsync(Path.GetFileName(App._myImage), Title, Description);

                    // The popup appears only after the post returns, because AddProductAsync
                    // throws on a non-success status before reaching this line.
                    await App.Current.MainPage.Navigation.PushPopupAsync(new ProgressBarPopup());
                }
                else
                {
                    await App.Current.MainPage.DisplayAlert("Alert", "Take member photo and enter name to continue.", "OK");
                }
            }
            catch (Exception e)
            {
                // This catches a failed request, the HttpRequestException from
                // EnsureSuccessStatusCode, and popup errors alike, and shows only the exception
                // message.
                await App.Current.MainPage.DisplayAlert("Error", e.Message, "OK");
            }
        }

        static async Task AddProductAsync(string image, string title, string description)
        {
            // A new HttpClient is built per call and disposed when the method ends, through the
            // using declaration. Accept is cleared first so JSON is the only accepted type.
            using var httpClient = new HttpClient();
            httpClient.BaseAddress = new Uri(App.BaseUri);
            httpClient.DefaultRequestHeaders.Accept.Clear();
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            // Only title, description and image come from the arguments. Type, Brand, Store,
            // Color, Price 100.0 and Discount 0.3 are the same on every post, and UserId is read
            // from App.CurrentUserId.
            var product = new ProductFF
            {
                Type = "1",
                Brand = "1",
                Title = title,
                Description = description,
                Store = "1", 
                Price = 100.0,
                Discount = 0.3,
                Image = image,
                Color = "5",
                UserId = App.CurrentUserId
            };

            // Serialization runs on a thread-pool thread via Task.Run, and the body is sent as
            // UTF-8 JSON.
            var stringContent = new StringContent(await Task.Run(() => JsonConvert.SerializeObject(product)), Encoding.UTF8, "application/json");

            // The relative path is resolved against BaseAddress. EnsureSuccessStatusCode throws
            // for any non-2xx status.
            HttpResponseMessage response = await httpClient.PostAsync("Splash/AddMember", stringContent);
            response.EnsureSuccessStatusCode();
            if (response.Content != null)
            {
                // The response body is read and discarded, so the method returns nothing from it.
                await response.Content.ReadAsStringAsync();
            }
        }
    }

}
