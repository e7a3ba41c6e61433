using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessagesHomePage : ContentPage
    {
        public MessagesHomePage()
        {
            this.InitializeComponent();
        }
    }
}
