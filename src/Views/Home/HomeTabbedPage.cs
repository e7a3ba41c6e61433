using Xamarin.Forms;

namespace GarleRo.Views.Home
{
    /// <summary>The main page's detail: the app's home pages, one a tab.</summary>
    public class HomeTabbedPage : TabbedPage
    {
    }
}
