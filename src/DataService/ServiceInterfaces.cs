/*
 * Async service contracts for catalog, category, home, cart, wishlist and media data, so pages
 * depend on interfaces rather than implementations. The GPS and Closet interfaces add no members
 * except the recent-products query. This lets one implementation class be registered under several
 * of these interfaces.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GarleRo.ShoppingCart.Models;

namespace GarleRo.DataService
{
    public interface ICatalogDataService
    {
        /// <summary>
        /// Returns the products of one subcategory, selected by its id.
        /// </summary>
        Task<List<Product>> GetProductsAsync(int subCategoryId);
    }

    public interface ICategoryDataService
    {
        Task<List<Category>> GetCategoriesAsync();
    }

    /// <summary>
    /// Inherits the catalog members unchanged and adds none of its own.
    /// </summary>
    public interface IGPSCatalogDataService : ICatalogDataService
    {
    }

    public interface IClosetCatalogDataService : ICatalogDataService
    {
        /// <summary>
        /// Recent products for the given user id.
        /// </summary>
        Task<List<Product>> GetRecentProductsAsync(int userId);
    }

    /// <summary>What the home pages show: product lists and banners.</summary>
    public interface IProductHomeDataService
    {
        /// <summary>
        /// Each home-page list is a separate call, so a page can load them one at a time or
        /// together.
        /// </summary>
        Task<List<Product>> GetMeltenexProductsAsync();

        Task<List<Product>> GetOfferProductsAsync();

        Task<List<Product>> GetSpecificProductsAsync();

        Task<List<Banner>> GetBannersAsync();
    }

    public interface IGPSHomeDataService : IProductHomeDataService
    {
    }

    public interface IGPSProductHomeDataService : IProductHomeDataService
    {
    }

    /// <summary>The user's cart.</summary>
    public interface ICartDataService
    {
        /// <summary>
        /// Returns UserCart entries, not Product. An entry is removed with the same UserCart
        /// object.
        /// </summary>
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

    /// <summary>The device's photo library: each picture it finds is reported by OnMediaAssetLoaded.</summary>
    public interface IMediaService
    {
        /// <summary>
        /// Raised once for each picture found while RetrieveMediaAssetsAsync runs, so callers must
        /// subscribe before starting it.
        /// </summary>
        event EventHandler<MediaEventArgs> OnMediaAssetLoaded;

        /// <summary>
        /// The token lets the caller stop a retrieval that is still in progress.
        /// </summary>
        Task RetrieveMediaAssetsAsync(CancellationToken cancellationToken);
    }
}
