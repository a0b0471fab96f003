// Stand-in for the device's Xamarin.Essentials: only the members the app calls, answered by this
// machine (its network, a phone's display) and by the phone stand-in (offline, online).
using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    // The package's values, which the app is compiled against.
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access)
        {
            NetworkAccess = access;
        }

        public NetworkAccess NetworkAccess { get; }
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess { get; private set; } =
            NetworkInterface.GetIsNetworkAvailable() ? NetworkAccess.Internet : NetworkAccess.None;

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        /// <summary>
        /// The phone's network switch; a change raises ConnectivityChanged, as the device does.
        /// </summary>
        public static void SetNetworkAccess(NetworkAccess access)
        {
            if (NetworkAccess != access)
            {
                NetworkAccess = access;
                ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(access));
            }
        }
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred
    }

    public static class Browser
    {
        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode)
        {
            Console.WriteLine($"browser opens {uri}");
            return Task.CompletedTask;
        }
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double density)
        {
            Width = width;
            Density = density;
        }

        public double Width { get; }
        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        /// <summary>
        /// A phone's display width in pixels: 1080 at 3.0 density.
        /// </summary>
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 3.0);
    }

    public static class Preferences
    {
        /// <summary>
        /// This machine keeps no preference store and nothing writes one, so each key gives its default.
        /// </summary>
        public static string Get(string key, string defaultValue, string sharedName)
        {
            return defaultValue;
        }
    }
}
