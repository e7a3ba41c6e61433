namespace GarleRo.DataService
{
    public interface IClosetCatalogDataService
    {
    }

    public interface IClosetCartDataService
    {
    }

    public interface IWishlistDataService
    {
    }
}
