using System.Collections.Generic;
using System.Threading.Tasks;
using GarleRo.ShoppingCart.Models;

namespace GarleRo.DataService
{
    public interface ICatalogDataService
    {
    }

    public interface IGPSCatalogDataService : ICatalogDataService
    {
    }

    public interface IClosetCatalogDataService : ICatalogDataService
    {
    }

    /// <summary>The user's cart.</summary>
    public interface ICartDataService
    {
        Task<List<UserCart>> GetCartItemsAsync();

        Task AddCartItemAsync(Product product);

        Task RemoveCartItemAsync(UserCart cartItem);

        Task PlaceOrderAsync();
    }

    public interface IGPSCartDataService : ICartDataService
    {
    }

    public interface IClosetCartDataService : ICartDataService
    {
    }

    /// <summary>The products the user wishes for.</summary>
    public interface IWishlistDataService
    {
        Task<List<Product>> GetWishlistItemsAsync();

        Task AddWishlistItemAsync(Product product);

        Task RemoveWishlistItemAsync(Product product);
    }

    public interface IGPSWishlistDataService : IWishlistDataService
    {
    }
}
