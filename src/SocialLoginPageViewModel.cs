using System.Collections.ObjectModel;
using System.Windows.Input;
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

    /// <summary>The login page's social sign-in buttons. The networks' sign-in services cannot be reached here.</summary>
    public class SocialLoginPageViewModel : BaseVM
    {
        readonly IOAuth2Service oAuth2Service;

        public SocialLoginPageViewModel(IOAuth2Service oAuth2Service)
        {
            this.oAuth2Service = oAuth2Service;
            OnLoginCommand = new Command<AuthenticationNetwork>(async network =>
                await Application.Current.MainPage.DisplayAlert("Login", network.Name + " sign-in is not available.", "OK"));
        }

        public ObservableCollection<AuthenticationNetwork> AuthenticationNetworks { get; } = new ObservableCollection<AuthenticationNetwork>
        {
            new AuthenticationNetwork { Name = "Facebook", Icon = "facebook.png", Foreground = Color.White, Background = Color.FromHex("#3b5998") },
            new AuthenticationNetwork { Name = "Google", Icon = "google.png", Foreground = Color.Black, Background = Color.White },
        };

        public ICommand OnLoginCommand { get; }
    }
}
