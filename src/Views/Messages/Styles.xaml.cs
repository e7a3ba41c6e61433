/*
 * Loads a resource dictionary from compiled XAML and offers a helper that wraps a content
 * presenter in a scroll view whose vertical scroll bar stays hidden.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile), Preserve(AllMembers = true)]
    public partial class Styles : ResourceDictionary
    {
        public Styles()
        {
            // Fills the dictionary with the resources declared in its compiled XAML markup.
            InitializeComponent();
        }

        private static View CreateScrollableContent()
        {
            var presenter = new ContentPresenter();
            var scrollView = new ScrollView
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                Content = presenter
            };
            return scrollView;
        }
    }
}
