/*
 * Builds a Xamarin.Forms page whose content is a stack holding a single welcome label.
 */
using Xamarin.Forms;

namespace GarleRo
{
    public class MyiOsPage : ContentPage
    {
        public MyiOsPage()
        {
            StackLayout layout = new StackLayout();

            layout.Children.Add(new Label { Text = "Welcome to GarleRo" });

            Content = layout;
        }
    }
}
