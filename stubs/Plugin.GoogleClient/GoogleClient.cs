// Stand-in for the Plugin.GoogleClient assembly (not served by any registry): Google sign-in, a service that
// cannot be reached here. No one is ever signed in, so signing out has nothing to end.
namespace Plugin.GoogleClient
{
    public interface IGoogleClient
    {
        bool IsLoggedIn { get; }

        void Logout();
    }

    public static class CrossGoogleClient
    {
        public static IGoogleClient Current { get; } = new Client();

        class Client : IGoogleClient
        {
            public bool IsLoggedIn => false;

            public void Logout()
            {
            }
        }
    }
}
