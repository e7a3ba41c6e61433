/*
 * End-to-end tests that drive the signed-in app through the main menu screens: the closet gallery,
 * See and Snap photo capture, the shop, the GPS order form, and the home page. Each test starts an
 * AppRun and sends commands with Do or On. It then checks the returned screen text, which starts
 * with "== PageName". The `using` declarations dispose each run at the end of its test. Steps run
 * in order, because each command acts on whatever screen the previous one left open.
 */
using System.IO;
using Xunit;

namespace GarleRo.Tests
{
    public class MainMenuTests
    {
        /// <summary>
        /// Signs in, then sends "tab 6" to reach the menu page that holds the sp1d, sp2d and sp3d
        /// entries used below. The caller owns the returned run and must dispose it.
        /// </summary>
        static AppRun MainMenu()
        {
            var run = AppRun.SignedIn();
            run.Do("tab 6");
            return run;
        }

        [Fact]
        public void MyClosetShowsTheGalleryAndItsButtons()
        {
            using var run = MainMenu();
            string closet = run.On("sp1d");
            Assert.StartsWith("== SeeSnap3", closet);
            Assert.Contains("2. My Closet", closet);
            Assert.Contains("/ Lucy Smith", closet);
            // Selecting a member updates the header text right away. The "image selected.png"
            // marker shows up only after the "wait 0" on the next line lets the queued work run.
            Assert.Contains("1 Selected", run.On("Lucy Smith"));
            Assert.Contains("image selected.png", run.Do("wait 0"));
            string snap = run.On("[Add Item]");
            Assert.StartsWith("== SeeSnap", snap);
            Assert.Contains("2. My Closet", snap);
            // Going back returns to the closet, so the [Shop] button can be found on the next
            // line.
            run.Do("back");
            Assert.StartsWith("== OrderGPS", run.On("[Shop]"));
        }

        [Fact]
        public void SeeAndSnapDetectsThePhotoAndShops()
        {
            using var run = MainMenu();
            run.On("sp2d");
            // Continuing before any photo is queued gives an alert and no navigation.
            Assert.Contains("ALERT GarleRo: Please snap a photo.", run.On("[Continue]"));
            string photo = Path.Combine(run.Folder, "watch.jpg");
            File.WriteAllBytes(photo, new byte[] { 1 });
            // The "photo" command queues the file and a label for the next camera request. The
            // label becomes the detected item, shown as "7. Watch".
            run.Do("photo " + photo + " Watch");
            Assert.Contains("7. Watch", run.On("[Take Photo]"));
            // A second queued photo replaces the result, so [Choose Photo] lists Shoes instead of
            // Watch.
            run.Do("photo " + photo + " Shoes");
            Assert.Contains("7. Shoes", run.On("[Choose Photo]"));
            string processing = run.On("[Continue]");
            Assert.StartsWith("== SeeSnap2", processing);
            Assert.Contains("Processing Shoes...", processing);
            string register = run.On("[Continue]");
            Assert.StartsWith("== ShopRegister", register);
            // The register page lists the images Image19 through Image24, six entries checked one
            // by one.
            for (int i = 19; i <= 24; i++)
                Assert.Contains("image Image" + i + ".png", register);
            // A 2500 ms wait alone keeps the register page open; the assert on the next line shows
            // that only "back" followed by the wait reaches the shop page.
            Assert.StartsWith("== ShopRegister", run.Do("wait 2500"));
            Assert.StartsWith("== ShopPage", run.Do("back", "wait 2500"));
            run.Do("back", "back");
            Assert.StartsWith("== MyiOsPage", run.On("[Real Time]"));
        }

        [Fact]
        public void TheShopSelectsCategoriesAndOpensItems()
        {
            using var run = AppRun.SignedIn();
            // The shop opens with Swimwear marked "(outlined)" as the selected category.
            Assert.Contains("- (tap) Grid Swimwear | (outlined) | Swimwear", run.Open(new ShopPage()));
            string selected = run.On("(tap) Grid Pool Toys");
            Assert.Contains("- (tap) Grid Pool Toys | (outlined) | Pool Toys", selected);
            // Selecting Pool Toys moves the outline, and Swimwear loses its "(outlined)" mark.
            Assert.Contains("- (tap) Grid Swimwear | Swimwear", selected);
            string detail = run.Do("tap 14");
            Assert.StartsWith("== ShopDetailPage", detail);
            Assert.Contains("Swim Trunks", detail);
            Assert.Contains("$24.99", detail);
            // Tapping the detail page's tap target goes back to the shop page.
            Assert.StartsWith("== ShopPage", run.On("(tap)"));
        }

        [Fact]
        public void OrderMyGPSAsksForEachShippingFieldThenConfirms()
        {
            using var run = MainMenu();
            string order = run.On("sp3d");
            Assert.Contains("# Embeddable GPS", order);
            Assert.Contains("# Standalone GPS", order);
            string form = run.On("[Continue]");
            Assert.StartsWith("== OrderGPS2", form);
            // Field order matters. Each [Continue] alerts about the first empty field, so filling
            // the fields in this order makes the alert name the next field each time, from email
            // down to phone number.
            foreach (var (field, value, alert) in new[]
            {
                ("Email", "ann@example.com", "email address"), ("Full Name", "Ann Lee", "full name"), ("Address", "7 Elm Street", "street address"),
                ("City", "Springfield", "city"), ("State", "IL", "state"), ("Zip", "62703", "zipcode"), ("Phone", "555-0100", "phone number"),
            })
            {
                Assert.Contains("Please enter your " + alert + ".", run.On("[Continue]"));
                run.On("Entry \"" + field, value);
            }
            // The eighth [Continue] runs only once all seven fields are filled, so it moves on to
            // the confirmation page.
            string confirm = run.On("[Continue]");
            Assert.StartsWith("== OrderGPS3", confirm);
            Assert.Contains("7 Elm Street", confirm);
            Assert.Contains("62703", confirm);
            // Submitting the order goes to the home page.
            Assert.StartsWith("== HomePage", run.On("[Submit]"));
        }

        [Fact]
        public void HomePageShowsTheBackendCaptionsAndFindMyFashionItsGPSProducts()
        {
            using var run = MainMenu();
            run.On("sp1d");
            string home = run.On("home-icon");
            Assert.StartsWith("== HomePage", home);
            Assert.Contains("Order My GPS", home);
            // Find My Fashion lists only products marked "*GPS*". The DoesNotContain check on
            // Fossil confirms that other products are left out.
            string fashion = run.On("im4");
            Assert.Contains("Find My Fashion", fashion);
            Assert.Contains("Coach *GPS* / Leather tote", fashion);
            Assert.Contains("Ray-Ban *GPS* / Aviator sunglasses", fashion);
            Assert.Contains("Speedo *GPS* / Swim goggles", fashion);
            Assert.DoesNotContain("Fossil", fashion);
            run.Do("back");
            // Back from Find My Fashion goes to the home page, and its hamburger menu leads to the
            // main page.
            Assert.StartsWith("== MainPage", run.On("hamburgerMenu"));
        }
    }
}
