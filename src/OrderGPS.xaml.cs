/*
 * Lays the page's list out as a grid whose column count follows the main page's width, and its
 * three button handlers push other pages onto the navigation stack. The grid span is recomputed on
 * size allocation. Navigation needs no shared state beyond the authentication data handed to the
 * home page.
 */
using System;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderGPS : ContentPage
    {
        private double pageWidth;

        public OrderGPS()
        {
            InitializeComponent();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            try
            {
                base.OnSizeAllocated(width, height);
                if (width > 0 && pageWidth != width)
                {
                    // Columns come from the main page width, not the width argument, and the int
                    // cast truncates: 400 / 120 = 3.33 gives a span of 3.
                    double columnCount = Application.Current.MainPage.Width / listView.ItemSize;
                    // If the layout manager is not a GridLayout this yields null, and the empty
                    // catch swallows the resulting exception, leaving the span unchanged.
                    var gridLayout = listView.LayoutManager as Syncfusion.ListView.XForms.GridLayout;
                    gridLayout.SpanCount = (int)columnCount;
                    listView.LayoutManager = gridLayout;
                }
            }
            catch
            {
            }
        }

        async void Continue_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new OrderGPS2());
        }

        async void Home_Clicked(object sender, EventArgs e)
        {
            // The home page receives authentication data whose every member is null.
            var networkAuth = new NetworkAuthData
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
