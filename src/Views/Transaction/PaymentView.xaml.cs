/*
 * Code-behind of a XAML content view compiled at build time, with all its members kept from linker
 * trimming.
 */
namespace GarleRo.Views.Transaction
{
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class PaymentView : Xamarin.Forms.ContentView
    {
        public PaymentView()
        {
            this.InitializeComponent();
        }
    }
}
