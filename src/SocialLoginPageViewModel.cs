/*
 * Lists the two sign-in networks with their button colours. OnLoginCommand signs in with
 * Facebook's client when the tapped network is named "Facebook" and with Google's client
 * otherwise. Both results go to OpenHomeAsync, which either shows the network's message or pushes
 * HomePage with the signed-in user's id and network name.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Plugin.FacebookClient;
using Plugin.GoogleClient;
using Xamarin.Forms;

namespace GarleRo
{
    /// <summary>A social network to sign in with, as its button shows it.</summary>
    public class AuthenticationNetwork
    {
        public string Name { get; set; }
        public ImageSource Icon { get; set; }
        public Color Foreground { get; set; }
        public Color Background { get; set; }
    }

    /// <summary>The login page's social sign-in buttons: each signs in with its network's client.</summary>
    public class SocialLoginPageViewModel : BaseVM
    {
        public SocialLoginPageViewModel(IOAuth2Service oAuth2Service)
        {
            OnLoginCommand = new Command<AuthenticationNetwork>(async network =>
            {
                // Any name other than "Facebook" goes to the Google client.
                if (network.Name == "Facebook")
                {
                    var result = await CrossFacebookClient.Current.LoginAsync();
                    // The two clients return different result types, so the fields that both share
                    // are passed separately.
                    await OpenHomeAsync(network, result.Succeeded, result.Message, result.UserId);
                }
                else
                {
                    var result = await CrossGoogleClient.Current.LoginAsync();
                    await OpenHomeAsync(network, result.Succeeded, result.Message, result.UserId);
                }
            });
        }

        /// <summary>Opens HomePage for the network the user signed in with, or shows the network's answer.</summary>
        static async Task OpenHomeAsync(AuthenticationNetwork network, bool succeeded, string message, string userId)
        {
            if (!succeeded)
            {
                // On failure the user stays on the login page after the alert.
                await Application.Current.MainPage.DisplayAlert("Login", message, "OK");
                return;
            }

            // Only Id and Name are filled in; Logo, Picture, Foreground and Background stay null.
            var networkAuthData = new NetworkAuthData { Id = userId, Name = network.Name };
            await Application.Current.MainPage.Navigation.PushAsync(new HomePage(networkAuthData));
        }

        /// <summary>
        /// The icon file names convert implicitly to ImageSource values.
        /// </summary>
        public ObservableCollection<AuthenticationNetwork> AuthenticationNetworks { get; } = new ObservableCollection<AuthenticationNetwork>
        {
            new AuthenticationNetwork { Name = "Facebook", Icon = "facebook.png", Foreground = Color.White, Background = Color.FromHex("#3b5998") },
            new AuthenticationNetwork { Name = "Google", Icon = "google.png", Foreground = Color.Black, Background = Color.White },
        };

        public ICommand OnLoginCommand { get; }
    }
}
