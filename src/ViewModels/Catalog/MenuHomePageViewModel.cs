/*
 * Turns a Main Menu tile name into navigation: TapCommand hands the tile's string to Tap, which
 * records the mode in App._viewMode and pushes the matching page onto the main page's navigation
 * stack.
 */
using System.Windows.Input;
using GarleRo.DataService;
using Xamarin.Forms;

namespace GarleRo.ViewModels.Catalog
{
    /// <summary>The Main Menu: its tiles open the pages HomePage's tiles of the same names open.</summary>
    public class MenuHomePageViewModel : ShopBaseViewModel
    {
        public MenuHomePageViewModel(IProductHomeDataService productHomeDataService, ICatalogDataService catalogDataService)
        {
            TapCommand = new Command<string>(Tap);
        }

        public ICommand TapCommand { get; }

        /// <summary>
        /// MyCloset and Banner share one page, SeeSnap3 in MyCloset mode with "*", and a tile name
        /// not listed here does nothing. The mode is stored before the page is built.
        /// </summary>
        async void Tap(string tile)
        {
            var navigation = Application.Current.MainPage.Navigation;
            switch (tile)
            {
                case "MyCloset":
                case "Banner":
                    App._viewMode = "MyCloset";
                    await navigation.PushAsync(new SeeSnap3("MyCloset", "*"));
                    break;
                case "SeeSnap":
                    App._viewMode = "SeeSnap";
                    await navigation.PushAsync(new SeeSnap("SeeSnap"));
                    break;
                case "OrderGPS":
                    App._viewMode = "OrderGPS";
                    await navigation.PushAsync(new OrderGPS());
                    break;
                case "FindFashion":
                    App._viewMode = "FindFashion";
                    await navigation.PushAsync(new SeeSnap3("FindFashion", "*"));
                    break;
            }
        }
    }
}
