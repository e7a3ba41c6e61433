/*
 * Backs a XAML resource dictionary whose constructor fills it from markup compiled at build time.
 */
namespace GarleRo.Views.Home {
    
    
    /// <summary>
    /// Styles
    /// </summary>
    [Xamarin.Forms.Internals.PreserveAttribute(AllMembers=true)]
    [Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class Styles : Xamarin.Forms.ResourceDictionary {
        
        public Styles() {
            // Without this call the dictionary stays empty.
            this.InitializeComponent();
        }
    }
}
