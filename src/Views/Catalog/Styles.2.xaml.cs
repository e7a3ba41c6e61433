using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Catalog
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Styles : ResourceDictionary
    {
        /// <summary>
        /// Resources here are created only after InitializeComponent runs; lookups before it find
        /// nothing.
        /// </summary>
        public Styles()
        {
            InitializeComponent();
        }
    }
}
