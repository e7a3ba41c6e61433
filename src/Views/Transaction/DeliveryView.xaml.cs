namespace GarleRo.Views.Transaction
{
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class DeliveryView : Xamarin.Forms.ContentView
    {
        /// <summary>
        /// Code-behind only loads the XAML; radio button options are defined there, compiled ahead
        /// by XamlCompilation.
        /// XAML pages and the Xamarin linker need this public parameterless constructor to create
        /// the view; the Preserve attribute keeps it from being stripped.
        /// </summary>
        public DeliveryView()
        {
            // Must run first so named XAML elements exist before any use.
            // Builds the compiled XAML tree, so named elements stay null until this call returns.
            this.InitializeComponent();
        }
    }
}
