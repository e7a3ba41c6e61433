using GarleRo.Messages.Cache;
using GarleRo.Messages.ViewModels;
using Xamarin.Forms;

namespace GarleRo.Views.Messages
{
    public partial class MessagesHomePage : ContentPage
    {
        public MessagesHomePage()
        {
            // Loads the XAML templates; resources are missing until this runs.
            InitializeComponent();
        }
    }
}
