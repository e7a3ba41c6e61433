/*
 * Tests for the shopping flow: the product detail page, cart totals, the cart page, the wishlist,
 * and checkout. Products are built by two static properties, so each test gets fresh instances.
 * "tap 5" on a detail page adds the product to the cart, which the badge count shows.
 */
using System.Collections.Generic;
using GarleRo.ShoppingCart.Models;
using GarleRo.Views.Bookmarks;
using GarleRo.Views.Detail;
using Xunit;

namespace GarleRo.Tests
{
    public class ShoppingTests
    {
        /// <summary>
        /// Priced at a 4.5 discount price with a list of preview images, unlike Lemonade below,
        /// which sets a single PreviewImage.
        /// </summary>
        static Product Nachos => new Product { ID = 7, Name = "Nachos", Summary = "Cheese nachos", ActualPrice = 5, DiscountPrice = 4.5, DiscountPercent = 10, PreviewImages = new List<ProductImage> { new ProductImage { Image = "https://images.example/nachos.png" } } };

        static Product Lemonade => new Product { ID = 8, Name = "Lemonade", Summary = "Fresh lemonade", ActualPrice = 3, DiscountPrice = 2.25, DiscountPercent = 25, PreviewImage = "https://images.example/lemonade.png" };

        [Fact]
        public void TheDetailPageShowsTheProductAndFillsTheCart()
        {
            using var run = AppRun.SignedIn();
            string detail = run.Open(new GPSDetailPage(Nachos));
            Assert.Contains("| Nachos  $4.50", detail);
            Assert.Contains("(badge 0)", detail);
            // Each tap adds one unit, so two taps raise the badge from 0 to 2.
            Assert.Contains("(badge 2)", run.Do("tap 5", "tap 5"));
        }

        [Fact]
        public void TheCartTotalsItsItemsAndEmpties()
        {
            using var run = AppRun.SignedIn();
            run.Open(new GPSDetailPage(Lemonade));
            run.Do("tap 5");
            run.Open(new GPSDetailPage(Nachos));
            string cart = run.Do("tap 5", "tap 3");
            Assert.StartsWith("== GPSCartPage", cart);
            // One Lemonade at 2.25 plus one Nachos at 4.50 gives 6.75.
            Assert.Contains("Total amount: $6.75", cart);
            Assert.DoesNotContain("CART IS EMPTY", cart);

            // Picking quantity 3 for Lemonade gives 3 × 2.25 = 6.75, plus Nachos at 4.50, for
            // 11.25. Picking 3 for Nachos then gives 13.50 + 6.75 = 20.25.
            Assert.Contains("Total amount: $11.25", run.Do("pick 10 3"));
            Assert.Contains("Total amount: $20.25", run.Do("pick 17 3"));
            // Removing Lemonade leaves only the three Nachos, at 13.50.
            string removed = run.Do("tap 11");
            Assert.DoesNotContain("Lemonade", removed);
            Assert.Contains("Total amount: $13.50", removed);
            string empty = run.Do("tap 11");
            Assert.Contains("CART IS EMPTY", empty);
            Assert.Contains("You don't have any items in your cart", empty);
            // The empty cart also hides the order button.
            Assert.DoesNotContain("PLACE ORDER", empty);
        }

        [Fact]
        public void TheCartPageLinksEachItemToItsDetail()
        {
            using var run = AppRun.SignedIn();
            // The cart page starts empty; the next lines add Lemonade through its detail page.
            Assert.Contains("CART IS EMPTY", run.Open(new CartPage()));
            run.Open(new GPSDetailPage(Lemonade));
            run.Do("tap 5");
            string cart = run.Open(new CartPage());
            Assert.Contains("Total amount: $2.25", cart);
            // Tapping the cart item opens that product's detail page.
            Assert.Contains("| Lemonade  $2.25", run.Do("tap 5"));
        }

        [Fact]
        public void TheMenuShowsWishedItemsWhichMoveToTheCartOrGo()
        {
            using var run = AppRun.SignedIn();
            run.Do("tab 7");
            run.On("- image https://images.example/UserImages/lemonade.png");
            run.On("- image https://images.example/UserImages/colddrinks.png");
            run.On("- image https://images.example/UserImages/lemonade.png");
            // Images are tapped in sequence to reach a product before "tap 6" and "back". The
            // wishlist later holds Lemonade and Iced Tea.
            run.Do("tap 6", "back");
            run.On("- image https://images.example/UserImages/icedtea.png");
            run.Do("tap 6", "back", "back", "back", "menu");
            string wishlist = run.On("Wishlist");
            Assert.StartsWith("== WishlistPage \"Wishlist\"", wishlist);
            Assert.Contains("- Lemonade | $2.25", wishlist);
            Assert.Contains("- Iced Tea | $2.50", wishlist);
            // The cart badge is still 0, since wishing an item does not put it in the cart.
            Assert.Contains("(badge 0)", wishlist);

            string moved = run.On("[Move to Cart]");
            Assert.DoesNotContain("Lemonade", moved);
            // Moving Lemonade to the cart removes it from the wishlist and raises the badge to 1.
            Assert.Contains("(badge 1)", moved);
            Assert.Contains("WISHLIST IS EMPTY", run.On("[Remove]"));
        }

        [Fact]
        public void CheckoutNeedsDeliveryAndPaymentThenPlacesTheOrder()
        {
            using var run = AppRun.SignedIn();
            run.Open(new GPSDetailPage(Nachos));
            run.Do("tap 5", "tap 5", "tap 3");
            string checkout = run.Do("tap 14");
            Assert.StartsWith("== CheckoutPage \"Checkout\"", checkout);
            // Two Nachos at 4.50 come to 9.00.
            Assert.Contains("Total amount: $9.00", checkout);
            run.On("( ) Bring to my pool chair");
            // With only a delivery option chosen, paying is refused.
            Assert.Contains("Please choose a delivery and a payment option.", run.On("[PAY NOW]"));
            Assert.Contains("(x) Charge to my membership", run.On("( ) Charge to my membership"));
            string paid = run.On("[PAY NOW]");
            Assert.Contains("ALERT Order placed: Your order of $9.00 is placed: bring to my pool chair, charge to my membership.", paid);
            Assert.Contains("== MyClosetHomePage", paid);
            // Placing the order empties the cart and returns to the home page.
            Assert.Contains("CART IS EMPTY", run.Open(new GPSCartPage()));
        }
    }
}
