// Stand-in for the Plugin.FacebookClient assembly (not served by any registry): Facebook sign-in, a service that
// cannot be reached here. No one is ever signed in: a login answers why, and signing out has nothing to end.
using System.Threading.Tasks;

namespace Plugin.FacebookClient
{
    /// <summary>The outcome of a sign-in: the user's id on success, else the service's answer.</summary>
    public class LoginResult
    {
        public bool Succeeded { get; set; }
        public string Message { get; set; }
        public string UserId { get; set; }
    }

    public interface IFacebookClient
    {
        Task<LoginResult> LoginAsync();

        void Logout();
    }

    public static class CrossFacebookClient
    {
        public static IFacebookClient Current { get; } = new Client();

        class Client : IFacebookClient
        {
            public Task<LoginResult> LoginAsync() =>
                Task.FromResult(new LoginResult { Message = "Facebook sign-in cannot be reached from this stand-in; no one was signed in." });

            public void Logout()
            {
            }
        }
    }
}
