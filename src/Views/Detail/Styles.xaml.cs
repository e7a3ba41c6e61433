using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Detail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class Styles : ResourceDictionary
    {
        /// <summary>
        /// Code-behind for a ResourceDictionary; styles come from the paired XAML file.
        /// </summary>
        public Styles()
        {
            // Without this call the dictionary stays empty and no styles resolve.
            InitializeComponent();
        }
    }
}
