/*
 * Tests for the app shell: loading the members table at sign-in, the flyout menu, settings and
 * password change, behavior when the backend is missing or unreachable, and the close prompt on
 * the main page.
 */
using System.Linq;
using Xunit;

namespace GarleRo.Tests
{
    public class ShellTests
    {
        [Fact]
        public void TheMainPageLoadsTheMembersTable()
        {
            using var run = AppRun.SignedIn();
            // Sign-in loads five members, in table order, into App._myProducts.
            Assert.Equal(new[] { "Jane Smith", "Lucy Smith", "Tom Brown", "Ann Lee", "Max Lee" }, App._myProducts.Select(p => p.Description));
            Assert.Equal("https://photos-api.example/UserImages/pool1/1002.png", App._myProducts[1].Image);
        }

        [Fact]
        public void TheFlyoutShowsTheMemberCodesAndOpensItsPages()
        {
            using var run = AppRun.SignedIn();
            run.Do("menu");
            Assert.StartsWith("== AboutUsSimplePage \"About Us\"", run.Do("tap 2"));
            string menu = run.Do("back", "menu");
            Assert.Contains("1. QR code: 1001.png,1002.png", menu);
            Assert.Contains("| Log Out", menu);
            Assert.StartsWith("== ContactUsPage \"Contact Us\"", run.Do("tap 3"));
            Assert.StartsWith("== MyClosetHomePage", run.Do("back", "menu", "tap 5"));
            Assert.StartsWith("== SimpleLoginPage \"Log Out\"", run.Do("menu", "tap 6"));
            // Logging out resets App.CurrentUserId to 0.
            Assert.Equal(0, App.CurrentUserId);
        }

        [Fact]
        public void SettingsUpdatesThePasswordAndLogsOut()
        {
            using var run = AppRun.SignedIn();
            string settings = run.Do("menu", "tap 4");
            Assert.Contains("2. Entry \"Name\": Jane Smith", settings);
            // Validation order: empty password fields are reported first, then a mismatch, then
            // any backend error.
            Assert.Contains("ALERT Alert: Please fill out password fields", run.Do("tap 6"));
            Assert.Contains("ALERT Alert: Password entries do not match", run.Do("type 3 jane@example.com", "type 4 newpass", "type 5 other", "tap 6"));
            App.BaseUri = run.BaseUri + "missing/";
            Assert.Contains("ALERT Error: Response status code does not indicate success: 404", run.Do("type 5 newpass", "tap 6"));
            // After the failed request, the top page's SettingsPageViewModel must have IsBusy
            // cleared again.
            Assert.False(((GarleRo.ViewModels.Forms.SettingsPageViewModel)Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Last().BindingContext).IsBusy);
            App.BaseUri = run.BaseUri;
            Assert.Contains("ALERT Alert: Your password has been updated", run.Do("tap 6"));

            Assert.StartsWith("== SimpleLoginPage", run.Do("tap 7"));
            // Logging out writes "0" to splash_id.txt and an empty password to splash_pwd.txt.
            Assert.Equal("0", run.Read("splash_id.txt"));
            Assert.Equal("", run.Read("splash_pwd.txt"));
            // The old password is now rejected and the updated one on the next line signs in.
            Assert.Contains("combination is incorrect", run.Do("type 1 jane@example.com", "type 2 splash123", "tap 4"));
            Assert.StartsWith("== MyClosetHomePage", run.Do("type 2 newpass", "tap 4"));
        }

        [Fact]
        public void WithoutItsBackendThePagesSaySoAndStay()
        {
            using var run = AppRun.SignedIn();
            run.Open(new GarleRo.Views.Forms.AddItemPage());
            App.BaseUri = run.BaseUri + "missing/";
            // A 404 while reloading members leaves App._myProducts empty and shows no alert.
            string empty = run.On("[Cancel]");
            Assert.StartsWith("== MyClosetHomePage", empty);
            Assert.DoesNotContain("ALERT", empty);
            Assert.Empty(App._myProducts);

            AppRun.Unreachable();
            run.Open(new GarleRo.Views.Forms.AddItemPage());
            // Cancel, the flyout and the tabs are each tried while the backend refuses
            // connections. Their screens are joined so that a single assert covers all of them.
            string offline = run.On("[Cancel]") + run.Do("menu") + run.Do("tap 5", "tab 6");
            run.On("sp1d");
            string home = run.On("home-icon");
            Assert.Contains("ALERT Error: Connection refused", offline);
            Assert.Contains("ALERT Error: Connection refused", home);
            // The home page still renders even though its caption load failed.
            Assert.Contains("== HomePage\n", home);
            Assert.DoesNotContain("UNHANDLED", offline + home);
        }

        [Fact]
        public void BackOnTheMainPageAsksBeforeClosing()
        {
            using var run = AppRun.SignedIn();
            Assert.Contains("ALERT Alert: Are you sure you want to close? [Yes/No]", run.Do("back"));
            // Answering "no" keeps the main page open; "yes" closes the phone.
            Assert.StartsWith("== MyClosetHomePage", run.Do("no"));
            Assert.False(run.Phone.Closed);
            run.Do("back", "yes");
            Assert.True(run.Phone.Closed);
        }
    }
}
