using GarleRo.DataService;

namespace GarleRo.ViewModels.Catalog
{
    /// <summary>The food menus page: its menus open from the page itself, so the view model holds only the services.</summary>
    public class GPSHomePageViewModel : ShopBaseViewModel
    {
        public GPSHomePageViewModel(IGPSHomeDataService homeDataService, IGPSCatalogDataService catalogDataService)
        {
        }
    }
}
