using Xamarin.Forms;

namespace GarleRo.Views.ErrorAndEmpty
{
    /// <summary>Shown while the device is offline; App pops it when the connection returns.</summary>
    public class NoInternetConnectionPage : ContentPage
    {
        public NoInternetConnectionPage()
        {
            Title = "No Internet Connection";
            Content = new Label { Text = "No internet connection. Please check your connection and try again.", Margin = 24 };
        }
    }
}
