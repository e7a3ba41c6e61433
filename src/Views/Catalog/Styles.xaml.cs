using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Catalog
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Styles : ResourceDictionary
    {
        /// <summary>
        /// XAML-backed resource dictionary; merge it so catalog screens share styles.
        /// </summary>
        public Styles()
        {
            // Loads the compiled XAML resources; lookups fail before this runs.
            InitializeComponent();
        }
    }
}
