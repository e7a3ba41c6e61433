/*
 * A Xamarin.Forms page whose header image, title, three caption spans and (in one mode) button
 * labels are picked in the constructor from a mode string. The constructor stores that mode in the
 * shared App._viewMode, and the Back and Continue handlers read that same field later to choose
 * which page to push. Resizing recomputes the number of grid columns in the list view. Home and
 * Pref push fixed pages whatever the mode.
 */
using GarleRo.Entities;
using GarleRo.Views.Home;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeeSnap3 : ContentPage
    {
        double pageWidth = 0;
        public string viewProduct;
        /// <summary>
        /// The mode is written to the app-wide App._viewMode rather than a field of this page. The
        /// product is kept only so Back can hand it on in "SeeSnap" mode.
        /// </summary>
        public SeeSnap3(string mode, string product)
        {
            InitializeComponent();

            App._viewMode = mode;
            viewProduct = product;

            // Only three modes change the header, and only "MyCloset" also relabels Back and
            // Continue. Any other mode, including "SeeSnap", keeps the values set in XAML.
            switch (App._viewMode)
            {
                case "MyCloset":
                    imgTitle.Source = ImageSource.FromFile("im1");
                    lblTitle.Text = "My Closet";
                    span1.Text = "Organize";
                    span2.Text = "Shop";
                    span3.Text = "Locate";
                    btnBack.Text = "Shop";
                    btnContinue.Text = "Add Item";
                    break;
                case "ShopRegister":
                    imgTitle.Source = ImageSource.FromFile("im3");
                    lblTitle.Text = "Shop and Register";
                    span1.Text = "Find";
                    span2.Text = "Shop";
                    span3.Text = "Register";
                    break;
                case "FindFashion":
                    imgTitle.Source = ImageSource.FromFile("im4");
                    lblTitle.Text = "Find My Fashion";
                    span1.Text = "Select";
                    span2.Text = "Locate";
                    span3.Text = "Find";
                    break;
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // A failure here is swallowed so size allocation still finishes, for example when the
            // layout manager is not a GridLayout, the cast yields null and setting SpanCount
            // throws.
            try
            {
                base.OnSizeAllocated(width, height);

                if (width > 0 && pageWidth != width)
                {
                    // The column count is the main page width divided by the item size, truncated
                    // by the int cast. For example, a width of 400 with ItemSize 120 gives 3.33,
                    // so SpanCount becomes 3.
                    var viewCellsCount = Application.Current.MainPage.Width / listView.ItemSize;
                    var regularGridLayout = listView.LayoutManager as Syncfusion.ListView.XForms.GridLayout;
                    regularGridLayout.SpanCount = (int)viewCellsCount;
                    listView.LayoutManager = regularGridLayout;
                }
            }
            catch (System.Exception)
            {
            }
        }

        private async void Continue_Clicked(object sender, System.EventArgs e)
        {
            // In "SeeSnap" and "FindFashion" modes Continue does nothing. Any mode not listed
            // falls through to the home page.
            switch (App._viewMode)
            {
                case "MyCloset":
                    await Navigation.PushAsync(new SeeSnap("MyCloset"));
                    break;
                case "ShopRegister":
                    await Navigation.PushAsync(new ShopRegister2());
                    break;
                case "SeeSnap":
                case "FindFashion":
                    break;
                default:
                    // HomePage gets an auth record with every listed property null.
                    NetworkAuthData networkAuth = new NetworkAuthData() { Logo = null, Picture = null, Foreground = null, Background = null, Name = null, Id = null };
                    await Navigation.PushAsync(new HomePage(networkAuth));
                    break;
            }
        }

        private async void Back_Clicked(object sender, System.EventArgs e)
        {
            NetworkAuthData networkAuth;
            // In "FindFashion" mode Back does nothing. "ShopRegister" and any unlisted mode both
            // push a new HomePage.
            switch (App._viewMode)
            {
                case "MyCloset":
                    await Navigation.PushAsync(new OrderGPS());
                    break;
                case "SeeSnap":
                    // Returns to the product view with the product string given to the
                    // constructor.
                    await Navigation.PushAsync(new SeeSnap2(viewProduct));
                    break;
                case "ShopRegister":
                    networkAuth = new NetworkAuthData() { Logo = null, Picture = null, Foreground = null, Background = null, Name = null, Id = null };
                    await Navigation.PushAsync(new HomePage(networkAuth));
                    break;
                case "FindFashion":
                    break;
                default:
                    networkAuth = new NetworkAuthData() { Logo = null, Picture = null, Foreground = null, Background = null, Name = null, Id = null };
                    await Navigation.PushAsync(new HomePage(networkAuth));
                    break;
            }
        }

        async void Home_Clicked(System.Object sender, System.EventArgs e)
        {
            // Pushes a fresh HomePage onto the navigation stack instead of popping back to an
            // existing one.
            NetworkAuthData networkAuth = new NetworkAuthData() { Logo = null, Picture = null, Foreground = null, Background = null, Name = null, Id = null };
            await Navigation.PushAsync(new HomePage(networkAuth));
        }

        async void Pref_Clicked(System.Object sender, System.EventArgs e)
        {
            // Opens account creation whatever the current mode.
            await Navigation.PushAsync(new CreateAccount());
        }
    }
}
