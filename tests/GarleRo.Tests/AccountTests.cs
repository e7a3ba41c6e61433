using System.IO;
using GarleRo.Views.Forms;
using Xunit;

namespace GarleRo.Tests
{
    public class AccountTests
    {
        [Fact]
        public void TheOlderLoginChecksItsFieldsAndTheBackend()
        {
            using var run = new AppRun();
            run.Start();
            run.Open(new MainPage(null));
            // With both fields empty, tapping the PancakeView (the login button) shows the field
            // message. The later steps show that a request only goes out once both fields hold
            // text.
            Assert.Contains("Please enter your email address and password.", run.On("(tap) PancakeView"));
            run.On("Entry \"Email\"", "tom@example.com");
            run.On("Entry \"Password\"", "winter");
            // A wrong password reaches the backend, and the backend's rejection text is shown on
            // the same page.
            Assert.Contains("Email address and/or password combination is incorrect.", run.On("(tap) PancakeView"));
            run.On("Entry \"Password\"", "summer");
            // Unreachable takes a free loopback port and closes it again, so the next request
            // fails with "Connection refused". The alert appears and the screen stays on MainPage.
            AppRun.Unreachable();
            string offline = run.On("(tap) PancakeView");
            Assert.Contains("ALERT GarleRo: Connection refused", offline);
            Assert.Contains("== MainPage", offline);
            App.BaseUri = run.BaseUri;
            Assert.StartsWith("== HomePage", run.On("(tap) PancakeView"));
            Assert.Equal(2, App.CurrentUserId);
            // Back returns to MainPage, where the "Don't have an account?" line opens the first
            // wizard page.
            run.Do("back");
            Assert.StartsWith("== CreateAccount", run.On("Don't have an account?"));

            // A new MainPage fills its fields from these two files, so the tap below logs in
            // without anything being typed.
            File.WriteAllText(Path.Combine(run.Folder, "splash_email.txt"), "tom@example.com");
            File.WriteAllText(Path.Combine(run.Folder, "splash_password.txt"), "summer");
            Assert.Contains("Entry \"Password\": summer", run.Open(new MainPage(null)));
            Assert.StartsWith("== HomePage", run.On("(tap) PancakeView"));
        }

        [Fact]
        public void SocialLoginShowsTheNetworksAnswerAndStays()
        {
            using var run = AppRun.SignedIn();
            // These taps follow the menu path from tab 6 to the page that holds the social login
            // buttons.
            run.Do("tab 6");
            run.On("sp1d");
            run.On("home-icon");
            run.On("hamburgerMenu");
            // The network cannot be reached, so an alert reports that no one was signed in and the
            // app stays on the page titled Login.
            string answer = run.On("[Login with Facebook]");
            Assert.Contains("ALERT Login: Facebook sign-in cannot be reached from this stand-in; no one was signed in.", answer);
            Assert.Contains("== MainPage \"Login\"", answer);
        }

        [Fact]
        public void TheWizardRegistersANewUserWhoCanThenLogIn()
        {
            using var run = AppRun.SignedIn();
            // With _userID set to 2, CreateAccount opens filled with that user's email and
            // address, as the next two asserts show.
            App._userID = 2;
            string account = run.Open(new CreateAccount());
            Assert.Contains("Entry \"Email\": tom@example.com", account);
            Assert.Contains("Entry \"Address (optional)\": 40 Lake Road", account);
            // Each required field is emptied in turn, and each gives its own message: Email first,
            // then Full Name, then Password.
            run.On("Entry \"Email\"", "");
            Assert.Contains("Please enter your email address.", run.On("[Continue]"));
            run.On("Entry \"Email\"", "Sam@Example.com");
            run.On("Entry \"Full Name\"", "");
            Assert.Contains("Please enter your full name.", run.On("[Continue]"));
            run.On("Entry \"Full Name\"", "Sam Reed");
            run.On("Entry \"Password\"", "");
            Assert.Contains("Please enter your password.", run.On("[Continue]"));
            run.On("Entry \"Password\"", "dive9");
            run.On("Entry \"Retype Password\"", "dive9");
            string step2 = run.On("[Continue]");
            Assert.StartsWith("== CreateAccount2", step2);
            Assert.Contains("sam@example.com", step2);
            Assert.Equal("sam@example.com", run.Read("splash_email.txt"));
            Assert.Equal("dive9", run.Read("splash_password.txt"));
            Assert.Equal("40 Lake Road", run.Read("splash_address.txt"));
            // Asking the backend directly proves that the account was created with the full name
            // typed in the wizard.
            Assert.Contains("\"full_name\":\"Sam Reed\"", run.Login("sam@example.com", "dive9"));
            Assert.StartsWith("== CreateAccount3", run.On("[Continue]"));

            run.Open(new SimpleLoginPage());
            // On SimpleLoginPage, entries 1 and 2 are email and password and item 4 is the login
            // button. The new user signs in and lands on the home tabs.
            Assert.StartsWith("== MyClosetHomePage", run.Do("type 1 sam@example.com", "type 2 dive9", "tap 4"));
            Assert.Equal("Sam Reed", App.UserName);

            AppRun.Unreachable();
            string offline = run.Open(new CreateAccount());
            Assert.Contains("ALERT Error: Connection refused", offline);
            Assert.Contains("Entry \"Email\": sam@example.com", offline);
        }

        [Fact]
        public void TheWizardStepsRequireTheirChoicesAndFinishHome()
        {
            using var run = AppRun.SignedIn();
            // Steps 3 and 4 each refuse Continue until a choice is picked: a gender on step 3,
            // then a language and region on step 4.
            run.Open(new CreateAccount3());
            Assert.Contains("Please select your gender.", run.On("[Continue]"));
            run.On("Pick", "Female");
            Assert.StartsWith("== CreateAccount4", run.On("[Continue]"));
            Assert.Contains("Please select your language and region.", run.On("[Continue]"));
            run.On("Pick \"Select Language", "English (US)");
            string categories = run.On("[Continue]");
            Assert.StartsWith("== CreateAccount5", categories);
            // The edit image starts a selection with "0 Selected". Tapping Swimming and then
            // Diving brings the count to 2.
            Assert.Contains("0 Selected", run.On("(tap) Image selectionedit.png"));
            run.On("- image splash-profile.png | Swimming");
            Assert.Contains("2 Selected", run.On("- image splash-profile.png | Diving"));
            Assert.Contains("Music Library", run.On("(tap) Image selectioncancel.png"));
            // Continue on the category step reports a successful registration, and Finish then
            // goes to HomePage.
            Assert.Contains("Registration successful!", run.On("[Continue]"));
            Assert.StartsWith("== HomePage", run.On("[Finish]"));
        }

        [Fact]
        public void TheSignUpPageRegistersTheUser()
        {
            using var run = new AppRun();
            run.Start();
            run.Open(new SimpleSignUpPage());
            // Name and email are checked first. After that, different password and confirmation
            // values give the mismatch message.
            Assert.Contains("Please enter your name and email address.", run.On("[SIGN UP]"));
            run.On("Entry \"Name\"", "Lena Park");
            run.On("Entry \"Email\"", "lena@example.com");
            run.On("Entry \"Password\"", "float1");
            run.On("Entry \"Confirm Password\"", "float2");
            Assert.Contains("Password is mismatched", run.On("[SIGN UP]"));
            run.On("Entry \"Confirm Password\"", "float1");
            // Adding "missing/" to the base URI makes the sign-up request return 404, so an error
            // alert shows and the page stays.
            App.BaseUri = run.BaseUri + "missing/";
            string failed = run.On("[SIGN UP]");
            Assert.Contains("ALERT Error: Response status code does not indicate success: 404", failed);
            Assert.Contains("== SimpleSignUpPage", failed);
            App.BaseUri = run.BaseUri;
            // With the real base URI restored, sign-up succeeds and opens SimpleLoginPage. The
            // backend login below then confirms the new user.
            Assert.StartsWith("== SimpleLoginPage", run.On("[SIGN UP]"));
            Assert.Contains("\"full_name\":\"Lena Park\"", run.Login("lena@example.com", "float1"));
        }
    }
}
