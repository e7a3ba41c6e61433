/*
 * In-memory mock services for the shop. The cart and wishlist live in lists held by each service
 * object, categories come from an embedded JSON resource, and products are the mock offer products
 * filtered by sub-category. Every method does its work at once and returns a completed task. The
 * get methods return a new list on each call, but the UserCart and Product objects inside it are
 * the stored ones, so a caller that changes an item's TotalQuantity changes the stored cart as
 * well.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GarleRo.DataService;
using GarleRo.ShoppingCart.Models;
using Newtonsoft.Json;

namespace GarleRo.MockDataService
{
    public class CatalogDataService : IGPSCatalogDataService, IClosetCatalogDataService
    {
        /// <summary>The products of a sub-category, from the mock products.</summary>
        public Task<List<Product>> GetProductsAsync(int subCategoryId) =>
            Task.FromResult(new GPSProductHomeDataService().DataService.OfferProducts.Where(p => p.SubCategoryId == subCategoryId).ToList());

        /// <summary>The products the user looked at lately: none are recorded in mock mode.</summary>
        public Task<List<Product>> GetRecentProductsAsync(int userId) => Task.FromResult(new List<Product>());
    }

    /// <summary>The catalog's categories, from the mock data.</summary>
    public class CategoryDataService : ICategoryDataService
    {
        public Task<List<Category>> GetCategoriesAsync()
        {
            // Reads the JSON resource embedded in the assembly that holds App and parses it again
            // on each call.
            using var reader = new StreamReader(typeof(App).Assembly.GetManifestResourceStream("GarleRo.MockData.categories.json"));
            return Task.FromResult(JsonConvert.DeserializeObject<List<Category>>(reader.ReadToEnd()));
        }
    }

    /// <summary>The cart, kept for the run.</summary>
    public class CartDataService : IGPSCartDataService, IClosetCartDataService
    {
        readonly List<UserCart> cart = new List<UserCart>();

        public Task<List<UserCart>> GetCartItemsAsync() => Task.FromResult(cart.ToList());

        public Task AddCartItemAsync(Product product)
        {
            // Items are matched by product ID, not by reference. Adding a product that is already
            // in the cart raises its TotalQuantity by one (a second add makes it 2) and adds no
            // new row.
            var item = cart.FirstOrDefault(c => c.Product.ID == product.ID);
            if (item == null)
                cart.Add(new UserCart { Product = product, TotalQuantity = 1 });
            else
                item.TotalQuantity++;
            return Task.CompletedTask;
        }

        public Task RemoveCartItemAsync(UserCart cartItem)
        {
            // UserCart does not override Equals, so this matches by reference; the objects
            // GetCartItemsAsync handed out are the stored ones and do match.
            cart.Remove(cartItem);
            return Task.CompletedTask;
        }

        public Task PlaceOrderAsync()
        {
            cart.Clear();
            return Task.CompletedTask;
        }
    }

    /// <summary>The wishlist, kept for the run.</summary>
    public class WishlistDataService : IGPSWishlistDataService
    {
        readonly List<Product> wishlist = new List<Product>();

        public Task<List<Product>> GetWishlistItemsAsync() => Task.FromResult(wishlist.ToList());

        public Task AddWishlistItemAsync(Product product)
        {
            // A product whose ID is already listed is skipped, so each ID appears at most once.
            // Removal below also goes by ID, so any Product with that ID removes the entry.
            if (!wishlist.Any(p => p.ID == product.ID))
                wishlist.Add(product);
            return Task.CompletedTask;
        }

        public Task RemoveWishlistItemAsync(Product product)
        {
            wishlist.RemoveAll(p => p.ID == product.ID);
            return Task.CompletedTask;
        }
    }
}
