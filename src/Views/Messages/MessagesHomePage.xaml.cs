/*
 * Xamarin.Forms page whose constructor only loads its XAML layout.
 */
using Xamarin.Forms;

namespace GarleRo.Views.Messages
{
    public partial class MessagesHomePage : ContentPage
    {
        public MessagesHomePage()
        {
            // Builds the controls declared in the paired XAML file.
            this.InitializeComponent();
        }
    }
}
