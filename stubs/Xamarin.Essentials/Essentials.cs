// Stand-in for the device APIs of Xamarin.Essentials that the app calls (the served package's netstandard build
// only throws for them): the network connection, which the device (the phone stand-in's `offline` and
// `online`) sets.
using System;

namespace Xamarin.Essentials
{
    public enum NetworkAccess { None, Internet }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access) => NetworkAccess = access;

        public NetworkAccess NetworkAccess { get; }
    }

    public static class Connectivity
    {
        static NetworkAccess access = NetworkAccess.Internet;

        public static NetworkAccess NetworkAccess => access;

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        /// <summary>Called by the device when it starts: connected, and no app listening yet.</summary>
        public static void Restart()
        {
            access = NetworkAccess.Internet;
            ConnectivityChanged = null;
        }

        /// <summary>Called by the device when its connection changes.</summary>
        public static void SetNetworkAccess(NetworkAccess value)
        {
            if (access == value)
                return;
            access = value;
            ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(value));
        }
    }
}
