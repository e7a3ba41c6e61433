/*
 * Resource dictionary filled from its paired XAML, which is compiled at build time and kept from
 * linker trimming.
 */
namespace GarleRo.Views.Bookmarks
{
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [global::Xamarin.Forms.Internals.PreserveAttribute(AllMembers=true)]
    public partial class Styles : global::Xamarin.Forms.ResourceDictionary {

        public Styles() {
            // Loads the resources defined in the XAML; without this call the dictionary stays
            // empty.
            InitializeComponent();
        }
    }
}
