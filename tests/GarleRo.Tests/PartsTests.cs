/*
 * Tests for single parts used outside the menu flow: the camera results page, the feedback list,
 * and direct backend reads through the Refit Instagram client and AWSDataStore.GetTableJSON.
 */
using System.Threading.Tasks;
using GarleRo.Views.Detail;
using Refit;
using Xamarin.Forms;
using Xunit;

namespace GarleRo.Tests
{
    public class PartsTests
    {
        [Fact]
        public void TheCameraPageShowsItsResults()
        {
            using var run = AppRun.SignedIn();
            var camera = new CameraPage();
            run.Open(camera);
            // GotoResultsPage's task is discarded. The "wait 0" on the next line lets the
            // navigation finish before the screen is read.
            _ = camera.GotoResultsPage("Watch", "https://images.example/UserImages/watch.png");
            string results = run.Do("wait 0");
            Assert.StartsWith("== SeeSnapResultsPage \"See and Snap\"", results);
            Assert.Contains("1. Watch", results);
        }

        [Fact]
        public void TheFeedbackViewListsTheReviewsAndOpensOne()
        {
            using var run = AppRun.SignedIn();
            // The view is given the shared FeedbackViewModel from ViewModelLocator and wrapped in
            // a ContentPage so it can be opened as a page.
            run.Open(new ContentPage { Content = new FeedbackView { BindingContext = ViewModelLocator.FeedbackViewModel } });
            string reviews = run.Do("wait 0");
            Assert.Contains("Ann Lee", reviews);
            Assert.Contains("Good portion for the price.", reviews);
            Assert.Contains("Tasty, but the wait was long on the Fourth.", reviews);
            // Tapping a review's layout, picked out by its user image URL, shows that review's
            // author and text as an alert.
            Assert.Contains("ALERT Tom Brown: Good portion for the price.", run.On("(tap) StackLayout https://images.example/UserImages/tom.png"));
        }

        [Fact]
        public void TheInstagramApiAndGetTableJSONReadTheBackend()
        {
            // Started without signing in, because only the backend at run.BaseUri is needed.
            using var run = new AppRun();
            run.Start();
            var api = RestService.For<IInstagramApi>(run.BaseUri);
            // Task.Run(...).Result blocks the test until the Refit call has returned and its body
            // has been read.
            string media = Task.Run(async () => await (await api.GetUser("token")).Content.ReadAsStringAsync()).Result;
            Assert.Contains("\"caption\":\"Opening day at the pool\"", media);
            // Reads the menu_caption column of the menus table; the backend's value here is "My
            // Closet".
            Assert.Equal("My Closet", Task.Run(() => AWSDataStore.GetTableJSON("menus", "menu_caption")).Result);
        }
    }
}
