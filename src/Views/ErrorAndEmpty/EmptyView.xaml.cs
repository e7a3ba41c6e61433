using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GarleRo.ViewModels.ErrorAndEmpty;

namespace GarleRo.Views.ErrorAndEmpty
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class EmptyView : ContentView
    {
        /// <summary>
        /// Each instance gets its own view model, so one page's header, message and image never
        /// leak into another that reuses this view.
        /// </summary>
        public EmptyView(bool IsCartPage, string headerText, string contentText, string imagepath= "EmptyCartFF.svg")
        {
            InitializeComponent();
            // The XAML binds Header and Content to this view model, so it must be set after
            // InitializeComponent builds those labels.
            this.BindingContext= new EmptyCartPageViewModel(IsCartPage,headerText,contentText,imagepath);
        }
    }
}
