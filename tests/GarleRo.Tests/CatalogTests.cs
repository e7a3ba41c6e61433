/*
 * Follows the offline sample catalog: the products tab (tab 7) lists offers, and one offer leads
 * through category tiles and a product list to a detail page, the cart, and back down the stack.
 */
using Xunit;

namespace GarleRo.Tests
{
    public class CatalogTests
    {
        [Fact]
        public void TheProductsTabListsTheOffers()
        {
            using var run = AppRun.SignedIn();
            string products = run.Do("tab 7");
            Assert.Contains("| Nachos |  Min 15% OFF", products);
            Assert.Contains("| Lemonade |  Min 25% OFF", products);
            // Only discounted offers appear in the list, so a product with no offer, such as Hot
            // Dog, is absent.
            Assert.DoesNotContain("Hot Dog", products);
        }

        [Fact]
        public void FromAnOfferThroughTilesAndListToTheDetailAndBack()
        {
            using var run = AppRun.SignedIn();
            run.Do("tab 7");
            string tiles = run.On("- image https://images.example/UserImages/lemonade.png");
            Assert.StartsWith("== CategoryTilePage", tiles);
            Assert.Contains("| Cold Drinks", tiles);
            Assert.DoesNotContain("Snacks", tiles);
            string list = run.On("- image https://images.example/UserImages/colddrinks.png");
            Assert.StartsWith("== CatalogListPage", list);
            Assert.Contains("| Lemonade | $2.25", list);
            Assert.Contains("| Iced Tea | $2.50", list);
            // The cart badge on the list starts at 0.
            Assert.Contains("(badge 0)", list);
            string detail = run.On("- image https://images.example/UserImages/icedtea.png");
            Assert.StartsWith("== GPSDetailPage", detail);
            // Item 5 on the detail page adds Iced Tea to the cart. The badge reads 1 only after
            // the "wait 0" that returns the refreshed screen.
            run.Do("tap 5");
            Assert.StartsWith("== CatalogListPage", run.Do("back"));
            Assert.Contains("(badge 1)", run.Do("wait 0"));
            // Item 2 opens the cart, whose total of $2.50 equals one Iced Tea at $2.50.
            Assert.Contains("Total amount: $2.50", run.Do("tap 2"));
            Assert.StartsWith("== CatalogListPage", run.Do("back"));
            Assert.StartsWith("== CategoryTilePage", run.Do("back"));
            Assert.StartsWith("== ProductHomePage", run.Do("tap 2"));
        }
    }
}
