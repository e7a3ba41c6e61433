/*
 * With live: true, the app takes its offers from the backend (Pretzel Bites, Frozen Lemonade)
 * instead of its built-in samples (Nachos). The device's offline and online commands switch it to
 * the no-internet page and back.
 */
using Xunit;

namespace GarleRo.Tests
{
    public class LiveTests
    {
        [Fact]
        public void LiveModeTakesTheOffersFromTheBackend()
        {
            using var run = new AppRun();
            Assert.StartsWith("== SimpleLoginPage", run.Start(live: true));
            string home = run.Do("type 1 jane@example.com", "type 2 splash123", "tap 4");
            Assert.StartsWith("== MyClosetHomePage", home);
            Assert.Contains("| Pretzel Bites", home);
            string products = run.Do("tab 7");
            Assert.Contains("| Pretzel Bites |  Min 20% OFF", products);
            Assert.Contains("| Frozen Lemonade |  Min 15% OFF", products);
            Assert.DoesNotContain("Nachos", products);
            // Live mode initializes the shared SQLite database, but a plain login stores no user
            // info in it.
            Assert.True(GarleRo.ShoppingCart.BackupServices.SQLiteDatabase.Shared.Initialized);
            Assert.Null(GarleRo.ShoppingCart.BackupServices.SQLiteDatabase.Shared.GetUserInfo());
        }

        [Fact]
        public void GoingOfflineShowsTheNoInternetPageUntilOnline()
        {
            using var run = new AppRun();
            run.Start(live: true);
            Assert.StartsWith("== NoInternetConnectionPage", run.Do("offline"));
            Assert.StartsWith("== SimpleLoginPage", run.Do("online"));
        }
    }
}
