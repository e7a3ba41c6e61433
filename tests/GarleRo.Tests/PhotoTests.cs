/*
 * Tests for member photos: taking a photo on a member's closet page uploads it and saves the
 * member, and adding a member needs both a name and a photo. App.BaseUri is pointed at a
 * "missing/" path so that uploads and saves fail. It is put back to run.BaseUri before the next
 * step that must succeed.
 */
using System.IO;
using GarleRo.ShoppingCart.Models;
using GarleRo.Views.Detail;
using GarleRo.Views.Forms;
using Xunit;

namespace GarleRo.Tests
{
    public class PhotoTests
    {
        [Fact]
        public void AMembersNewPhotoIsUploadedAndRecorded()
        {
            using var run = AppRun.SignedIn();
            string screen = run.Open(new ClosetDetailPage(new Product { ID = 2, Name = "Lucy Smith" }));
            Assert.Contains("My Membership", screen);
            // With no photo queued, the camera is reported as unavailable and nothing is uploaded.
            Assert.Contains("ALERT No Camera: Camera is not available.", run.Do("tap 3"));

            string photo = Path.Combine(run.Folder, "lucy.jpg");
            File.WriteAllBytes(photo, new byte[] { 1, 2, 3 });
            string saved = run.Do("photo " + photo, "tap 3");
            Assert.StartsWith("== ProgressBarPopup", saved);
            Assert.Contains("Member saved", saved);
            // The saved member record now points at the upload under pool1, and the uploaded bytes
            // are served back unchanged.
            Assert.Contains("pool1/lucy.jpg", run.Get("api/Member?user=1"));
            Assert.Equal("\u0001\u0002\u0003", run.Get("UserImages/lucy.jpg"));
            Assert.StartsWith("== ClosetDetailPage", run.Do("tap 2"));

            App.BaseUri = run.BaseUri + "missing/";
            run.Do("photo " + photo);
            string failed = run.On("[Take Photo]");
            Assert.Contains("ALERT Error: Not Found", failed);
            // An upload failure shows only the reason text, not the "Response status code" wording
            // used for failed saves.
            Assert.DoesNotContain("Response status code", failed);
            App.BaseUri = run.BaseUri;
            // Member ID 99 does not exist on the backend, so the upload succeeds but the save
            // returns 404 and the page stays open.
            run.Open(new ClosetDetailPage(new Product { ID = 99, Name = "Gone Member" }));
            string refused = run.Do("photo " + photo, "tap 3");
            Assert.Contains("ALERT Error: Response status code does not indicate success: 404", refused);
            Assert.Contains("== ClosetDetailPage", refused);
        }

        [Fact]
        public void AddMemberNeedsANameAndAPhoto()
        {
            using var run = AppRun.SignedIn();
            string screen = run.Open(new AddItemPage());
            Assert.Contains("Entry \"Member Name\"", screen);
            // Clears any image left from earlier tests, so the check on the next line sees a name
            // with no photo.
            App._myImage = "";
            Assert.Contains("Take member photo and enter name to continue.", run.Do("type 4 Max Smith", "tap 5"));

            string photo = Path.Combine(run.Folder, "max.jpg");
            File.WriteAllBytes(photo, new byte[] { 4 });
            App.BaseUri = run.BaseUri + "missing/";
            // The upload fails, but the later save attempt still runs and fails with its own 404
            // message.
            Assert.Contains("ALERT Error: Not Found", run.Do("photo " + photo, "tap 2"));
            Assert.Contains("ALERT Error: Response status code does not indicate success: 404", run.Do("tap 5"));
            App.BaseUri = run.BaseUri;
            run.Do("photo " + photo, "tap 2");
            Assert.StartsWith("== ProgressBarPopup", run.Do("tap 5"));
            // Once the base address is restored, the saved member carries the uploaded image URL
            // under pool1.
            Assert.Contains("\"Name\":\"Max Smith\",\"PreviewImage\":\"https://photos-api.example/UserImages/pool1/max.jpg\"", run.Get("api/Member?user=1"));
        }
    }
}
