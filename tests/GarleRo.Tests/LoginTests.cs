/*
 * Exercises SimpleLoginPage, where item 1 is email, 2 password, 3 forgot password, 4 login and 6
 * remember me. Item 5 opens the sign-up web page. The checks cover the field alerts, the backend
 * check, the files that remember me writes to the run's folder, and how the next start uses those
 * files.
 */
using System.IO;
using Xunit;

namespace GarleRo.Tests
{
    public class LoginTests
    {
        [Fact]
        public void StartOpensLoginUnlessAUserIsRemembered()
        {
            using var run = new AppRun();
            Assert.StartsWith("== SimpleLoginPage", run.Start());
        }

        [Fact]
        public void LoginChecksTheFieldsAndTheBackend()
        {
            using var run = new AppRun();
            run.Start();
            // The fields are checked in this order: both empty, then password empty, then email
            // empty. "type 1 " clears the email entry.
            Assert.Contains("ALERT Alert: Please enter your email and password", run.Do("tap 4"));
            Assert.Contains("ALERT Alert: Please enter your password", run.Do("type 1 jane@example.com", "tap 4"));
            Assert.Contains("ALERT Alert: Please enter your email address", run.Do("type 1 ", "type 2 splash123", "tap 4"));
            Assert.Contains("Email address and/or password combination is incorrect.", run.Do("type 1 jane@example.com", "type 2 wrong", "tap 4"));
            string screen = run.Do("type 2 splash123", "tap 4");
            Assert.StartsWith("== MyClosetHomePage", screen);
            Assert.Equal(1, App.CurrentUserId);
            Assert.Equal("jane@example.com", App.UserEmailId);
            Assert.Equal("Jane Smith", App.UserName);
            // Without remember me, no splash_id.txt is written.
            Assert.False(File.Exists(Path.Combine(run.Folder, "splash_id.txt")));
        }

        [Fact]
        public void AnInvalidEmailIsFlaggedAndNotSent()
        {
            using var run = new AppRun();
            run.Start();
            string screen = run.Do("type 1 jane.example.com", "type 2 splash123", "tap 5");
            Assert.Contains("Please enter a valid email address", screen);
            Assert.StartsWith("== SimpleLoginPage", screen);
            // A malformed email is flagged on the page itself, and no alert appears.
            Assert.DoesNotContain("ALERT", screen);
        }

        [Fact]
        public void RememberMeKeepsTheUserForTheNextStart()
        {
            using var run = new AppRun();
            run.Start();
            run.Do("type 1 tom@example.com", "type 2 summer", "check 6", "tap 4");
            Assert.Equal("2", run.Read("splash_id.txt"));
            Assert.Equal("tom@example.com", run.Read("splash_email.txt"));
            Assert.Equal("Tom Brown", run.Read("splash_fullname.txt"));
            Assert.Equal("summer", run.Read("splash_pwd.txt"));
            // Starting again in the same folder reads the saved id and goes straight to the home
            // tabs as Tom.
            Assert.StartsWith("== MyClosetHomePage", run.Start());
            Assert.Equal("Tom Brown", App.UserName);

            // With the saved id set to "0", start shows the login page instead, but with the saved
            // password filled in and remember me still checked.
            File.WriteAllText(Path.Combine(run.Folder, "splash_id.txt"), "0");
            string login = run.Start();
            Assert.Contains("2. Entry \"Password\": summer", login);
            Assert.Contains("[x] REMEMBER ME", login);
        }

        [Fact]
        public void SignUpAndResetPasswordOpenTheirPages()
        {
            using var run = new AppRun();
            run.Start();
            Assert.Contains("Web page: https://member-signup.example/s/membership", run.Do("tap 5"));
            Assert.StartsWith("== SimpleLoginPage", run.Do("back"));
            string forgot = run.Do("tap 3");
            Assert.StartsWith("== SimpleForgotPasswordPage", forgot);
            Assert.Contains("Entry \"Email\"", forgot);
        }
    }
}
