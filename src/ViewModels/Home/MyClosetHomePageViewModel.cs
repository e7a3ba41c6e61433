/*
 * Backs the closet home page. It loads a banner image and several product lists through two
 * injected data services and exposes them as bindable collections, and it exposes commands for
 * selecting a product, adding an item and opening the master menu. The constructor queues the
 * banner and Meltenex loads on the main thread. The other fetch methods run only when something
 * calls them. Every fetch is async void, catches its own exceptions, shows them in an alert and
 * swaps in a new collection only when the service returns items. Fixed age and gender lists are
 * also supplied for pickers.
 */
using System;

using GarleRo.ShoppingCart.Models;
using GarleRo.Commands;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using GarleRo.Views.Detail;
using GarleRo.DataService;
using System.Linq;
using GarleRo.Views.Forms;
using System.Collections.Generic;
using MvvmHelpers;
using Xamarin.Forms.Internals;
using System.Runtime.Serialization;

namespace GarleRo.ViewModels.Home
{
    /// <summary>
    /// Among this class's own members, only BannerImage carries DataMember, so a DataContract
    /// serializer reads or writes only that value from this class.
    /// </summary>
    [Preserve(AllMembers = true)]
    [DataContract]
    public class MyClosetHomePageViewModel : ShopBaseViewModel
    {
        private ObservableCollection<Product> newArrivalProducts;
        private ObservableCollection<Product> offerProducts;
        private ObservableCollection<Product> recommendedProducts;
        private ObservableCollection<Product> specificProducts;
        private ObservableCollection<Product> meltenexProducts;

        private ObservableCollection<Age> ageCollection;
        private ObservableCollection<Gender> genderCollection;

        private DelegateCommand itemSelectedCommand;
        private DelegateCommand addItemCommand;
        private DelegateCommand viewAllCommand, masterPageOpenCommand;

        string bannerImage;


        readonly DataService.IProductHomeDataService productHomeDataService;
        readonly DataService.IClosetCatalogDataService closetCatalogDataService;
        bool isRecentProductExists;



        /// <summary>
        /// Both services are required, because the fetch methods call them without a null check.
        /// The age and gender lists are fixed. Age IDs run 1 to 8 and gender IDs run 1 to 3, in
        /// display order.
        /// </summary>
        public MyClosetHomePageViewModel(DataService.IProductHomeDataService productHomeDataService, DataService.IClosetCatalogDataService closetCatalogDataService)
        {
            this.productHomeDataService = productHomeDataService;
            this.closetCatalogDataService = closetCatalogDataService;

            ageCollection = new ObservableCollection<Age>();
            ageCollection.Add(new Age { ID = 1, Name = "Under 18" });
            ageCollection.Add(new Age { ID = 2, Name = "18 - 25" });
            ageCollection.Add(new Age { ID = 3, Name = "25 - 30" });
            ageCollection.Add(new Age { ID = 4, Name = "30 - 35" });
            ageCollection.Add(new Age { ID = 5, Name = "35 - 40" });
            ageCollection.Add(new Age { ID = 6, Name = "40 - 45" });
            ageCollection.Add(new Age { ID = 7, Name = "45 - 50" });
            ageCollection.Add(new Age { ID = 8, Name = "Over 50" });

            genderCollection = new ObservableCollection<Gender>();
            genderCollection.Add(new Gender { ID = 1, Name = "Male" });
            genderCollection.Add(new Gender { ID = 2, Name = "Female" });
            genderCollection.Add(new Gender { ID = 3, Name = "Other" });


            // Both loads start in the same posted callback and interleave at their awaits.
            // FetchMeltenexProducts clears IsBusy in its finally block, so the busy flag depends
            // on that call finishing, not on the banner load.
            Device.BeginInvokeOnMainThread(() =>
            {
                FetchBannerImage();
                FetchMeltenexProducts();
            });

        }

        /// <summary>
        /// A simple ID and display-name pair used only to fill AgeCollection.
        /// </summary>
        public class Age
        {
            int id;
            string name;


            public int ID
            {
                get { return id; }
                set { id = value; }
            }

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

        }

        public class Gender
        {
            int id;
            string name;


            public int ID
            {
                get { return id; }
                set { id = value; }
            }

            public string Name
            {
                get { return name; }
                set { name = value; }
            }
        }

        /// <summary>
        /// The setter raises no change notification, so replacing the collection after binding
        /// leaves the view showing the old one.
        /// </summary>
        public ObservableCollection<Age> AgeCollection
        {
            get { return ageCollection; }
            set
            {
                ageCollection = value;
            }
        }

        public ObservableCollection<Gender> GenderCollection
        {
            get { return genderCollection; }
            set
            {
                genderCollection = value;
            }
        }

        [DataMember(Name = "bannerimage")]
        public string BannerImage
        {
            // Until a non-null value is assigned, the getter returns the default closet banner
            // built from App.BaseImageUrl. Setting null returns it to that default.
            get { return bannerImage ?? App.BaseImageUrl + "BannerCloset.png"; }
            set
            {
                bannerImage = value;
                OnPropertyChanged("BannerImage");
            }
        }

        public ObservableCollection<Product> NewArrivalProducts
        {
            get
            {
                return newArrivalProducts;
            }

            set
            {
                // ObservableCollection does not overload ==, so this is a reference check. Each
                // fetch builds a new collection, so every successful fetch raises a notification
                // even when the items are the same.
                if (newArrivalProducts == value)
                {
                    return;
                }
                newArrivalProducts = value;
                OnPropertyChanged("NewArrivalProducts");
            }
        }

        public ObservableCollection<Product> OfferProducts
        {
            get
            {
                return offerProducts;
            }

            set
            {
                if (offerProducts == value)
                {
                    return;
                }
                offerProducts = value;
                OnPropertyChanged("OfferProducts");
            }
        }

        public ObservableCollection<Product> MeltenexProducts
        {
            get
            {
                return meltenexProducts;
            }

            set
            {
                if (meltenexProducts == value)
                {
                    return;
                }
                meltenexProducts = value;
                OnPropertyChanged("MeltenexProducts");
            }
        }

        public ObservableCollection<Product> SpecificProducts
        {
            get
            {
                return specificProducts;
            }

            set
            {
                if (specificProducts == value)
                {
                    return;
                }
                specificProducts = value;
                OnPropertyChanged("SpecificProducts");
            }
        }

        public ObservableCollection<Product> RecommendedProducts
        {
            get
            {
                return recommendedProducts;
            }

            set
            {
                if (recommendedProducts == value)
                {
                    return;
                }
                recommendedProducts = value;
                OnPropertyChanged("RecommendedProducts");
            }
        }

        public bool IsRecentProductExists
        {
            get { return isRecentProductExists; }
            set
            {
                isRecentProductExists = value;
                OnPropertyChanged("IsRecentProductExists");
            }
        }

        public DelegateCommand ItemSelectedCommand
        {
            get
            {
                // The command is created on first access and cached, so every later binding gets
                // the same instance.
                return itemSelectedCommand ?? (itemSelectedCommand = new DelegateCommand(ItemSelected));
            }
        }
        public DelegateCommand AddItemCommand
        {
            get
            {
                return addItemCommand ?? (addItemCommand = new DelegateCommand(AddItem));
            }
        }

        public DelegateCommand ViewAllCommand
        {
            get
            {
                return viewAllCommand ?? (viewAllCommand = new DelegateCommand(ViewAllProducts));
            }
        }
        public DelegateCommand MasterPageOpenCommand
        {
            get
            {
                return masterPageOpenCommand ?? (masterPageOpenCommand = new DelegateCommand(MasterPageOpened));
            }
        }

        /// <summary>
        /// This method is async void, so callers cannot await it and exceptions are handled inside
        /// it. IsBusy is set here but not cleared here. FetchMeltenexProducts and
        /// FetchRecentProducts clear it.
        /// </summary>
        public async void FetchBannerImage()
        {
            IsBusy = true;
            try
            {
                List<Banner> banners = await productHomeDataService.GetBannersAsync();
                if (banners != null && banners.Count > 0)
                {
                    // Only the first banner is used. If that banner's BannerImage is null, the
                    // getter falls back to the default URL.
                    BannerImage = banners.FirstOrDefault().BannerImage;
                }
               

            }
            catch (Exception ex)
            {
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Error", ex.Message, "OK");
            }
        }
        /// <summary>
        /// Runs the service only for a positive App.CurrentUserId. Recent products fill
        /// RecommendedProducts and set IsRecentProductExists to true. Nothing here sets that flag
        /// back to false, and IsBusy is cleared only when the try block completes.
        /// </summary>
        public async void FetchRecentProducts()
        {

            try
            {
                if (App.CurrentUserId > 0)
                {
                    List<Product> recentproducts = await closetCatalogDataService.GetRecentProductsAsync(App.CurrentUserId);
                    if (recentproducts != null && recentproducts.Count > 0)
                    {
                        IsRecentProductExists = true;
                        RecommendedProducts = new ObservableCollection<Product>(recentproducts);
                    }

                }

                IsBusy = false;
            }
            catch (Exception ex)
            {
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Error", ex.Message, "OK");
            }
        }

        /// <summary>
        /// Both collections receive the same Product objects in two separate ObservableCollection
        /// instances, so editing a product in one list also changes it in the other, but adding or
        /// removing items does not.
        /// </summary>
        public async void FetchOfferProducts()
        {

            try
            {
                List<Product> offerproducts = await productHomeDataService.GetOfferProductsAsync();
                if (offerproducts != null && offerproducts.Count > 0)
                {
                    OfferProducts = new ObservableCollection<Product>(offerproducts);
                    NewArrivalProducts = new ObservableCollection<Product>(offerproducts);
                }
            }
            catch (Exception ex)
            {
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Error", ex.Message, "OK");
            }
        }

        /// <summary>
        /// Unlike the other fetches, this method sets IsBusy itself and clears it in finally, so
        /// the flag is reset whether the call succeeds or fails.
        /// </summary>
        public async void FetchMeltenexProducts()
        {
            try
            {
                IsBusy = true;
                List<Product> paluraproducts = await productHomeDataService.GetMeltenexProductsAsync();
                if (paluraproducts != null && paluraproducts.Count > 0)
                {
                    MeltenexProducts = new ObservableCollection<Product>(paluraproducts);
                }

            }
            catch (Exception ex)
            {
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Error", ex.Message, "OK");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// A null or empty result leaves any previously loaded SpecificProducts in place rather
        /// than clearing them.
        /// </summary>
        public async void FetchSpecificProducts()
        {
            try
            {

                List<Product> specificproducts = await productHomeDataService.GetSpecificProductsAsync();
                if (specificproducts != null && specificproducts.Count > 0)
                {
                    SpecificProducts = new ObservableCollection<Product>(specificproducts);
                }

            }
            catch (Exception ex)
            {
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Error", ex.Message, "OK");
            }
        }

        /// <summary>
        /// Parameters that are not a Product are ignored. The comparisons are exact and
        /// case-sensitive. For example, GPS "GPS Enabled" opens ClosetDetailPage whatever Closet
        /// holds, GPS "none" with Closet "yes" also opens ClosetDetailPage, and any other
        /// combination opens GPSDetailPage.
        /// </summary>
        async void ItemSelected(object attachedObject)
        {
            if (attachedObject != null)
            {
                var product = attachedObject as Product;
                if (product != null)
                {
                    if (product != null && product.GPS == "GPS Enabled")
                    {
                        await Application.Current.MainPage.Navigation.PushAsync(new ClosetDetailPage(product));
                    }
                    else if (product != null && product.Closet == "yes")
                    {
                        await Application.Current.MainPage.Navigation.PushAsync(new ClosetDetailPage(product));
                    }
                    else
                    {
                        await Application.Current.MainPage.Navigation.PushAsync(new GPSDetailPage(product));
                    }
                }
            }
        }


        async void AddItem(object obj)
        {
            // App._myImage is reset before the page is pushed, so AddItemPage does not start with
            // a previously chosen image.
            App._myImage = "";
            await Application.Current.MainPage.Navigation.PushAsync(new AddItemPage());
        }

        async void MasterPageOpened(object attachedObject)
        {
            // Assumes MainPage is a NavigationPage whose current page is a MasterDetailPage. If
            // either cast fails, the as operator yields null and the next access throws a
            // NullReferenceException, which nothing here catches.
            var masterDetailPage = (((Application.Current.MainPage as NavigationPage).CurrentPage as MasterDetailPage));
            // Setting IsPresented to true slides the master menu into view.
            masterDetailPage.IsPresented = true;
        }

        void ViewAllProducts(object obj)
        {
            
        }

    
    }
}
