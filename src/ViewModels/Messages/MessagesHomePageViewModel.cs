/*
 * Feeds the messages page with blog items read from a JSON resource embedded in the app's
 * assembly, and with a cart badge count. It also offers commands to read a message, open its link,
 * open the side menu or open the cart. The constructor loads the messages synchronously, while the
 * cart count arrives later, when the cart service answers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using GarleRo.DataService;
using GarleRo.Views.Bookmarks;
using GarleRo.Views.Messages;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace GarleRo.ViewModels.Messages
{
    /// <summary>One message of the club's blog.</summary>
    public class BlogItem
    {
        public string BlogTitle { get; set; }
        public string BlogImage { get; set; }
        public string BlogAuthor { get; set; }
        public string BlogAuthorIcon { get; set; }
        public string BlogCategory { get; set; }
        public string BlogCategoryIcon { get; set; }
        public string BlogTwitterIcon { get; set; }
        public string BlogLinkedInIcon { get; set; }
        public string BlogFacebookIcon { get; set; }
        public string BlogGooglePlusIcon { get; set; }
        public string BlogLink { get; set; }
        public string ReadMoreContent { get; set; }
    }

    /// <summary>The messages page: the club's blog, reading a message, sharing its link, and the cart.</summary>
    public class MessagesHomePageViewModel : ShopBaseViewModel
    {
        readonly ICartDataService cartDataService;
        ObservableCollection<BlogItem> homeCollection;
        int cartItemCount;

        public MessagesHomePageViewModel(ICartDataService cartDataService)
        {
            this.cartDataService = cartDataService;
            // The tapped item itself becomes the new page's binding context.
            ReadMoreCommand = new Command(async item => await Application.Current.MainPage.Navigation.PushAsync(new ReadMoreContentPage { BindingContext = item }));
            // All four names share one Command, which opens the item's BlogLink. The item must be
            // a BlogItem whose link is an absolute URI, or the cast or the Uri constructor throws.
            TwitterCommand = LinkedInCommand = FacebookCommand = GooglePlusCommand = new Command(item => Device.OpenUri(new Uri(((BlogItem)item).BlogLink)));
            // Expects the main page to be a NavigationPage whose current page is a
            // MasterDetailPage, and setting IsPresented shows that page's menu. Any other layout
            // makes a cast throw.
            MasterPageOpenCommand = new Command(obj => ((MasterDetailPage)((NavigationPage)Application.Current.MainPage).CurrentPage).IsPresented = true);
            CardItemCommand = new Command(async obj => await Application.Current.MainPage.Navigation.PushAsync(new GPSCartPage()));
            LoadMessages();
            UpdateCartItemCount();
        }

        public ObservableCollection<BlogItem> HomeCollection
        {
            get => homeCollection;
            set
            {
                homeCollection = value;
                OnPropertyChanged();
            }
        }

        public int CartItemCount
        {
            get => cartItemCount;
            set
            {
                cartItemCount = value;
                OnPropertyChanged();
            }
        }

        public ICommand ReadMoreCommand { get; }
        public ICommand TwitterCommand { get; }
        public ICommand LinkedInCommand { get; }
        public ICommand FacebookCommand { get; }
        public ICommand GooglePlusCommand { get; }
        public ICommand MasterPageOpenCommand { get; }
        public ICommand CardItemCommand { get; }

        /// <summary>Reads the messages from the app's data.</summary>
        public void LoadMessages()
        {
            // GetManifestResourceStream gives null for a name that matches no embedded resource,
            // and the StreamReader then throws.
            using var reader = new StreamReader(typeof(App).Assembly.GetManifestResourceStream("GarleRo.MockData.messages.json"));
            // The JSON must be an array of objects whose keys map onto BlogItem's properties; the
            // collection is replaced whole, raising one change.
            HomeCollection = new ObservableCollection<BlogItem>(JsonConvert.DeserializeObject<List<BlogItem>>(reader.ReadToEnd()));
        }

        /// <summary>
        /// Being async void, it cannot be awaited: callers return at once and the badge changes
        /// later.
        /// </summary>
        public async void UpdateCartItemCount() => CartItemCount = (await cartDataService.GetCartItemsAsync()).Sum(c => c.TotalQuantity);
    }
}
