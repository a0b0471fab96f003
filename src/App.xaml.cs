/*
 * Reports internet connectivity and screen views for the whole app, then shows the Shell as the
 * main page. The "IsConnected" flag is published through MessagingCenter from two places: a
 * command run once in OnStart, and a handler for each later Connectivity.ConnectivityChanged
 * event. Both paths also show a "No Internet Connection!" alert whenever access is not full
 * internet. Each appearing page is passed to the platform service for screen tracking.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using BELVODOR.Forms.Services;
using BELVODOR.Forms.Views;
using Xamarin.Forms.Xaml;
using BELVODOR.Forms.Helpers;
using BELVODOR.Forms.Models;
using Xamarin.CommunityToolkit;
using Xamarin.CommunityToolkit.Converters;

namespace BELVODOR.Forms
{
    public partial class App : Application
    {
        /// <summary>
        /// Reads the current network state itself, because no change event fires at launch to give
        /// subscribers a first value.
        /// </summary>
        Command commandCheckForConnectivity;

        public App()
        {
            InitializeComponent();

            commandCheckForConnectivity = new Command(() =>
            {
                // Only NetworkAccess.Internet counts as connected, so Local or ConstrainedInternet
                // access also publishes false and shows the alert.
                bool connected = Connectivity.NetworkAccess == NetworkAccess.Internet;
                MessagingCenter.Send<Application, bool>(this, "IsConnected", connected);

                if (!connected)
                {
                    DependencyService.Get<IUtilitiesService>().ShowAlert(new Alert("No Internet Connection!",
                        "An internet connection is required. Please check phone settings", "OK"));
                }
            });

            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
            PageAppearing += App_PageAppearing;

            MainPage = new AppShell();
        }

        private void App_PageAppearing(object sender, Page e)
        {
            // Sends the page's Title and its runtime class name.
            DependencyService.Get<IPlatformSpecificService>().TrackScreen(e.Title, e.GetType().Name);
        }

        private void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // Takes the new state from the event arguments instead of querying Connectivity again.
            bool connected = e.NetworkAccess == NetworkAccess.Internet;
            MessagingCenter.Send<Application, bool>(this, "IsConnected", connected);

            if (!connected)
            {
                DependencyService.Get<IUtilitiesService>().ShowAlert(new Alert("No Internet Connection!",
                    "An internet connection is required. Please check phone settings", "OK"));
            }
        }

        protected override void OnStart()
        {
            commandCheckForConnectivity.Execute(null);
        }

        protected override void OnResume()
        {
        }
    }
}
