using GarleRo.DataService;

namespace GarleRo.MockDataService
{
    public class ClosetCatalogDataService : IClosetCatalogDataService
    {
    }

    public class ClosetCartDataService : IClosetCartDataService
    {
    }

    public class WishlistDataService : IWishlistDataService
    {
    }
}
