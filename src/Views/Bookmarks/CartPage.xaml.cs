/*
 * Defines a Xamarin.Forms cart page whose constructor loads its compiled XAML layout.
 */
using GarleRo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Bookmarks
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CartPage : ContentPage
    {
        public CartPage()
        {
            // Builds the page's controls from its XAML; the page stays empty without this call.
            InitializeComponent();
        }
    }
}
