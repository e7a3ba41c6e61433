// Stand-in for the Plugin.FacebookClient assembly (not served by any registry): Facebook sign-in, a service that
// cannot be reached here. No one is ever signed in, so signing out has nothing to end.
namespace Plugin.FacebookClient
{
    public interface IFacebookClient
    {
        bool IsLoggedIn { get; }

        void Logout();
    }

    public static class CrossFacebookClient
    {
        public static IFacebookClient Current { get; } = new Client();

        class Client : IFacebookClient
        {
            public bool IsLoggedIn => false;

            public void Logout()
            {
            }
        }
    }
}
