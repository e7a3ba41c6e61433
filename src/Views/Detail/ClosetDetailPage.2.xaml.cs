using GarleRo.ViewModels.Detail;
using Syncfusion.SfRotator.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Detail
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClosetDetailPage : ContentPage
    {
        public ClosetDetailPage()
        {
            // Builds the XAML rotator and templates; touching Rotator before this call finds it
            // null.
            InitializeComponent();
        }
    }
}
