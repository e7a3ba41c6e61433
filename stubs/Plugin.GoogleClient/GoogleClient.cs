// Stand-in for the Plugin.GoogleClient assembly (not served by any registry): Google sign-in, a service that
// cannot be reached here. No one is ever signed in: a login answers why, and signing out has nothing to end.
using System.Threading.Tasks;

namespace Plugin.GoogleClient
{
    /// <summary>The outcome of a sign-in: the user's id on success, else the service's answer.</summary>
    public class LoginResult
    {
        public bool Succeeded { get; set; }
        public string Message { get; set; }
        public string UserId { get; set; }
    }

    public interface IGoogleClient
    {
        Task<LoginResult> LoginAsync();

        void Logout();
    }

    public static class CrossGoogleClient
    {
        public static IGoogleClient Current { get; } = new Client();

        class Client : IGoogleClient
        {
            public Task<LoginResult> LoginAsync() =>
                Task.FromResult(new LoginResult { Message = "Google sign-in cannot be reached from this stand-in; no one was signed in." });

            public void Logout()
            {
            }
        }
    }
}
