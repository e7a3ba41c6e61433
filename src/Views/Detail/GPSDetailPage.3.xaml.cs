using GarleRo.Models;
using GarleRo.ViewModels.Detail;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Detail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class GPSDetailPage : ContentPage
    {
    }
}
