using Xamarin.Forms;

namespace GarleRo.Views.Home
{
    /// <summary>What See and Snap found: the product and the picture it was found in.</summary>
    public class SeeSnapResultsPage : ContentPage
    {
        public SeeSnapResultsPage(string product, string image)
        {
            Title = "See and Snap";
            Content = new StackLayout
            {
                Padding = 16,
                Children = { new Label { Text = product, FontSize = 20 }, new Image { Source = image } }
            };
        }
    }
}
