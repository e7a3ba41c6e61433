/*
 * Displays one item by binding the page to the given ItemModel, and the Back handler pops the page
 * off the navigation stack.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopDetailPage : ContentPage
    {
        public ShopDetailPage(ItemModel itemModel)
        {
            InitializeComponent();
            BindingContext = itemModel;
        }

        private void Back(object sender, EventArgs e)
        {
            // The returned task is not awaited, so this handler returns before the page is
            // removed.
            Navigation.PopAsync();
        }
    }
}
