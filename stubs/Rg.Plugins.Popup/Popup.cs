// Stand-in for the Rg.Plugins.Popup assembly (not served by any registry): a popup page shown above the app,
// here as the top of the modal stack.
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    using Rg.Plugins.Popup.Pages;

    public static class NavigationExtensions
    {
        public static Task PushPopupAsync(this INavigation navigation, PopupPage page, bool animate = true) => navigation.PushModalAsync(page, false);

        public static Task PopPopupAsync(this INavigation navigation, bool animate = true) => navigation.PopModalAsync(false);
    }
}
