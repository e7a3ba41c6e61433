/*
 * A Xamarin.Forms page whose content comes entirely from its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Messages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReadMoreContentPage : ContentPage
    {
        public ReadMoreContentPage()
        {
            // Builds the XAML-declared controls; without it the page stays empty.
            InitializeComponent();
        }
    }
}
