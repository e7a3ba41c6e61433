/*
 * Supplies the bindable data for the home page's master menu: the signed-in user's name and email,
 * a barcode text value and a fixed list of menu entries. The constructor copies the user details
 * from App and builds the menu once. Each property setter below raises a change notification on
 * every assignment, even when the value is unchanged.
 */
using MvvmHelpers;
using Xamarin.Forms.Internals;

namespace GarleRo.ViewModels.Home
{
    [Preserve(AllMembers = true)]
    public class HomePageMasterViewModel : ShopBaseViewModel
    {
        public HomePageMasterViewModel()
        {
            barcodeText = "";
            // These are read from App only at construction, so later changes to App.UserEmailId or
            // App.UserName do not reach the view unless UserEmail or UserName is set again.
            UserEmail = App.UserEmailId;
            UserName = App.UserName;

            // Menu Ids run 2 to 7 in display order.
            MenuItems = new System.Collections.ObjectModel.ObservableCollection<GarleRo.ShoppingCart.Models.HomePageMasterMenuItem>(new[]{

                new GarleRo.ShoppingCart.Models.HomePageMasterMenuItem() { Id = 2, Title="About Us",TitleIcon="\ue714"},
                new GarleRo.ShoppingCart.Models.HomePageMasterMenuItem() { Id = 3, Title="Contact Us",TitleIcon="\ue71c"},
                new GarleRo.ShoppingCart.Models.HomePageMasterMenuItem() { Id = 4, Title="Settings",TitleIcon="\ue72b"},
                new GarleRo.ShoppingCart.Models.HomePageMasterMenuItem() { Id = 5, Title="Help",TitleIcon="\ue72c"},
                new GarleRo.ShoppingCart.Models.HomePageMasterMenuItem() { Id = 6, Title="Log Out",TitleIcon="\ue747"},
                new GarleRo.ShoppingCart.Models.HomePageMasterMenuItem() { Id = 7, Title="Wishlist",TitleIcon="\ue701"}
            });
        }

        private string userName;
        /// <summary>
        /// The notification name is passed as a literal, so it must be edited by hand if the
        /// property is renamed.
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set
            {
                userName = value;
                OnPropertyChanged("UserName");
            }
        }

        private string userEmail;
        public string UserEmail
        {
            get { return userEmail; }
            set
            {
                userEmail = value;
                OnPropertyChanged("UserEmail");
            }
        }

        private string barcodeText;
        public string BarcodeText
        {
            get { return barcodeText; }
            set
            {
                barcodeText = value;
                OnPropertyChanged("BarcodeText");
            }
        }
        /// <summary>
        /// This is an auto-property without a change notification, so assigning a new collection
        /// after binding does not refresh the view. Add or remove items in the existing collection
        /// instead.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<GarleRo.ShoppingCart.Models.HomePageMasterMenuItem> MenuItems { get; set; }
    }
}
