/*
 * Checks the tabbed home screen reached after login. The app's main page is a MasterDetailPage
 * whose Detail navigation stack starts with the TabbedPage. Tests switch tabs with "tab N", tap
 * numbered items, and reach through that stack to read view models and pushed pages directly. The
 * tabs used are 1 My Membership, 2 Season Pass, 3 Food Menus, 4 Calendar, 5 messages and 7
 * products.
 */
using Xunit;

namespace GarleRo.Tests
{
    public class HomeTabsTests
    {
        [Fact]
        public void TheHomeTabsShowAfterLoginAndSwitch()
        {
            using var run = AppRun.SignedIn();
            string home = run.Do("wait 0");
            Assert.StartsWith("== MyClosetHomePage \"My Membership\"", home);
            Assert.Contains("tabs: 1 My Membership* | 2 Season Pass | 3 Food Menus | 4 Calendar", home);
            // This cast path goes from the MasterDetailPage, to the first page of its Detail stack
            // (the TabbedPage), to the current tab's view model.
            var tabs = (Xamarin.Forms.TabbedPage)((Xamarin.Forms.MasterDetailPage)Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack[0]).Detail.Navigation.NavigationStack[0];
            Assert.Equal("BannerSnack.png", ((GarleRo.ViewModels.Home.MyClosetHomePageViewModel)tabs.CurrentPage.BindingContext).BannerImage);
            Assert.StartsWith("== GPSHomePage \"Food Menus\"", run.Do("tab 3"));
            Assert.StartsWith("== MyClosetHomePage", run.Do("tab 1"));
        }

        [Fact]
        public void MyMembershipShowsTheUserAndOpensTheCards()
        {
            using var run = AppRun.SignedIn();
            string page = run.Do("wait 0");
            // Items 3 and 4 on My Membership are the signed-in user's name and email.
            Assert.Contains("3. Jane Smith\n4. jane@example.com\n", page);
            // Item 6 is a family member's card with its photo. Tapping it opens ClosetDetailPage,
            // and back returns to the tab.
            Assert.Contains("6. - image https://photos-api.example/UserImages/pool1/1002.png | Lucy Smith", page);
            Assert.StartsWith("== ClosetDetailPage", run.Do("tap 6"));
            Assert.Contains("My Membership", run.Do("back"));
            var main = Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack[0];
            Assert.StartsWith("== MyClosetHomePage", run.Do("tap 2"));
            // Item 2 pushes MainHomePage as the second page of the Detail stack, even though the
            // screen text still begins with MyClosetHomePage.
            Assert.IsType<GarleRo.Views.Home.MainHomePage>(((Xamarin.Forms.MasterDetailPage)main).Detail.Navigation.NavigationStack[1]);
        }

        [Fact]
        public void TheSeasonPassShowsMemberCodesOrScansThem()
        {
            // Two runs compare two accounts. Ann's Season Pass shows her QR codes, while Jane's
            // shows a live camera scanner instead.
            using (var run = new AppRun())
            {
                run.Start();
                string pass = run.Do("type 1 ann@example.com", "type 2 wave5", "tap 4", "tab 2");
                Assert.Contains("QR code: 5001.png,5002.png", pass);
                Assert.DoesNotContain("camera scanner", pass);
            }
            using (var run = AppRun.SignedIn())
            {
                string admin = run.Do("tab 2");
                Assert.Contains("(camera scanner, scanning)", admin);
                Assert.DoesNotContain("QR code", admin);
                // The scanned text is a comma-separated list of image names. The app beeps and
                // shows each one as an image under this run's UserImages path.
                string scanned = run.Do("scan 5001.png,5002.png");
                Assert.Contains("SOUND (beep)", scanned);
                Assert.Contains("- image " + run.BaseUri + "UserImages/5001.png", scanned);
                Assert.Contains("- image " + run.BaseUri + "UserImages/5002.png", scanned);
            }
        }

        [Fact]
        public void AFoodMenuOpensItsPage()
        {
            using var run = AppRun.SignedIn();
            run.Do("tab 3");
            // Item 6 is the first menu, and it opens a web page that points at that menu's PDF.
            Assert.Contains("Web page: https://menus.example/Splash/SunsetGrill0523.pdf", run.Do("tap 6"));
        }

        [Fact]
        public void TheCalendarHoldsTheSeason()
        {
            using var run = AppRun.SignedIn();
            string calendar = run.Do("tab 4");
            Assert.Contains("1. - 29 May 2021 10:00-20:00 Pool Opens", calendar);
            Assert.Contains("- 12 Sep 2021 18:00-22:00 Pool Closes for the Season at 6pm", calendar);
        }
    
        [Fact]
        public void MessagesListReadShareRefreshAndCart()
        {
            using var run = AppRun.SignedIn();
            string messages = run.Do("tab 5");
            // Item 6 opens the first article's full text, and item 15 after back opens a share
            // link.
            Assert.Contains("The pool opens on Memorial Day weekend", messages);
            Assert.Contains("New at the snack bar", messages);
            string article = run.Do("tap 6");
            Assert.StartsWith("== ReadMoreContentPage", article);
            Assert.Contains("The pool opens on Saturday, May 29 at 10am.", article);
            run.Do("back");
            Assert.Contains("OPEN https://splash-club.example/news/swim-lessons", run.Do("tap 15"));

            var page = (Xamarin.Forms.Page)((Xamarin.Forms.TabbedPage)((Xamarin.Forms.MasterDetailPage)Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack[0]).Detail.Navigation.NavigationStack[0]).CurrentPage;
            var loaded = ((GarleRo.ViewModels.Messages.MessagesHomePageViewModel)page.BindingContext).HomeCollection;
            // Item 4 reloads the list, and NotSame proves that the view model swapped in a new
            // HomeCollection rather than keeping the old one.
            Assert.Contains("New at the snack bar", run.Do("tap 4"));
            Assert.NotSame(loaded, ((GarleRo.ViewModels.Messages.MessagesHomePageViewModel)page.BindingContext).HomeCollection);
            Assert.StartsWith("== GPSCartPage", run.Do("tap 3"));
        }
    }
}
