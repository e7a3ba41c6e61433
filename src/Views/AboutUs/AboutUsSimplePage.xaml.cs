/*
 * Code-behind of a XAML page compiled at build time, with all its members kept from linker
 * trimming.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.AboutUs
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutUsSimplePage : ContentPage
    {
        public AboutUsSimplePage()
        {
            InitializeComponent();
        }
    }
}
