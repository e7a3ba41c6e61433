/*
 * Resource dictionary whose constructor loads its compiled XAML, with a helper that builds a
 * scroll view wrapping a content presenter.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Detail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class Styles : ResourceDictionary
    {
        public Styles()
        {
            InitializeComponent();
        }

        private object LoadDataTemplate()
        {
            ContentPresenter contentPresenter = new ContentPresenter();
            ScrollView scrollView = new ScrollView();
            // Scrolling still works; only the vertical bar indicator is hidden.
            scrollView.VerticalScrollBarVisibility = ScrollBarVisibility.Never;
            scrollView.Content = contentPresenter;

            return scrollView;
        }
    }
}
